// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base
{
    /// <summary>A maintainable whose immutable form is T.</summary>
    public abstract class MaintainableMutableCore<T> : NameableMutableCore, IMaintainableMutableObject
        where T : IMaintainableObject
    {
        protected MaintainableMutableCore(SdmxStructureEnumType structureType)
            : base(structureType)
        {
        }

        public string AgencyId { get; set; }

        public string Version { get; set; }

        public TertiaryBool FinalStructure { get; set; } = TertiaryBool.ParseBoolean(null);

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public abstract T ImmutableInstance { get; }

        IMaintainableObject IMaintainableMutableObject.ImmutableInstance
        {
            get { return this.ImmutableInstance; }
        }
    }

    /// <summary>A maintainable holding a list of items.</summary>
    public abstract class ItemSchemeMutableCore<TItem, T> : MaintainableMutableCore<T>, IItemSchemeMutableObject<TItem>
        where TItem : IItemMutableObject
        where T : IMaintainableObject
    {
        protected ItemSchemeMutableCore(SdmxStructureEnumType structureType)
            : base(structureType)
        {
        }

        public IList<TItem> Items { get; private set; } = new List<TItem>();

        public bool IsPartial { get; set; }

        public void AddItem(TItem item)
        {
            this.Items.Add(item);
        }

        public bool RemoveItem(string id)
        {
            var item = this.Items.FirstOrDefault(i => i.Id == id);
            return item != null && this.Items.Remove(item);
        }

        protected override void CopyContent()
        {
            base.CopyContent();
            this.Items = CopyList(this.Items);
        }
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.CategoryScheme;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.CategoryScheme
{
    public class CategorySchemeMutableCore : ItemSchemeMutableCore<ICategoryMutableObject, ICategorySchemeObject>, ICategorySchemeMutableObject
    {
        public CategorySchemeMutableCore()
            : base(SdmxStructureEnumType.CategoryScheme)
        {
        }

        public override ICategorySchemeObject ImmutableInstance
        {
            get { return new CategorySchemeObjectCore(this); }
        }
    }

    public class CategoryMutableCore : NameableMutableCore, ICategoryMutableObject
    {
        public CategoryMutableCore()
            : base(SdmxStructureEnumType.Category)
        {
        }

        public IList<ICategoryMutableObject> Items { get; private set; } = new List<ICategoryMutableObject>();

        public void AddItem(ICategoryMutableObject item)
        {
            this.Items.Add(item);
        }

        protected override void CopyContent()
        {
            base.CopyContent();
            this.Items = CopyList(this.Items);
        }
    }

    public class CategorisationMutableCore : MaintainableMutableCore<ICategorisationObject>, ICategorisationMutableObject
    {
        public CategorisationMutableCore()
            : base(SdmxStructureEnumType.Categorisation)
        {
        }

        public IStructureReference StructureReference { get; set; }

        public IStructureReference CategoryReference { get; set; }

        public override ICategorisationObject ImmutableInstance
        {
            get { return new CategorisationObjectCore(this); }
        }
    }
}

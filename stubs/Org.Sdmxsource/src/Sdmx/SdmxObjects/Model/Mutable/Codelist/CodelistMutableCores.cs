// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Codelist;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Codelist
{
    public class CodelistMutableCore : ItemSchemeMutableCore<ICodeMutableObject, ICodelistObject>, ICodelistMutableObject
    {
        public CodelistMutableCore()
            : base(SdmxStructureEnumType.CodeList)
        {
        }

        public override ICodelistObject ImmutableInstance
        {
            get { return new CodelistObjectCore(this); }
        }
    }

    public class CodeMutableCore : NameableMutableCore, ICodeMutableObject
    {
        public CodeMutableCore()
            : base(SdmxStructureEnumType.Code)
        {
        }

        public string ParentCode { get; set; }
    }

    public class HierarchicalCodelistMutableCore : MaintainableMutableCore<IHierarchicalCodelistObject>, IHierarchicalCodelistMutableObject
    {
        public HierarchicalCodelistMutableCore()
            : base(SdmxStructureEnumType.HierarchicalCodelist)
        {
        }

        public IList<ICodelistRefMutableObject> CodelistRef { get; private set; } = new List<ICodelistRefMutableObject>();

        public IList<IHierarchyMutableObject> Hierarchies { get; private set; } = new List<IHierarchyMutableObject>();

        public override IHierarchicalCodelistObject ImmutableInstance
        {
            get { return new HierarchicalCodelistObjectCore(this); }
        }

        protected override void CopyContent()
        {
            base.CopyContent();
            this.CodelistRef = CopyList(this.CodelistRef);
            this.Hierarchies = CopyList(this.Hierarchies);
        }
    }

    public class CodelistRefMutableCore : MutableCore, ICodelistRefMutableObject
    {
        public CodelistRefMutableCore()
            : base(SdmxStructureEnumType.CodeListRef)
        {
        }

        public string Alias { get; set; }

        public IStructureReference CodelistReference { get; set; }
    }

    public class HierarchyMutableCore : NameableMutableCore, IHierarchyMutableObject
    {
        public HierarchyMutableCore()
            : base(SdmxStructureEnumType.Hierarchy)
        {
        }

        public IList<ICodeRefMutableObject> HierarchicalCodeObjects { get; private set; } = new List<ICodeRefMutableObject>();

        protected override void CopyContent()
        {
            base.CopyContent();
            this.HierarchicalCodeObjects = CopyList(this.HierarchicalCodeObjects);
        }
    }

    public class CodeRefMutableCore : IdentifiableMutableCore, ICodeRefMutableObject
    {
        public CodeRefMutableCore()
            : base(SdmxStructureEnumType.HierarchicalCode)
        {
        }

        public IStructureReference CodeReference { get; set; }

        public IList<ICodeRefMutableObject> CodeRefs { get; private set; } = new List<ICodeRefMutableObject>();

        protected override void CopyContent()
        {
            base.CopyContent();
            this.CodeRefs = CopyList(this.CodeRefs);
        }
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Codelist;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Base;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Codelist
{
    internal class CodelistObjectCore : MaintainableObjectCore<ICodelistMutableObject>, ICodelistObject
    {
        public CodelistObjectCore(ICodelistMutableObject mutable)
            : base(mutable)
        {
            Validator.CheckIds(this.Content.Items);
        }
    }

    internal class HierarchicalCodelistObjectCore : MaintainableObjectCore<IHierarchicalCodelistMutableObject>, IHierarchicalCodelistObject
    {
        public HierarchicalCodelistObjectCore(IHierarchicalCodelistMutableObject mutable)
            : base(mutable)
        {
            Validator.CheckIds(this.Content.Hierarchies);
        }
    }
}

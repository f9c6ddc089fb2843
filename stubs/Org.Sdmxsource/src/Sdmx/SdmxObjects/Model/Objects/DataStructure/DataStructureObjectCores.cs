// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Base;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.DataStructure
{
    internal class DataStructureObjectCore : MaintainableObjectCore<IDataStructureMutableObject>, IDataStructureObject
    {
        public DataStructureObjectCore(IDataStructureMutableObject mutable)
            : base(mutable)
        {
        }
    }

    internal class DataflowObjectCore : MaintainableObjectCore<IDataflowMutableObject>, IDataflowObject
    {
        public DataflowObjectCore(IDataflowMutableObject mutable)
            : base(mutable)
        {
        }

        public IStructureReference DataStructureRef
        {
            get { return this.Content.DataStructureRef; }
        }
    }
}

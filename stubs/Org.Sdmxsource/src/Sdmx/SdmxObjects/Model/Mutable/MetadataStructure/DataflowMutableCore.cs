// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.DataStructure;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.MetadataStructure
{
    public class DataflowMutableCore : MaintainableMutableCore<IDataflowObject>, IDataflowMutableObject
    {
        public DataflowMutableCore()
            : base(SdmxStructureEnumType.Dataflow)
        {
        }

        public IStructureReference DataStructureRef { get; set; }

        public override IDataflowObject ImmutableInstance
        {
            get { return new DataflowObjectCore(this); }
        }
    }
}

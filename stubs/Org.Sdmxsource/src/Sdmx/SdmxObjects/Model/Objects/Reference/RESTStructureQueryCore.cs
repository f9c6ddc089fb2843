// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.Api.Model.Query;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Reference
{
    public class RESTStructureQueryCore : IRestStructureQuery
    {
        public RESTStructureQueryCore(StructureQueryDetail structureQueryDetail, StructureReferenceDetail structureReferenceDetail, SdmxStructureType specificStructureReference, IStructureReference structureReference, bool returnLatest)
        {
            this.StructureQueryDetail = structureQueryDetail;
            this.StructureReferenceDetail = structureReferenceDetail;
            this.SpecificStructureReference = specificStructureReference;
            this.StructureReference = structureReference;
            this.ReturnLatest = returnLatest;
        }

        public IStructureReference StructureReference { get; }

        public StructureQueryDetail StructureQueryDetail { get; }

        public StructureReferenceDetail StructureReferenceDetail { get; }

        public SdmxStructureType SpecificStructureReference { get; }

        public bool ReturnLatest { get; }
    }
}

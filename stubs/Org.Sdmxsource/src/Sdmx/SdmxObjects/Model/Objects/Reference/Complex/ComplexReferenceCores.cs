// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference.Complex;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Reference.Complex
{
    public class ComplexStructureReferenceCore : IComplexStructureReferenceObject
    {
        /// <summary>
        /// The annotation, name, description and child references narrow a query further; this program passes
        /// none, so they are not kept.
        /// </summary>
        public ComplexStructureReferenceCore(string agencyId, string id, IComplexVersionReference versionReference, SdmxStructureType referencedStructureType, object annotationReference, object nameReference, object descriptionReference, object childReference)
        {
            this.AgencyId = agencyId;
            this.Id = id;
            this.VersionReference = versionReference;
            this.ReferencedStructureType = referencedStructureType;
        }

        public string AgencyId { get; }

        public string Id { get; }

        public IComplexVersionReference VersionReference { get; }

        public SdmxStructureType ReferencedStructureType { get; }
    }

    public class ComplexVersionReferenceCore : IComplexVersionReference
    {
        /// <summary>The validity period narrows a query further; this program passes none, so it is not kept.</summary>
        public ComplexVersionReferenceCore(TertiaryBool returnLatest, string version, object validFrom, object validTo)
        {
            this.ReturnLatest = returnLatest;
            this.Version = version;
        }

        public TertiaryBool ReturnLatest { get; }

        public string Version { get; }
    }
}

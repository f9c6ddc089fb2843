// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Constants;

namespace Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference.Complex
{
    /// <summary>A structure query by type, agency, id and version; null parts match anything.</summary>
    public interface IComplexStructureReferenceObject
    {
        string AgencyId { get; }

        string Id { get; }

        IComplexVersionReference VersionReference { get; }

        SdmxStructureType ReferencedStructureType { get; }
    }

    public interface IComplexVersionReference
    {
        /// <summary>Gets whether only the latest version is wanted.</summary>
        TertiaryBool ReturnLatest { get; }

        string Version { get; }
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace Org.Sdmxsource.Sdmx.Api.Model.Query
{
    /// <summary>A structure query as in the SDMX REST API.</summary>
    public interface IRestStructureQuery
    {
        IStructureReference StructureReference { get; }

        StructureQueryDetail StructureQueryDetail { get; }

        StructureReferenceDetail StructureReferenceDetail { get; }

        /// <summary>Gets the type of the referenced structures to return, or null for any.</summary>
        SdmxStructureType SpecificStructureReference { get; }

        bool ReturnLatest { get; }
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using Org.Sdmxsource.Sdmx.Api.Constants;

namespace Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference
{
    /// <summary>Agency, id and version of a maintainable; a null part matches anything.</summary>
    public interface IMaintainableRefObject
    {
        string AgencyId { get; }

        string MaintainableId { get; }

        string Version { get; }
    }

    /// <summary>A typed reference to a maintainable or to an item or component in it.</summary>
    public interface IStructureReference : IMaintainableRefObject
    {
        IMaintainableRefObject MaintainableReference { get; }

        /// <summary>Gets the type of the maintainable, e.g. CategoryScheme for a reference to a category.</summary>
        SdmxStructureType MaintainableStructureEnumType { get; }

        /// <summary>Gets the first id inside the maintainable, or null for a reference to the maintainable.</summary>
        IIdentifiableRefObject ChildReference { get; }

        /// <summary>Gets the ids inside the maintainable joined with dots, or null.</summary>
        string FullId { get; }

        Uri TargetUrn { get; }
    }

    public interface IIdentifiableRefObject
    {
        string Id { get; }
    }
}

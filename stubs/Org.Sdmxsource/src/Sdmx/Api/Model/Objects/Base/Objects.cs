// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace Org.Sdmxsource.Sdmx.Api.Model.Objects.Base
{
    public interface ISdmxObject
    {
    }

    public interface IIdentifiableObject : ISdmxObject
    {
        string Id { get; }

        Uri Urn { get; }
    }

    public interface INameableObject : IIdentifiableObject
    {
        /// <summary>Gets the English name, else the first one; null when there is none.</summary>
        string Name { get; }

        /// <summary>Gets the English description, else the first one; null when there is none.</summary>
        string Description { get; }
    }

    /// <summary>
    /// An immutable maintainable artefact. Its whole content is read through MutableInstance, a new copy each time.
    /// </summary>
    public interface IMaintainableObject : INameableObject
    {
        string AgencyId { get; }

        string Version { get; }

        IStructureReference AsReference { get; }

        IMaintainableMutableObject MutableInstance { get; }
    }
}

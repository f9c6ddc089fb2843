// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;

namespace Org.Sdmxsource.Sdmx.Api.Model.Objects
{
    /// <summary>A container of immutable maintainables, in the order they were added.</summary>
    public interface ISdmxObjects
    {
        ISet<ICodelistObject> Codelists { get; }

        ISet<IHierarchicalCodelistObject> HierarchicalCodelists { get; }

        ISet<IConceptSchemeObject> ConceptSchemes { get; }

        ISet<IDataStructureObject> DataStructures { get; }

        ISet<IDataflowObject> Dataflows { get; }

        ISet<ICategorySchemeObject> CategorySchemes { get; }

        ISet<ICategorisationObject> Categorisations { get; }
    }
}

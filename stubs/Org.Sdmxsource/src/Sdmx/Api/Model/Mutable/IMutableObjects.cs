// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;

namespace Org.Sdmxsource.Sdmx.Api.Model.Mutable
{
    /// <summary>A container of mutable maintainables.</summary>
    public interface IMutableObjects
    {
        ISet<ICategorySchemeMutableObject> CategorySchemes { get; }

        ISet<IConceptSchemeMutableObject> ConceptSchemes { get; }

        ISet<ICodelistMutableObject> Codelists { get; }

        ISet<IDataStructureMutableObject> DataStructures { get; }

        /// <summary>Adds a category scheme, concept scheme, codelist or data structure to its set.</summary>
        void AddIdentifiable(IMaintainableMutableObject maintainable);
    }
}

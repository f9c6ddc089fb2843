// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.ConceptScheme;

namespace Org.Sdmxsource.Sdmx.Api.Model.Mutable.ConceptScheme
{
    public interface IConceptSchemeMutableObject : IItemSchemeMutableObject<IConceptMutableObject>
    {
        new IConceptSchemeObject ImmutableInstance { get; }
    }

    public interface IConceptMutableObject : IItemMutableObject
    {
        /// <summary>Gets or sets the id of the parent concept, null for a top concept.</summary>
        string ParentConcept { get; set; }
    }
}

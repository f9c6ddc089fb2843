// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;

namespace Org.Sdmxsource.Sdmx.Api.Model.Objects.ConceptScheme
{
    public interface IConceptSchemeObject : IMaintainableObject
    {
        new IConceptSchemeMutableObject MutableInstance { get; }
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.ConceptScheme;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Base;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.ConceptScheme
{
    internal class ConceptSchemeObjectCore : MaintainableObjectCore<IConceptSchemeMutableObject>, IConceptSchemeObject
    {
        public ConceptSchemeObjectCore(IConceptSchemeMutableObject mutable)
            : base(mutable)
        {
            Validator.CheckIds(this.Content.Items);
        }
    }
}

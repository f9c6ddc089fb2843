// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.ConceptScheme;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.ConceptScheme;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.ConceptScheme
{
    public class ConceptSchemeMutableCore : ItemSchemeMutableCore<IConceptMutableObject, IConceptSchemeObject>, IConceptSchemeMutableObject
    {
        public ConceptSchemeMutableCore()
            : base(SdmxStructureEnumType.ConceptScheme)
        {
        }

        public override IConceptSchemeObject ImmutableInstance
        {
            get { return new ConceptSchemeObjectCore(this); }
        }
    }

    public class ConceptMutableCore : NameableMutableCore, IConceptMutableObject
    {
        public ConceptMutableCore()
            : base(SdmxStructureEnumType.Concept)
        {
        }

        public string ParentConcept { get; set; }
    }
}

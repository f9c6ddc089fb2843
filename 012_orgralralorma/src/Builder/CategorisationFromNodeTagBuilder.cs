/*
 * Turns three tree node tags into an SDMX categorisation that links a dataflow to a category. The
 * category scheme tag and the dataflow tag are resolved to maintainable references through the
 * retrieval manager. The category tag adds only its Id. The two structure references built from
 * these are passed to a shared categorisation builder.
 */
using Ralralor.Sri.MappingStore.Store.Builder;
using org.ralralor.ma.gui.userControls.structure;
using org.ralralor.ma.gui.userControls.structure.Tree;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;

namespace org.ralralor.ma.Builder
{
    /// <summary>
    /// Class for buiding <see cref="ICategorisationObject"/> from <see cref="NodeTag"/>
    /// </summary>
    public class CategorisationFromNodeTagBuilder 
    {
        /// <summary>
        /// The categorisation builder
        /// </summary>
        private readonly CategorisationBuilder _categorisationBuilder = new CategorisationBuilder();

        /// <summary>
        /// Resolves node tags to maintainable references. It is set once by the constructor and
        /// used on every Build call.
        /// </summary>
        private readonly StructureRetrievalManager _retrievalManager;

        public CategorisationFromNodeTagBuilder(StructureRetrievalManager structureRetrievalManager)
        {
            _retrievalManager = structureRetrievalManager;
        }

        /// <summary>
        /// Builds the specified dataflow tag.
        /// </summary>
        /// <param name="dataflowTag">The dataflow tag.</param>
        /// <param name="categoryTag">The category tag.</param>
        /// <param name="categorySchemeTag">The category scheme tag.</param>
        /// <returns></returns>
        public ICategorisationObject Build(NodeTag dataflowTag, NodeTag categoryTag, NodeTag categorySchemeTag)
        {
            // The category reference takes agency, id and version from its scheme, because a
            // category is identified inside its scheme.
            IMaintainableRefObject categorySchemeRef = this._retrievalManager.GetMaintainableRef(categorySchemeTag);

            IStructureReference category = new StructureReferenceImpl(categorySchemeRef.AgencyId,
                                                                      categorySchemeRef.MaintainableId,
                                                                      categorySchemeRef.Version,
                                                                      SdmxStructureEnumType.Category, categoryTag.Id);

            // The dataflow is a maintainable, so its resolved reference is used whole, with only
            // the structure type added.
            IStructureReference source = new StructureReferenceImpl(this._retrievalManager.GetMaintainableRef(dataflowTag),
                                                                    SdmxStructureEnumType.Dataflow);
            return _categorisationBuilder.Build(category, source);
        }
    }
}

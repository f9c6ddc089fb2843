// Stand-in for the maker's mapping-store library: the mutable structure retrieval managers of the mapping store.
using System.Collections.Generic;
using System.Linq;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference.Complex;
using Org.Sdmxsource.Sdmx.Api.Model.Query;
using Org.Sdmxsource.Sdmx.Util.Objects.Container;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
using Ralralor.Sri.MappingStore.Store.Extension;
using Ralralor.Sri.MappingStoreRetrieval.Factory;

namespace Ralralor.Sri.MappingStoreRetrieval.Manager
{
    /// <summary>
    /// Gets mutable structures from the mapping store: by reference, by structure query (with what they
    /// use), and the structures that use one.
    /// </summary>
    public class MappingStoreMutableRetrievalManager : ISdmxMutableObjectRetrievalManager, ICrossReferenceMutableRetrievalManager, IMutableStructureSearchManager, IAdvancedSdmxMutableObjectRetrievalManager
    {
        /// <summary>The kinds that an IMutableObjects container holds.</summary>
        private static readonly SdmxStructureEnumType[] ContainerTypes = { SdmxStructureEnumType.CategoryScheme, SdmxStructureEnumType.ConceptScheme, SdmxStructureEnumType.CodeList, SdmxStructureEnumType.Dsd };

        private readonly IRetrievalEngineContainer _engines;

        public MappingStoreMutableRetrievalManager(Database database)
        {
            this._engines = new RetrievalEngineContainerFactory().GetRetrievalEngineContainer(database);
        }

        public ISet<ICategorySchemeMutableObject> GetMutableCategorySchemeObjects(IMaintainableRefObject maintainableReference, bool returnLatest, bool returnStub)
        {
            return this.Get<ICategorySchemeMutableObject>(SdmxStructureEnumType.CategoryScheme, maintainableReference, returnLatest, returnStub);
        }

        public ISet<ICategorisationMutableObject> GetMutableCategorisationObjects(IMaintainableRefObject maintainableReference, bool returnLatest, bool returnStub)
        {
            return this.Get<ICategorisationMutableObject>(SdmxStructureEnumType.Categorisation, maintainableReference, returnLatest, returnStub);
        }

        public ISet<IDataflowMutableObject> GetMutableDataflowObjects(IMaintainableRefObject maintainableReference, bool returnLatest, bool returnStub)
        {
            return this.Get<IDataflowMutableObject>(SdmxStructureEnumType.Dataflow, maintainableReference, returnLatest, returnStub);
        }

        /// <summary>The concept scheme, its highest version when several match, or null.</summary>
        public IConceptSchemeMutableObject GetMutableConceptScheme(IMaintainableRefObject maintainableReference, bool returnLatest, bool returnStub)
        {
            return this.Get<IConceptSchemeMutableObject>(SdmxStructureEnumType.ConceptScheme, maintainableReference, true, returnStub).FirstOrDefault();
        }

        /// <summary>The codelist, its highest version when several match, or null.</summary>
        public ICodelistMutableObject GetMutableCodelist(IMaintainableRefObject maintainableReference, bool returnLatest, bool returnStub)
        {
            return this.Get<ICodelistMutableObject>(SdmxStructureEnumType.CodeList, maintainableReference, true, returnStub).FirstOrDefault();
        }

        /// <summary>The data structure, its highest version when several match, or null.</summary>
        public IDataStructureMutableObject GetMutableDataStructure(IMaintainableRefObject maintainableReference, bool returnLatest, bool returnStub)
        {
            return this.Get<IDataStructureMutableObject>(SdmxStructureEnumType.Dsd, maintainableReference, true, returnStub).FirstOrDefault();
        }

        public IList<IMaintainableMutableObject> GetCrossReferencingStructures(IMaintainableMutableObject structure, bool returnStub, params SdmxStructureType[] structures)
        {
            return this._engines.RetrieveRelated(structure.AsReference(), true, returnStub)
                .Where(m => structures == null || structures.Length == 0 || structures.Any(s => s.EnumType == m.StructureType.EnumType)).ToList();
        }

        /// <summary>
        /// The structures the query references, with the category schemes, concept schemes, codelists
        /// and data structures that they use (of the specific type, if the query has one).
        /// </summary>
        public IMutableObjects GetMaintainables(IRestStructureQuery structureQuery)
        {
            var reference = structureQuery.StructureReference;
            var found = this._engines.Retrieve(reference.MaintainableStructureEnumType.EnumType, reference, structureQuery.ReturnLatest, false);
            var specific = structureQuery.SpecificStructureReference;
            var used = found.SelectMany(m => this._engines.RetrieveRelated(m.AsReference(), false, false)).Where(m => specific == null || m.StructureType.EnumType == specific.EnumType);
            var objects = new MutableObjectsImpl();
            foreach (var maintainable in found.Concat(used).GroupBy(m => m.AsReference()).Select(g => g.First()).Where(m => ContainerTypes.Contains(m.StructureType.EnumType)))
            {
                objects.AddIdentifiable(maintainable);
            }

            return objects;
        }

        public ISet<IMaintainableMutableObject> GetMutableMaintainables(IComplexStructureReferenceObject structureReference, ComplexStructureQueryDetail detail)
        {
            var version = structureReference.VersionReference;
            var reference = new MaintainableRefObjectImpl(structureReference.AgencyId, structureReference.Id, version == null ? null : version.Version);
            var latest = version != null && version.ReturnLatest != null && version.ReturnLatest.IsTrue;
            return this.Get<IMaintainableMutableObject>(structureReference.ReferencedStructureType.EnumType, reference, latest, false);
        }

        private ISet<T> Get<T>(SdmxStructureEnumType type, IMaintainableRefObject reference, bool returnLatest, bool returnStub)
        {
            return new HashSet<T>(this._engines.Retrieve(type, reference, returnLatest, returnStub).Cast<T>());
        }
    }
}

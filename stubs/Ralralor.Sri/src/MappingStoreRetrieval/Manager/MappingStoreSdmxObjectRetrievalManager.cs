// Stand-in for the maker's mapping-store library: immutable structures from the mapping store.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Ralralor.Sri.MappingStoreRetrieval.Factory;

namespace Ralralor.Sri.MappingStoreRetrieval.Manager
{
    public class MappingStoreSdmxObjectRetrievalManager : ISdmxObjectRetrievalManager
    {
        private static readonly IDictionary<Type, SdmxStructureEnumType> Types = new Dictionary<Type, SdmxStructureEnumType>
        {
            { typeof(ICodelistObject), SdmxStructureEnumType.CodeList },
            { typeof(IHierarchicalCodelistObject), SdmxStructureEnumType.HierarchicalCodelist },
            { typeof(IConceptSchemeObject), SdmxStructureEnumType.ConceptScheme },
            { typeof(IDataStructureObject), SdmxStructureEnumType.Dsd },
            { typeof(IDataflowObject), SdmxStructureEnumType.Dataflow },
            { typeof(ICategorySchemeObject), SdmxStructureEnumType.CategoryScheme },
            { typeof(ICategorisationObject), SdmxStructureEnumType.Categorisation }
        };

        private readonly IRetrievalEngineContainer _engines;

        public MappingStoreSdmxObjectRetrievalManager(ConnectionStringSettings connectionStringSettings)
        {
            this._engines = new RetrievalEngineContainerFactory().GetRetrievalEngineContainer(new Database(connectionStringSettings));
        }

        /// <summary>T is the interface of one maintainable kind, e.g. IDataflowObject.</summary>
        public ISet<T> GetMaintainableObjects<T>(IMaintainableRefObject maintainableReference) where T : IMaintainableObject
        {
            return new HashSet<T>(this._engines.Retrieve(Types[typeof(T)], maintainableReference, false, false).Select(m => (T)m.ImmutableInstance));
        }
    }
}

// Stand-in for the maker's mapping-store library: the factories of the structure retrieval.
using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval.Mutable;
using Ralralor.Sri.MappingStoreRetrieval.Engine;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStoreRetrieval.Factory
{
    public interface IRetrievalEngineContainerFactory
    {
        IRetrievalEngineContainer GetRetrievalEngineContainer(Database database);
    }

    public class RetrievalEngineContainerFactory : IRetrievalEngineContainerFactory
    {
        public IRetrievalEngineContainer GetRetrievalEngineContainer(Database database)
        {
            return new RetrievalEngineContainer(database);
        }
    }

    public class AdvancedMutableRetrievalManagerFactory
    {
        public IAdvancedSdmxMutableObjectRetrievalManager GetRetrievalManager(Database database)
        {
            return new MappingStoreMutableRetrievalManager(database);
        }
    }
}

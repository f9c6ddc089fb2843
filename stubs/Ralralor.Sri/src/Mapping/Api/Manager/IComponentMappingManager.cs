// Stand-in for the maker's mapping API library: reads component mappings from the mapping store.
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
using Ralralor.Sri.Mapping.Api.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.Mapping.Api.Manager
{
    public interface IComponentMappingManager
    {
        /// <summary>
        /// Reads the mapping set of the dataflow with its dataset, connection, component mappings
        /// and transcodings; null when the dataflow has none.
        /// </summary>
        MappingSetEntity GetMappingSet(Database mappingStore, IDataflowObject dataflow);
    }
}

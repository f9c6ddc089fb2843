// Stand-in for the maker's data retriever library: the settings of a retrieval.
using System.Configuration;
using System.Data.Common;
using Org.Sdmxsource.Sdmx.Api.Builder;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Header;
using Ralralor.Sri.Mapping.Api.Manager;
using Ralralor.Sri.Mapping.Api.Model;

namespace Ralralor.Quavevio.DataRetriever.Model
{
    public class DataRetrieverSettings
    {
        /// <summary>
        /// The header and the schema concern SDMX-ML output only, which tabular retrieval does not write.
        /// </summary>
        /// <param name="limit">The most records to give; 0 or less for all.</param>
        public DataRetrieverSettings(IHeader header, ConnectionStringSettings mappingStore, SdmxSchemaEnumType schema, int limit)
        {
            this.MappingStore = mappingStore;
            this.Limit = limit;
        }

        public ConnectionStringSettings MappingStore { get; private set; }

        public int Limit { get; private set; }

        public string StoreId { get; set; }

        public IComponentMappingManager ComponentMappingManager { get; set; }

        public IComponentMappingValidationManager ComponentMappingValidationManager { get; set; }

        /// <summary>Opens dissemination databases; when null, the connection's DB type gives the provider.</summary>
        public IBuilder<DbConnection, DdbConnectionEntity> ConnectionBuilder { get; set; }
    }
}

using System.Configuration;

using Ralralor.Ma.Model;
using Ralralor.Ma.Transcoding.Builder;
using Ralralor.Ma.Transcoding.Engine;

namespace Ralralor.Ma.Transcoding.Manager
{
    /// <summary>
    /// Manages empty <see cref="TranscodingTableInfo"/>
    /// </summary>
    public class EmptyTranscodingManager
    {
        /// <summary>
        /// The components retriever
        /// </summary>
        private readonly ComponentsRetriever _componentsRetriever;

        /// <summary>
        /// The data set columns retriever
        /// </summary>
        private readonly DataSetColumnsRetriever _dataSetColumnsRetriever;

        /// <summary>
        /// The transcoding retriever
        /// </summary>
        private readonly TranscodingRetriever _transcodingRetriever;

        /// <summary>
        /// The transcoding table information builder
        /// </summary>
        private readonly TranscodingTableInfoBuilder _transcodingTableInfoBuilder;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyTranscodingManager" /> class.
        /// </summary>
        /// <param name="mappingStoreConnectionStringSettings">The mapping store connection string settings.</param>
        public EmptyTranscodingManager(ConnectionStringSettings mappingStoreConnectionStringSettings)
        {
            this._transcodingRetriever = new TranscodingRetriever(mappingStoreConnectionStringSettings);
            this._dataSetColumnsRetriever = new DataSetColumnsRetriever(mappingStoreConnectionStringSettings);
            this._componentsRetriever = new ComponentsRetriever(mappingStoreConnectionStringSettings);
            // Uses the plain table builder, not the time one used by the time managers.
            this._transcodingTableInfoBuilder = new TranscodingTableInfoBuilder();
        }

        /// <summary>
        /// Runs the specified mapping identifier.
        /// </summary>
        /// <param name="mappingId">The mapping identifier.</param>
        /// <returns>
        /// The table info.
        /// </returns>
        public TranscodingTableInfo Run(long mappingId)
        {
            // Loads columns and components, builds the table and fills only the transcoding.
            // Unlike NewTranscodingManager, no local codes or descriptions are loaded.
            Mapping mapping = new Mapping(mappingId);
            var columns = this._dataSetColumnsRetriever.Retrieve(mapping);
            var components = this._componentsRetriever.Retrieve(mapping);
            // Build needs both retrieved lists and Fill needs the built table, so these steps
            // cannot be reordered.
            var transcodingTableInfo = this._transcodingTableInfoBuilder.Build(columns, components, mapping);
            this._transcodingRetriever.Fill(transcodingTableInfo);
            return transcodingTableInfo;
        }
    }
}

using System.Configuration;

using Ralralor.Ma.Model;
using Ralralor.Ma.Transcoding.Builder;
using Ralralor.Ma.Transcoding.Engine;

namespace Ralralor.Ma.Transcoding.Manager
{
    /// <summary>
    /// New time transcoding
    /// </summary>
    public class NewTimeTranscodingManager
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
        private readonly IFillTableEngine _transcodingRetriever;

        /// <summary>
        /// The transcoding table information builder
        /// </summary>
        private readonly ITranscodingTableInfoBuilder _transcodingTableInfoBuilder;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewTimeTranscodingManager"/> class.
        /// </summary>
        /// <param name="mappingStoreConnectionStringSettings">The mapping store connection string settings.</param>
        public NewTimeTranscodingManager(ConnectionStringSettings mappingStoreConnectionStringSettings)
        {
            this._transcodingRetriever = new TranscodingRetriever(mappingStoreConnectionStringSettings);
            this._dataSetColumnsRetriever = new DataSetColumnsRetriever(mappingStoreConnectionStringSettings);
            this._componentsRetriever = new ComponentsRetriever(mappingStoreConnectionStringSettings);
            // The time builder is held through ITranscodingTableInfoBuilder, the same slot the
            // non-time managers fill with TranscodingTableInfoBuilder.
            this._transcodingTableInfoBuilder = new TimeTranscodingTableInfoBuilder();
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
            // Same steps as the other Run methods, but with the time builder. No time rules are
            // read, unlike ExistingTimeTranscodingManager, so the result starts without them.
            Mapping mapping = new Mapping(mappingId);
            var columns = this._dataSetColumnsRetriever.Retrieve(mapping);
            var components = this._componentsRetriever.Retrieve(mapping);
            var transcodingTableInfo = this._transcodingTableInfoBuilder.Build(columns, components, mapping);
            // Fill needs the built table, so it must follow Build.
            this._transcodingRetriever.Fill(transcodingTableInfo);
            return transcodingTableInfo;
        }
    }
}

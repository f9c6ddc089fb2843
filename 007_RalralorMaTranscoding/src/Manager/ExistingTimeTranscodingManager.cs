using System.Configuration;

using Ralralor.Ma.Model;
using Ralralor.Ma.Transcoding.Builder;
using Ralralor.Ma.Transcoding.Engine;

namespace Ralralor.Ma.Transcoding.Manager
{
    /// <summary>
    /// Manages existing time transcoding.
    /// </summary>
    public class ExistingTimeTranscodingManager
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
        /// The transcoding rules retriever
        /// </summary>
        private readonly IFillTableEngine _transcodingRulesRetriever;

        /// <summary>
        /// The transcoding table information builder
        /// </summary>
        private readonly ITranscodingTableInfoBuilder _transcodingTableInfoBuilder;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExistingTimeTranscodingManager" /> class.
        /// </summary>
        /// <param name="mappingStoreConnectionStringSettings">The mapping store connection string settings.</param>
        public ExistingTimeTranscodingManager(ConnectionStringSettings mappingStoreConnectionStringSettings)
        {
            // Time rules come from TimeTranscodingRetriever through the same IFillTableEngine slot
            // the plain manager uses for TranscodingRulesRetriever.
            this._transcodingRulesRetriever = new TimeTranscodingRetriever(mappingStoreConnectionStringSettings);
            this._transcodingRetriever = new TranscodingRetriever(mappingStoreConnectionStringSettings);
            this._dataSetColumnsRetriever = new DataSetColumnsRetriever(mappingStoreConnectionStringSettings);
            this._componentsRetriever = new ComponentsRetriever(mappingStoreConnectionStringSettings);

            this._transcodingTableInfoBuilder = new TimeTranscodingTableInfoBuilder();
        }

        /// <summary>
        /// Runs the specified mapping identifier.
        /// </summary>
        /// <param name="mappingId">The mapping identifier.</param>
        /// <returns>The table info.</returns>
        public TranscodingTableInfo Run(long mappingId)
        {
            // Builds with the time builder and fills the transcoding. Time rules are added only if
            // that fill left a transcoding id.
            Mapping mapping = new Mapping(mappingId);
            var columns = this._dataSetColumnsRetriever.Retrieve(mapping);
            var components = this._componentsRetriever.Retrieve(mapping);
            var transcodingTableInfo = this._transcodingTableInfoBuilder.Build(columns, components, mapping);
            this._transcodingRetriever.Fill(transcodingTableInfo);
            // This check relies on the Fill above. A mapping with no stored transcoding returns
            // the built table without reading rules.
            if (transcodingTableInfo.ComponentMapping.HasTranscodingId)
            {
                this._transcodingRulesRetriever.Fill(transcodingTableInfo);    
            }
            
            return transcodingTableInfo;
        }
    }
}

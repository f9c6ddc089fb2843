using System.Configuration;

using Ralralor.Ma.Model;
using Ralralor.Ma.Transcoding.Builder;
using Ralralor.Ma.Transcoding.Engine;

namespace Ralralor.Ma.Transcoding.Manager
{
    /// <summary>
    /// Existing transcoding
    /// </summary>
    public class ExistingTranscodingManager
    {
        /// <summary>
        /// The code description retriever
        /// </summary>
        private readonly LocalCodeDescriptionRetriever _codeDescriptionRetriever;

        /// <summary>
        /// The components retriever
        /// </summary>
        private readonly ComponentsRetriever _componentsRetriever;

        /// <summary>
        /// The data set columns retriever
        /// </summary>
        private readonly DataSetColumnsRetriever _dataSetColumnsRetriever;

        /// <summary>
        /// The script retriever
        /// </summary>
        private readonly ScriptRetriever _scriptRetriever;

        /// <summary>
        /// The transcoding retriever
        /// </summary>
        private readonly TranscodingRetriever _transcodingRetriever;

        /// <summary>
        /// The transcoding rules retriever
        /// </summary>
        private readonly IFillTableEngine _transcodingRulesRetriever;

        /// <summary>
        /// The transcoding table information builder
        /// </summary>
        private readonly TranscodingTableInfoBuilder _transcodingTableInfoBuilder;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExistingTranscodingManager" /> class.
        /// </summary>
        /// <param name="mappingStoreConnectionStringSettings">The mapping store connection string settings.</param>
        public ExistingTranscodingManager(ConnectionStringSettings mappingStoreConnectionStringSettings)
        {
            // Saved rules are held through IFillTableEngine. Local codes are not loaded here,
            // unlike NewTranscodingManager.
            this._transcodingRulesRetriever = new TranscodingRulesRetriever(mappingStoreConnectionStringSettings);
            this._transcodingRetriever = new TranscodingRetriever(mappingStoreConnectionStringSettings);
            this._dataSetColumnsRetriever = new DataSetColumnsRetriever(mappingStoreConnectionStringSettings);
            this._componentsRetriever = new ComponentsRetriever(mappingStoreConnectionStringSettings);
            this._codeDescriptionRetriever = new LocalCodeDescriptionRetriever(mappingStoreConnectionStringSettings);
            this._scriptRetriever = new ScriptRetriever(mappingStoreConnectionStringSettings);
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
            // Builds the table, then fills the transcoding, the saved rules, the code descriptions
            // and the script. Rules are read even when no transcoding id was found, unlike
            // ExistingTimeTranscodingManager.
            Mapping mapping = new Mapping(mappingId);
            var columns = this._dataSetColumnsRetriever.Retrieve(mapping);
            var components = this._componentsRetriever.Retrieve(mapping);
            var transcodingTableInfo = this._transcodingTableInfoBuilder.Build(columns, components, mapping);
            // The transcoding is filled first, so the later fills see the table with it in place.
            this._transcodingRetriever.Fill(transcodingTableInfo);
            this._transcodingRulesRetriever.Fill(transcodingTableInfo);
            this._codeDescriptionRetriever.Fill(transcodingTableInfo);
            this._scriptRetriever.Fill(transcodingTableInfo);
            return transcodingTableInfo;
        }
    }
}

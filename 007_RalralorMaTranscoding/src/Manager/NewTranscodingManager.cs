using System.Configuration;

using Ralralor.Ma.Model;
using Ralralor.Ma.Transcoding.Builder;
using Ralralor.Ma.Transcoding.Engine;

namespace Ralralor.Ma.Transcoding.Manager
{
    /// <summary>
    /// Manages new <see cref="TranscodingTableInfo"/>
    /// </summary>
    public class NewTranscodingManager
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
        /// The local codes retriever
        /// </summary>
        private readonly IFillTableEngine _localCodesRetriever;

        /// <summary>
        /// The transcoding retriever
        /// </summary>
        private readonly TranscodingRetriever _transcodingRetriever;

        /// <summary>
        /// The transcoding table information builder
        /// </summary>
        private readonly TranscodingTableInfoBuilder _transcodingTableInfoBuilder;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewTranscodingManager" /> class.
        /// </summary>
        public NewTranscodingManager(ConnectionStringSettings mappingStoreConnectionStringSettings)
        {
            this._transcodingRetriever = new TranscodingRetriever(mappingStoreConnectionStringSettings);
            // Local codes come from the mapping store and are held only through IFillTableEngine.
            this._localCodesRetriever = new LocalCodesMappingStoreRetriever(mappingStoreConnectionStringSettings);
            this._dataSetColumnsRetriever = new DataSetColumnsRetriever(mappingStoreConnectionStringSettings);
            this._componentsRetriever = new ComponentsRetriever(mappingStoreConnectionStringSettings);
            this._codeDescriptionRetriever = new LocalCodeDescriptionRetriever(mappingStoreConnectionStringSettings);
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
            // Builds the table from columns and components, then fills the transcoding, the local
            // codes and finally their descriptions. Each Fill works on the table the builder
            // produced, so Build must come first.
            Mapping mapping = new Mapping(mappingId);
            var columns = this._dataSetColumnsRetriever.Retrieve(mapping);
            var components = this._componentsRetriever.Retrieve(mapping);
            var transcodingTableInfo = this._transcodingTableInfoBuilder.Build(columns, components, mapping);
            this._transcodingRetriever.Fill(transcodingTableInfo);
            // Local codes are filled before their descriptions.
            this._localCodesRetriever.Fill(transcodingTableInfo);
            this._codeDescriptionRetriever.Fill(transcodingTableInfo);
            return transcodingTableInfo;
        }
    }

}

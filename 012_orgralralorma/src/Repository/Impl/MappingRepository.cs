using System.Data;



namespace org.ralralor.ma.Repository.Impl
{
    /// <summary>
    /// Each call creates a new typed table and adapter, so the returned tables share no state
    /// between calls.
    /// </summary>
    public class MappingRepository : IMappingRepository
    { 
        /// <summary>
        /// Get a list of Components
        /// </summary>
        /// <returns>A list of all the components</returns>
        public MaStoreDataSet.COMPONENTDataTable GetComponents()
        {
            var componentTable = new MaStoreDataSet.COMPONENTDataTable();
            var componentAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.COMPONENTTableAdapter();
            componentAdapter.ClearBeforeFill = true;
            componentAdapter.Fill(componentTable);

            return componentTable;
        }

        /// <summary>
        /// Get a dataflow by id
        /// </summary>
        /// <param name="dataFlowId">The dataflow id</param>
        /// <returns>The row</returns>
        public MaStoreDataSet.DATAFLOWRow GetDataFlowById(long dataFlowId)
        {
            var dataFlowTable = new MaStoreDataSet.DATAFLOWDataTable();
            var dataflowAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.DATAFLOWTableAdapter();
            dataflowAdapter.ClearBeforeFill = true;
            dataflowAdapter.FillById(dataFlowTable, dataFlowId);

            // Returns null when the id matches no row. If several rows match, only the first is
            // returned.
            if (dataFlowTable.Rows.Count > 0)
            {
                return (MaStoreDataSet.DATAFLOWRow)dataFlowTable.Rows[0];
            }

            return null;
        }

        /// <summary>
        /// Get the components of a dataset
        /// </summary>
        /// <param name="dataSetId">The id of the dataset</param>
        /// <returns>The list of the components</returns>
        public MaStoreDataSet.NewMappingDatasetComponentsSetDataTable GetDataSetComponents(long dataSetId)
        {
            var setCompTable = new MaStoreDataSet.NewMappingDatasetComponentsSetDataTable();
            var setCompAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.NewMappingDatasetComponentsSetTableAdapter();
            setCompAdapter.ClearBeforeFill = true;
            setCompAdapter.FillByDatasetId(setCompTable, dataSetId);
            return setCompTable;
        }

        /// <summary>
        /// Get the components of a DSD by its id.
        /// </summary>
        /// <param name="dsdId">The DSD to search</param>
        /// <returns>The list of components with details</returns>
        public MaStoreDataSet.NewMappingDsdComponentsSetDataTable GetDsdComponentsByDsd(long dsdId)
        {
            var dsdCompSetTable = new MaStoreDataSet.NewMappingDsdComponentsSetDataTable();
            var dsdCompSetAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.NewMappingDsdComponentsSetTableAdapter();
            dsdCompSetAdapter.ClearBeforeFill = true;
            dsdCompSetAdapter.FillByDsdId(dsdCompSetTable, dsdId);

            return dsdCompSetTable;
        }
        

        /// <summary>
        /// Get the mappings of a mapping set
        /// </summary>
        /// <param name="mappingSetId">The id of the mapping set</param>
        /// <returns>The list of the mappings</returns>
        public MaStoreDataSet.NewMappingMappingsOverviewSetDataTable GetMappingsByMapSetId(long mappingSetId)
        {
            var mapOverViewTable = new MaStoreDataSet.NewMappingMappingsOverviewSetDataTable();
            var mapOverViewAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.NewMappingMappingsOverviewSetTableAdapter();
            mapOverViewAdapter.ClearBeforeFill = true;
            mapOverViewAdapter.FillByMapSetId(mapOverViewTable, mappingSetId);
            return mapOverViewTable;
        }

        /// <summary>
        /// An empty table means the mapping has no transcoding. The validation in the mapping
        /// service relies on this.
        /// </summary>
        public MaStoreDataSet.TRANSCODINGDataTable GetTrasncoding(long? mapId)
        {
            var transTable = new MaStoreDataSet.TRANSCODINGDataTable();
            var transAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.TRANSCODINGTableAdapter();
            transAdapter.ClearBeforeFill = true;
            transAdapter.Fill(transTable, mapId);
            return transTable;
        }

        /// <summary>
        /// The adapter writes only the changes recorded in the row's RowState. An unchanged row
        /// sends no command.
        /// </summary>
        public void UpdateDataflow(DataRow dr)
        {
            var dataflowAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.DATAFLOWTableAdapter();
            dataflowAdapter.Update(dr);
        }
    }
}

/*
 * Reads and writes mapping data as typed tables and rows of MaStoreDataSet: components, dataflows,
 * data set and DSD components, mapping overviews and transcodings. Only UpdateDataflow writes, and
 * it takes an untyped DataRow.
 */
using org.ralralor.ma.store;

namespace org.ralralor.ma.Repository
{
    public interface IMappingRepository
    {
        MaStoreDataSet.COMPONENTDataTable GetComponents();
        MaStoreDataSet.DATAFLOWRow GetDataFlowById(long dataFlowId);
        MaStoreDataSet.NewMappingDatasetComponentsSetDataTable GetDataSetComponents(long dataSetId);
        MaStoreDataSet.NewMappingDsdComponentsSetDataTable GetDsdComponentsByDsd(long dsdId);
        MaStoreDataSet.NewMappingMappingsOverviewSetDataTable GetMappingsByMapSetId(long mappingSetId);
        MaStoreDataSet.TRANSCODINGDataTable GetTrasncoding(long? mapId);
        void UpdateDataflow(System.Data.DataRow dr);
    }
}

/*
 * Fills a typed table with the mapping set used by one dataflow, joining DATAFLOW to MAPPING_SET
 * through MAP_SET_ID and to ARTEFACT_VIEW for the dataflow's ID.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class MappingSetDataflowDataTableTableAdapter : MaGuiDataAdapter
    {
        public MappingSetDataflowDataTableTableAdapter()
            : base(false, typeof(MaStoreDataSet.MappingSetDataflowDataTableDataTable))
        {
        }

        /// <summary>
        /// Fills the mapping set of a dataflow: its ID, the dataflow's ID (DFID) and its description.
        /// </summary>
        public virtual int FillByDF_ID(MaStoreDataSet.MappingSetDataflowDataTableDataTable dataTable, long dfId)
        {
            // The key must match the one registered in CreateExtraDataAdapters below.
            DbDataAdapter adapter = this.AdapterCollection["FillByDF_ID"];
            this.AddParametersToAdapter(new List<MaGuiParameter> { new MaGuiParameter("dfid", DbType.Int64, dfId) }, adapter);
            if (this.ClearBeforeFill)
            {
                dataTable.Clear();
            }

            // Returns the number of rows Fill added.
            return adapter.Fill(dataTable);
        }

        protected override void CreateExtraDataAdapters()
        {
            base.CreateExtraDataAdapters();
            // Both joins are inner, so a dataflow with no MAP_SET_ID, or an unknown DF_ID, fills
            // no rows and Fill returns 0.
            this.AdapterCollection.Add("FillByDF_ID", this.CreateDataAdapterForCustomFillMethod(
@"SELECT MAPPING_SET.ID, ARTEFACT_VIEW.ID AS DFID, MAPPING_SET.DESCRIPTION
FROM DATAFLOW INNER JOIN MAPPING_SET ON DATAFLOW.MAP_SET_ID = MAPPING_SET.MAP_SET_ID
INNER JOIN ARTEFACT_VIEW ON ARTEFACT_VIEW.ART_ID = DATAFLOW.DF_ID
WHERE DATAFLOW.DF_ID = @dfid"));
        }
    }
}

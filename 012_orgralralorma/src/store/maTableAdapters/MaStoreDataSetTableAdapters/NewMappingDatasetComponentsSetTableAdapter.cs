/*
 * Loads the columns of one dataset from DATASET_COLUMN into a typed table, as their ID, name and
 * description.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class NewMappingDatasetComponentsSetTableAdapter : MaGuiDataAdapter
    {
        public NewMappingDatasetComponentsSetTableAdapter()
            : base(false, typeof(MaStoreDataSet.NewMappingDatasetComponentsSetDataTable))
        {
        }

        /// <summary>
        /// Fills the columns of a dataset.
        /// </summary>
        public virtual int FillByDatasetId(MaStoreDataSet.NewMappingDatasetComponentsSetDataTable dataTable, long datasetId)
        {
            DbDataAdapter adapter = this.AdapterCollection["FillByDatasetId"];
            // The parameter name dsid must match @dsid in the query registered under
            // FillByDatasetId.
            this.AddParametersToAdapter(new List<MaGuiParameter> { new MaGuiParameter("dsid", DbType.Int64, datasetId) }, adapter);
            if (this.ClearBeforeFill)
            {
                dataTable.Clear();
            }

            // Returns the row count Fill reports, so 0 means the dataset has no columns or does
            // not exist.
            return adapter.Fill(dataTable);
        }

        protected override void CreateExtraDataAdapters()
        {
            base.CreateExtraDataAdapters();
            // Ordering by COL_ID gives the columns in a stable order from one fill to the next.
            this.AdapterCollection.Add("FillByDatasetId", this.CreateDataAdapterForCustomFillMethod("SELECT COL_ID, NAME, DESCRIPTION FROM DATASET_COLUMN WHERE DS_ID = @dsid ORDER BY COL_ID"));
        }
    }
}

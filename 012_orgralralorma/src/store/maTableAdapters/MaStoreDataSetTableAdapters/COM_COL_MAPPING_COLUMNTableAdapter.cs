/*
 * Loads the COM_COL_MAPPING_COLUMN rows of one mapping, matched by MAP_ID. The only query is
 * registered in CreateExtraDataAdapters under "FillByMAP_ID" and run by the internal FillByMAP_ID
 * method.
 */
using org.ralralor.sri.mappingstore.util.DataAdapter;
using System;
using System.Collections.Generic;
using System.Data;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {


    public class COM_COL_MAPPING_COLUMNTableAdapter : MaGuiDataAdapter {

        public COM_COL_MAPPING_COLUMNTableAdapter() : base(true, typeof(MaStoreDataSet.COM_COL_MAPPING_COLUMNDataTable)) {
        }

        internal int FillByMAP_ID(MaStoreDataSet.COM_COL_MAPPING_COLUMNDataTable dataTable, long map_ID) {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["FillByMAP_ID"];
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            // The name "mapid" must match @mapid in the registered SELECT.
            param.Add(new MaGuiParameter("mapid", DbType.Int64, map_ID));
            this.AddParametersToAdapter(param, adapter);

            if (this.ClearBeforeFill)
                dataTable.Clear();
            int returnValue = adapter.Fill(dataTable);
            return returnValue;
        }

        protected override void CreateExtraDataAdapters() {
            base.CreateExtraDataAdapters();
            System.Data.Common.DbDataAdapter adapter = null;
            adapter = this.CreateDataAdapterForCustomFillMethod("SELECT  * FROM COM_COL_MAPPING_COLUMN WHERE MAP_ID = @mapid");
            this.AdapterCollection.Add("FillByMAP_ID", adapter);
        }
    }
}

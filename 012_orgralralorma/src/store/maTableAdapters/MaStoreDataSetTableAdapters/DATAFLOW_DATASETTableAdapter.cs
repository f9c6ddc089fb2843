/*
 * Loads DATAFLOW_DATASET rows for a single dataset id. It uses a fill adapter registered under
 * "FillBy_DS_ID" in CreateExtraDataAdapters and fetched by the method of the same name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Org.Ralralor.Ma.Core;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {
    
    public class DATAFLOW_DATASETTableAdapter : MaGuiDataAdapter {
        public DATAFLOW_DATASETTableAdapter()
            : base(true, "DATAFLOW_DATASET")
        { }

        /// <summary>
        /// Binds dsId as the 64-bit "dsid" parameter. The returned count comes from
        /// DbDataAdapter.Fill, and rows are added to existing ones unless ClearBeforeFill is true.
        /// </summary>
        public virtual int FillBy_DS_ID(DataTable dataTable, Int64 dsId) {
            List<MaGuiParameter> parameters = new List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("dsid", System.Data.DbType.Int64, dsId));
            DbDataAdapter adapter = this.AdapterCollection["FillBy_DS_ID"];
            if (this.ClearBeforeFill) {
                dataTable.Clear();
            }
            AddParametersToAdapter(parameters, adapter);
            return adapter.Fill(dataTable);
        }

        protected override void CreateExtraDataAdapters() {
            base.CreateExtraDataAdapters();
            
            // FillBy_DS_ID
            DbDataAdapter adapter = CreateDataAdapterForCustomFillMethod("SELECT * FROM DATAFLOW_DATASET WHERE DS_ID = @dsid");
            AdapterCollection.Add("FillBy_DS_ID", adapter);
        }
    }
}

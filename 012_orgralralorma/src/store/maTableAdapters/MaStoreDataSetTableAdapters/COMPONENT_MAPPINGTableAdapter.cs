/*
 * Loads the component mappings of one mapping set. CreateExtraDataAdapters registers the SELECT
 * under "FillByMapSetId", which differs from the method name, and FillByMAP_SET_ID looks the
 * adapter up by that exact key.
 */
using org.ralralor.sri.mappingstore.util.DataAdapter;
using System.Collections.Generic;
using System.Data;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {

    /// <summary>
    /// Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class COMPONENT_MAPPINGTableAdapter : MaGuiDataAdapter {
        public COMPONENT_MAPPINGTableAdapter() : base(true, typeof(MaStoreDataSet.COMPONENT_MAPPINGDataTable)) {
        }
        public int FillByMAP_SET_ID(MaStoreDataSet.COMPONENT_MAPPINGDataTable dataTable, long? MAP_SET_ID) {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["FillByMapSetId"];
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            // A null id is passed as DBNull.Value instead of being left out, so the @mapsetid
            // placeholder always gets a value.
            if ((MAP_SET_ID.HasValue == true)) {
                param.Add(new MaGuiParameter("mapsetid", DbType.Int64, MAP_SET_ID.Value));
            }
            else {
                param.Add(new MaGuiParameter("mapsetid", DbType.Int64, System.DBNull.Value));
            }
            this.AddParametersToAdapter(param, adapter);

            // When ClearBeforeFill is false, rows from earlier fills stay in the table.
            if (this.ClearBeforeFill)
                dataTable.Clear();
            int returnValue = adapter.Fill(dataTable);
            return returnValue;
        }
        protected override void CreateExtraDataAdapters() {
            base.CreateExtraDataAdapters();
            System.Data.Common.DbDataAdapter adapter = null;
            adapter = this.CreateDataAdapterForCustomFillMethod("SELECT  * FROM COMPONENT_MAPPING WHERE MAP_SET_ID = @mapsetid");
            this.AdapterCollection.Add("FillByMapSetId", adapter);
        }
    }
}

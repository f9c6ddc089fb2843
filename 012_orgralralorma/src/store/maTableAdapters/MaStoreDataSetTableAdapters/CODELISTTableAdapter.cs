/*
 * Finds the codelists used by a DSD and deletes codelist artefacts that no component refers to.
 * FillByDSD_ID loads the distinct CL_ID values that components of one DSD reference, and
 * DeleteIfUnused removes a codelist artefact by ART_ID only while no COMPONENT row points at it.
 * The table overload reads CL_ID from each row, so it can work directly on a table filled by
 * FillByDSD_ID. Both methods find their SQL by key in the collections set up in
 * CreateExtraCommands and CreateExtraDataAdapters.
 */
using System;
using org.ralralor.ma.helpers;
using org.ralralor.sri.mappingstore.util.DataAdapter;
using System.Collections.Generic;
using System.Data;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {

    /// <summary>
    /// Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class CODELISTTableAdapter : MaGuiDataAdapter {
        public CODELISTTableAdapter() : base(true, typeof(MaStoreDataSet.CODELISTDataTable)) {
        }
        /// <summary>
        /// Deletes the ARTEFACT row with this ART_ID unless some component still uses it as a
        /// codelist. The result is the value CommandExecuteNonQuery returns.
        /// </summary>
        public virtual int DeleteIfUnused(long Original_ART_ID) {
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            param.Add(new MaGuiParameter("artid", DbType.Int64, Original_ART_ID));
            int returnValue;
            System.Data.Common.DbCommand command = this.CommandCollection["DeleteIfUnused"];
            this.AddParametersToCommand(param, command);
            returnValue = MaGuiDataAdapter.CommandExecuteNonQuery(command);
            return returnValue;
        }

        /// <summary>
        /// Calls the single-id overload once per row and adds up the results. For an empty table it
        /// returns 0.
        /// </summary>
        public virtual int DeleteIfUnused(MaStoreDataSet.CODELISTDataTable dataTable) {
            int returnvalue = 0;
            for (int i = 0; i < dataTable.Count; i++) {
                returnvalue += this.DeleteIfUnused(dataTable[i].CL_ID);
            }
            return returnvalue;
        }

        /// <summary>
        /// Only CL_ID is selected, so the other columns of the returned rows stay unset.
        /// </summary>
        public virtual int FillByDSD_ID(MaStoreDataSet.CODELISTDataTable dataTable, long dsd_id) {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["FillByDSD_ID"];
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            param.Add(new MaGuiParameter("dsd_id", DbType.Int64, dsd_id));
            this.AddParametersToAdapter(param, adapter);
            if (this.ClearBeforeFill)
                dataTable.Clear();
            int returnValue = adapter.Fill(dataTable);
            return returnValue;
        }

        protected override void CreateExtraCommands() {
            base.CreateExtraCommands();
            System.Data.Common.DbCommand command = null;
            // The "not CL_ID is null" filter matters: if NOT IN compared against a list containing
            // NULL, it would never be true and nothing would ever be deleted.
            command = this.CreateCommandForCustomMethod("DELETE FROM ARTEFACT WHERE ART_ID = @artid and ART_ID NOT IN (SELECT DISTINCT CL_ID FROM COMPONENT WHERE not CL_ID is null)");
            this.CommandCollection.Add("DeleteIfUnused", command);
        }

        protected override void CreateExtraDataAdapters() {
            base.CreateExtraDataAdapters();
            System.Data.Common.DbDataAdapter adapter = null;
            adapter = this.CreateDataAdapterForCustomFillMethod(@"SELECT DISTINCT CL_ID
                    FROM COMPONENT 
                    WHERE COMPONENT.DSD_ID = @dsd_id and not CL_ID is null");
            this.AdapterCollection.Add("FillByDSD_ID", adapter);
        }
    }
}

/*
 * Looks up and deletes rows of the ARTEFACT table with plain SQL commands, keyed either on ART_ID
 * or on the ID, VERSION and AGENCY triple. CreateExtraCommands builds three parameterised commands
 * and stores them in CommandCollection under the keys "GetART_ID", "Delete" and "DeleteByPK". Each
 * public method fetches its command by that key, attaches MaGuiParameter values whose names match
 * the @ placeholders in the SQL, and runs it through the static MaGuiDataAdapter helpers. A key or
 * parameter name changed on one side must be changed on the other as well.
 */
using org.ralralor.sri.mappingstore.util.DataAdapter;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using org.ralralor.ma.store.maMapping;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {


    public class ARTEFACT1TableAdapter : MaGuiDataAdapter {

        /// <summary>
        /// Unlike most adapters here, the base constructor gets the table name "ARTEFACT" and key
        /// column "ART_ID" as strings, not a typed data table.
        /// </summary>
        public ARTEFACT1TableAdapter() : base(true, "ARTEFACT", "ART_ID") {
        }

        /// <summary>
        /// Removes the row only when ART_ID and all three of ID, VERSION and AGENCY match, so stale
        /// identifying values leave the row in place. The result is the value
        /// CommandExecuteNonQuery returns.
        /// </summary>
        public virtual int Delete(long Original_ART_ID, string Original_ID, string Original_VERSION, string Original_AGENCY) {
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            param.Add(new MaGuiParameter("artid", DbType.Int64, Original_ART_ID));
            param.Add(new MaGuiParameter("id", DbType.String, Original_ID));
            param.Add(new MaGuiParameter("version", DbType.String, Original_VERSION));
            param.Add(new MaGuiParameter("agency", DbType.String, Original_AGENCY));
            int returnValue;
            System.Data.Common.DbCommand command = this.CommandCollection["Delete"];
            this.AddParametersToCommand(param, command);
            returnValue = MaGuiDataAdapter.CommandExecuteNonQuery(command);
            return returnValue;
        }

        /// <summary>
        /// Matches on ART_ID alone, so the row goes whatever its ID, VERSION and AGENCY are.
        /// </summary>
        public virtual int DeleteByPK(long Original_ART_ID) {
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            param.Add(new MaGuiParameter("artid", DbType.Int64, Original_ART_ID));
            int returnValue;
            System.Data.Common.DbCommand command = this.CommandCollection["DeleteByPK"];
            this.AddParametersToCommand(param, command);
            returnValue = MaGuiDataAdapter.CommandExecuteNonQuery(command);
            return returnValue;
        }

        /// <summary>
        /// Returns the ART_ID of the artefact with the given ID, VERSION and AGENCY. If the scalar
        /// result is null or DBNull, for example because no row matches, the method returns -1.
        /// </summary>
        public virtual long GetART_ID(string id, string version, string agency) {
            long aRT_ID = -1;
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            param.Add(new MaGuiParameter("id", DbType.String, id));
            param.Add(new MaGuiParameter("version", DbType.String, version));
            param.Add(new MaGuiParameter("agency", DbType.String, agency));
            object returnValue;
            System.Data.Common.DbCommand command = this.CommandCollection["GetART_ID"];
            this.AddParametersToCommand(param, command);
            returnValue = MaGuiDataAdapter.CommandExecuteScalar(command);
            // Both checks are needed: a missing result can come back as either null or DBNull, and
            // Convert.ToInt64 cannot take DBNull.
            if ((Convert.IsDBNull(returnValue) == false)
                        && (returnValue != null)) {
                aRT_ID = Convert.ToInt64(returnValue);
            }
            else {
                aRT_ID = -1;
            }
            return aRT_ID;
        }

        protected override void CreateExtraCommands() {
            base.CreateExtraCommands();
            System.Data.Common.DbCommand command = null;
            // The names @id, @version and @agency must match the MaGuiParameter names that
            // GetART_ID adds.
            command = this.CreateCommandForCustomMethod("SELECT ART_ID FROM ARTEFACT where ID = @id and VERSION = @version and AGENCY = @agency");
            this.CommandCollection.Add("GetART_ID", command);
            command = this.CreateCommandForCustomMethod("DELETE FROM ARTEFACT WHERE ART_ID = @artid AND ID = @id AND VERSION = @version AND AGENCY = @agency");
            this.CommandCollection.Add("Delete", command);
            command = this.CreateCommandForCustomMethod("DELETE FROM ARTEFACT WHERE ART_ID = @artid");
            this.CommandCollection.Add("DeleteByPK", command);
        }
    }
}

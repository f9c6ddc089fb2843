/*
 * Reads codes with their localised name in the current language and parent code, for all codelists
 * or for a single one, and looks up a code's id by its text identifier. CreateExtraDataAdapters
 * registers two nearly identical SELECTs, "Fill" and "FillByCodeListID"; the second only adds a
 * CL_ID filter. Every fill reads LanguageHelper.CurrentLanguage at call time, so results follow
 * the language that is current when the call is made. FillByCodeListID honours ClearBeforeFill,
 * while GetDataByCodeListID runs the same adapter into a new table. GetCD_ID uses a separate
 * scalar command from CreateExtraCommands.
 */
using System.Collections.Generic;
using System.Data;
using org.ralralor.ma.helpers;
using org.ralralor.sri.mappingstore.util.DataAdapter;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {

    /// <summary>
    /// Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class CodeSetTableAdapter : MaGuiDataAdapter {
        public CodeSetTableAdapter() : base(false, typeof(MaStoreDataSet.CodeSetDataTable)) {
        }
        public virtual int Fill(MaStoreDataSet.CodeSetDataTable dataTable) {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["Fill"];
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            // The language value goes into the @language placeholder, which picks which
            // LOCALISED_STRING name joins to each code.
            param.Add(new MaGuiParameter("language", DbType.String, LanguageHelper.CurrentLanguage));
            this.AddParametersToAdapter(param, adapter);

            if (this.ClearBeforeFill)
                dataTable.Clear();
            int returnValue = adapter.Fill(dataTable);
            return returnValue;
        }
        public virtual int FillByCodeListID(MaStoreDataSet.CodeSetDataTable dataTable, long codelist_id) {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["FillByCodeListID"];
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            param.Add(new MaGuiParameter("clid", DbType.Int64, codelist_id));
            // Both "clid" and "language" are needed, matching @clid and @language in the
            // "FillByCodeListID" SELECT.
            param.Add(new MaGuiParameter("language", DbType.String, LanguageHelper.CurrentLanguage));
            this.AddParametersToAdapter(param, adapter);
            if (this.ClearBeforeFill)
                dataTable.Clear();
            int returnValue = adapter.Fill(dataTable);
            return returnValue;
        }

        /// <summary>
        /// Returns the LCD_ID of the code whose ITEM.ID equals id within codelist codelist_id. It
        /// returns -1 when the scalar result is null or DBNull, for example when the codelist has
        /// no such code.
        /// </summary>
        public virtual long GetCD_ID(long codelist_id, string id) {
            System.Data.Common.DbCommand command = this.CommandCollection["GetCD_ID"];
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            param.Add(new MaGuiParameter("clid", DbType.Int64, codelist_id));
            param.Add(new MaGuiParameter("itemid", DbType.String, id));
            this.AddParametersToCommand(param, command);
            object returnValue = MaGuiDataAdapter.CommandExecuteScalar(command);
            // Convert.ToInt64 cannot convert DBNull, so both null and DBNull lead to the -1
            // fallback.
            if ((System.Convert.IsDBNull(returnValue) == false)
                        && (returnValue != null)) {
                return System.Convert.ToInt64(returnValue);
            }
            return -1;
        }

        /// <summary>
        /// Same query as FillByCodeListID, but run into a new table, so ClearBeforeFill plays no
        /// part.
        /// </summary>
        public virtual MaStoreDataSet.CodeSetDataTable GetDataByCodeListID(long codelist_id) {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["FillByCodeListID"];
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            param.Add(new MaGuiParameter("clid", DbType.Int64, codelist_id));
            param.Add(new MaGuiParameter("language", DbType.String, LanguageHelper.CurrentLanguage));
            this.AddParametersToAdapter(param, adapter);
            MaStoreDataSet.CodeSetDataTable dataTable = new MaStoreDataSet.CodeSetDataTable();
            adapter.Fill(dataTable);
            return dataTable;
        }

        protected override void CreateExtraCommands() {
            base.CreateExtraCommands();
            System.Data.Common.DbCommand command = null;
            command = this.CreateCommandForCustomMethod("SELECT DSD_CODE.LCD_ID FROM DSD_CODE INNER JOIN ITEM ON DSD_CODE.LCD_ID = ITEM.ITEM_ID where DSD_CODE.CL_ID = @clid and ITEM.ID = @itemid");
            this.CommandCollection.Add("GetCD_ID", command);
        }

        protected override void CreateExtraDataAdapters() {
            base.CreateExtraDataAdapters();
            System.Data.Common.DbDataAdapter adapter = null;
            // The language and type tests sit in the LEFT JOIN's ON clause, not in a WHERE clause,
            // so a code with no 'Name' in the current language is still returned, with null
            // LANGUAGE and TEXT. The second LEFT JOIN gives PARENT_CODE, which is null for codes
            // with no PARENT_CODE_ID.
            adapter = this.CreateDataAdapterForCustomFillMethod(@"SELECT I1.ID, DSD_CODE.LCD_ID, DSD_CODE.CL_ID, LOCALISED_STRING.LANGUAGE, LOCALISED_STRING.TEXT, I2.ID AS PARENT_CODE
                        FROM DSD_CODE 
                        INNER JOIN ITEM I1 ON DSD_CODE.LCD_ID = I1.ITEM_ID  
                        LEFT OUTER JOIN LOCALISED_STRING ON I1.ITEM_ID = LOCALISED_STRING.ITEM_ID AND LOCALISED_STRING.LANGUAGE=@language AND LOCALISED_STRING.TYPE = 'Name'
                        LEFT OUTER JOIN ITEM I2 ON DSD_CODE.PARENT_CODE_ID = I2.ITEM_ID  
                        ORDER BY I1.ID");
            this.AdapterCollection.Add("Fill", adapter);
            // The same shape as "Fill", with the WHERE on DSD_CODE.CL_ID limiting the rows to one
            // codelist.
            adapter = this.CreateDataAdapterForCustomFillMethod(@"SELECT  I1.ID, DSD_CODE.LCD_ID, DSD_CODE.CL_ID, LOCALISED_STRING.LANGUAGE, LOCALISED_STRING.TEXT, I2.ID AS PARENT_CODE
                        FROM  DSD_CODE 
                        INNER JOIN ITEM I1 ON DSD_CODE.LCD_ID = I1.ITEM_ID  
                        LEFT OUTER JOIN LOCALISED_STRING ON (I1.ITEM_ID = LOCALISED_STRING.ITEM_ID AND LOCALISED_STRING.LANGUAGE=@language) AND LOCALISED_STRING.TYPE = 'Name'
                        LEFT OUTER JOIN ITEM I2 ON DSD_CODE.PARENT_CODE_ID = I2.ITEM_ID  
                        WHERE DSD_CODE.CL_ID = @clid ORDER BY I1.ID");
            this.AdapterCollection.Add("FillByCodeListID", adapter);
        }
    }
}

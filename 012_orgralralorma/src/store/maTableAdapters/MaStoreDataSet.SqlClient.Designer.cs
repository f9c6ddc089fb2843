using System.Collections.Generic;

namespace org.ralralor.ma.store.maTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class ITEMTestTableAdapter : MaGuiDataAdapter {
        
        public ITEMTestTableAdapter()
            : base(true, typeof(MaStoreDataSet.ITEMDataTable))
        {
        }
        
        public virtual int Delete(long originalItemId, string originalId) {

            System.Data.Common.DbCommand command = CommandCollection["Delete"];
            List<MaGuiParameter> parameters = new List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("itemid", System.Data.DbType.Int64, originalItemId));
            if ((originalId == null)) {
                parameters.Add(new MaGuiParameter("isnull", System.Data.DbType.Int32, 1));
            }
            else {
                parameters.Add(new MaGuiParameter("isnull", System.Data.DbType.Int32, 0));
            }
            parameters.Add(new MaGuiParameter("id", System.Data.DbType.String, originalId));
            AddParametersToCommand(parameters, command);
            int returnValue = CommandExecuteNonQuery(command);
            return returnValue;
        }
        public virtual int Fill(MaStoreDataSet.ITEMDataTable dataTable, long item_id) {
            System.Data.Common.DbDataAdapter adapter = AdapterCollection["Fill"];
            List<MaGuiParameter> parameters = new List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("itemid", System.Data.DbType.Int64, item_id));
            AddParametersToAdapter(parameters, adapter);
            if (ClearBeforeFill)
                dataTable.Clear();
            return adapter.Fill(dataTable);
        }
        
        public virtual string GetID(long item_id) {
            System.Data.Common.DbCommand command = CommandCollection["GetID"];
            List<MaGuiParameter> parameters = new List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("itemid", System.Data.DbType.Int64, item_id));
            AddParametersToCommand(parameters, command);
            object returnValue = CommandExecuteScalar(command);
            if (((returnValue == null) 
                        || (returnValue.GetType() == typeof(System.DBNull)))) {
                return null;
            }
            else {
                return System.Convert.ToString(returnValue);
            }
        }

        /// <summary>
        /// Creates extra commands.
        /// </summary>
        protected override void CreateExtraCommands()
        {
            base.CreateExtraCommands();
            System.Data.Common.DbCommand commandOfGetID = CreateCommandForCustomMethod("SELECT ID FROM ITEM WHERE ITEM_ID = @itemid");
            CommandCollection.Add("GetID", commandOfGetID);
            System.Data.Common.DbCommand commandOfDelete = CreateCommandForCustomMethod("DELETE FROM ITEM WHERE ITEM_ID = @itemid AND (@isnull = 1 AND ID IS NULL OR ID = @id)");
            CommandCollection.Add("Delete", commandOfDelete);
        }
        /// <summary>
        /// Creates extra DataAdapters.
        /// </summary>
        protected override void CreateExtraDataAdapters()
        {
            base.CreateExtraDataAdapters();
            System.Data.Common.DbDataAdapter dbAdapterOfFill = CreateDataAdapterForCustomFillMethod("SELECT ITEM_ID, ID FROM ITEM WHERE ITEM_ID = @itemid");
            AdapterCollection.Add("Fill", dbAdapterOfFill);

        }
    }
}

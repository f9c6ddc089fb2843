namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {
    
    
    public class DATASETTableAdapter : MaGuiDataAdapter {
        public DATASETTableAdapter() : 
                base(true, typeof(global::org.ralralor.ma.store.maTableAdapters.MaStoreDataSet.DATASETDataTable)) {
        }
        
        public virtual int FillByName(MaStoreDataSet.DATASETDataTable dataTable, string name) {
			System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["FillByName"];
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
            parameterCollection.Add(new MaGuiParameter("name",System.Data.DbType.String,name));
            this.AddParametersToAdapter(parameterCollection, dataAdapter);
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = dataAdapter.Fill(dataTable);
            return returnValue;
        }
        
        public virtual MaStoreDataSet.DATASETDataTable GetData() {
            MaStoreDataSet.DATASETDataTable dataTable = new MaStoreDataSet.DATASETDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        protected override void AddDependencies() {
			Dependency myDependency = new Dependency();
			myDependency.foreignKey = "DS_ID";
			myDependency.maGuiAdapter = new MAPPING_SETTableAdapter();
			this.BlockingDependenciesCollection.Add("Mapping Sets", myDependency);
		}
		protected override void CreateExtraCommands(){
			base.CreateExtraCommands();
			string parameterName = "CAT_ID";
			string commandName = string.Format("GetIdentifiers_{0}", parameterName);
			System.Data.Common.DbCommand command = this.CreateCommandForCustomMethod(string.Format("SELECT NAME FROM CATEGORY_DATASET t RIGHT JOIN DATASET d ON t.DS_ID = d.DS_ID WHERE t.{0} = @param", parameterName));	
			this.CommandCollection.Add(commandName, command);
			
			parameterName = "DF_ID";
			commandName = string.Format("GetIdentifiers_{0}", parameterName);
			command = this.CreateCommandForCustomMethod(string.Format("SELECT NAME FROM DATAFLOW_DATASET t RIGHT JOIN DATASET d ON t.DS_ID = d.DS_ID WHERE t.{0} = @param", parameterName));	
			this.CommandCollection.Add(commandName, command);

		}
		protected override void CreateExtraDataAdapters(){
			base.CreateExtraDataAdapters();
			System.Data.Common.DbDataAdapter dataAdapter2 = this.CreateDataAdapterForCustomFillMethod("SELECT  * FROM DATASET WHERE NAME = @name");
            
			this.AdapterCollection.Add("FillByName", dataAdapter2);
		}
    }
    
    public class DATASET_COLUMNTableAdapter : MaGuiDataAdapter {
        public DATASET_COLUMNTableAdapter() : 
                base(true, typeof(global::org.ralralor.ma.store.maTableAdapters.MaStoreDataSet.DATASET_COLUMNDataTable)) {
        }
        
        public virtual int DeleteByPK(long Original_COL_ID) {
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
            parameterCollection.Add(new MaGuiParameter("colid", System.Data.DbType.Int64, Original_COL_ID));
			System.Data.Common.DbCommand deleteCommand = this.CommandCollection["DeleteByPK"];
            this.AddParametersToCommand(parameterCollection, deleteCommand);
            return MaGuiDataAdapter.CommandExecuteNonQuery(deleteCommand);
        }
        
        public virtual int FillBy_DS_ID(MaStoreDataSet.DATASET_COLUMNDataTable dataTable, long dsId) {
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
            parameterCollection.Add(new MaGuiParameter("dsid",System.Data.DbType.Int64,dsId));
            System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["FillBy_DS_ID"];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            this.AddParametersToAdapter(parameterCollection, dataAdapter);
            int returnValue = dataAdapter.Fill(dataTable);
            return returnValue;
        }
        
        public virtual int UpdateByPK(string NAME, string DESCRIPTION, long COL_ID) {
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
            parameterCollection.Add(new MaGuiParameter("name",System.Data.DbType.String,NAME));
            parameterCollection.Add(new MaGuiParameter("description",System.Data.DbType.String,DESCRIPTION));
            parameterCollection.Add(new MaGuiParameter("colid",System.Data.DbType.Int64,COL_ID));
			System.Data.Common.DbCommand command = this.CommandCollection["UpdateByPK"];
            this.AddParametersToCommand(parameterCollection, command);
            return MaGuiDataAdapter.CommandExecuteNonQuery(command);
        }
        
		protected override void CreateExtraCommands(){
			base.CreateExtraCommands();
			System.Data.Common.DbCommand deleteCommand = this.CreateCommandForCustomMethod("DELETE FROM DATASET_COLUMN WHERE COL_ID = @colid");
			this.CommandCollection.Add("DeleteByPK", deleteCommand);

			System.Data.Common.DbCommand command = this.CreateCommandForCustomMethod("UPDATE DATASET_COLUMN SET NAME = @name, DESCRIPTION = @description WHERE COL_ID = @colid ");
			this.CommandCollection.Add("UpdateByPK", command);
		}
		protected override void CreateExtraDataAdapters(){
			base.CreateExtraDataAdapters();
			System.Data.Common.DbDataAdapter dataAdapter = this.CreateDataAdapterForCustomFillMethod("SELECT COL_ID, NAME, DESCRIPTION, DS_ID, LASTRETRIEVAL FROM DATASET_COLUMN WHERE DS_ID = @dsid");
			this.AdapterCollection.Add("FillBy_DS_ID", dataAdapter);
		}
    }
    
    internal class DIM_GROUPTableAdapter : MaGuiDataAdapter {
        public DIM_GROUPTableAdapter() : 
                base(true, typeof(global::org.ralralor.ma.store.maTableAdapters.MaStoreDataSet.DIM_GROUPDataTable)) {
        }
    }
    
    public class DSDSetTableAdapter : MaGuiDataAdapter {
        public DSDSetTableAdapter() : 
                base(false, typeof(global::org.ralralor.ma.store.maTableAdapters.MaStoreDataSet.DSDSetDataTable)) {
        }
        
        public virtual int Fill(MaStoreDataSet.DSDSetDataTable dataTable) {
			System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["Fill"];
			if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = dataAdapter.Fill(dataTable);
            return returnValue;
        }
        
        public virtual int FillById(MaStoreDataSet.DSDSetDataTable dataTable, long DSD_ID) {
			System.Data.Common.DbDataAdapter dataAdapter =  base.AdapterCollection["FillById"];
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
            parameterCollection.Add(new MaGuiParameter("dsdid",System.Data.DbType.Int64,DSD_ID));
            this.AddParametersToAdapter(parameterCollection, dataAdapter);
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = dataAdapter.Fill(dataTable);
            return returnValue;
        }
        
        public virtual MaStoreDataSet.DSDSetDataTable GetData() {
			System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["Fill"];
            MaStoreDataSet.DSDSetDataTable dataTable = new MaStoreDataSet.DSDSetDataTable();
            dataAdapter.Fill(dataTable);
            return dataTable;
        }

		protected override void CreateExtraDataAdapters() {
			base.CreateExtraDataAdapters();
			System.Data.Common.DbDataAdapter dataAdapter = this.CreateDataAdapterForCustomFillMethod("SELECT DSD.DSD_ID, ARTEFACT_VIEW.ID, ARTEFACT_VIEW.VERSION, ARTEFACT_VIEW.AGENCY, ARTEFACT_VIEW.VALID_FROM, ARTEFACT_VIEW.VALID_TO, ARTEFACT_VIEW.IS_FINAL FROM  ARTEFACT_VIEW INNER JOIN DSD ON ARTEFACT_VIEW.ART_ID = DSD.DSD_ID");
			this.AdapterCollection.Add("Fill", dataAdapter);
			dataAdapter = this.CreateDataAdapterForCustomFillMethod("SELECT DSD.DSD_ID, ARTEFACT_VIEW.ID, ARTEFACT_VIEW.VERSION, ARTEFACT_VIEW.AGENCY, ARTEFACT_VIEW.VALID_FROM, ARTEFACT_VIEW.VALID_TO, ARTEFACT_VIEW.IS_FINAL FROM ARTEFACT_VIEW INNER JOIN DSD ON ARTEFACT_VIEW.ART_ID = DSD.DSD_ID WHERE DSD.DSD_ID=@dsdid");
			this.AdapterCollection.Add("FillById", dataAdapter);
		}
    }
    
    public class DSDTableAdapter : MaGuiDataAdapter {
        public DSDTableAdapter() : 
                base(true, typeof(global::org.ralralor.ma.store.maTableAdapters.MaStoreDataSet.DSDDataTable)) {
        }
		protected override void AddDependencies(){
			Dependency myDependency = new Dependency();
			myDependency.foreignKey = "DSD_ID";
			myDependency.maGuiAdapter = new DATAFLOWTableAdapter();
			this.BlockingDependenciesCollection.Add("Dataflow", myDependency);
		}
    }

    public class DSD_CODETableAdapter : MaGuiDataAdapter {
        public DSD_CODETableAdapter() : 
                base(true, typeof(global::org.ralralor.ma.store.maTableAdapters.MaStoreDataSet.DSD_CODEDataTable)) {
        }
        
        public virtual long GetCL_ID(long lcd_id) {
            System.Data.Common.DbCommand command = this.CommandCollection["GetCL_ID"];
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
            parameterCollection.Add(new MaGuiParameter("lcdid",System.Data.DbType.Int64,lcd_id));
            this.AddParametersToCommand(parameterCollection, command);
            object returnValue = MaGuiDataAdapter.CommandExecuteScalar(command);
            if (((returnValue == null) 
                        || (System.Convert.IsDBNull(returnValue) == true))) {
                return -1;
            }
            return System.Convert.ToInt64(returnValue);
        }

		protected override void CreateExtraCommands() {
			base.CreateExtraCommands();
			System.Data.Common.DbCommand command = this.CreateCommandForCustomMethod("SELECT CL_ID FROM DSD_CODE WHERE LCD_ID = @lcdid");
			this.CommandCollection.Add("GetCL_ID", command);
		}
    }

    internal class DSD_GROUPTableAdapter : MaGuiDataAdapter {
        public DSD_GROUPTableAdapter() : 
                base(true, typeof(global::org.ralralor.ma.store.maTableAdapters.MaStoreDataSet.DSD_GROUPDataTable)) {
        }
        
        public virtual int FillByAttribute(MaStoreDataSet.DSD_GROUPDataTable dataTable, long component_id) {
            System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["FillByAttribute"];
			System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
   			parameterCollection.Add(new MaGuiParameter("comp_id",System.Data.DbType.Int64,component_id));
   			this.AddParametersToAdapter(parameterCollection, dataAdapter);
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = dataAdapter.Fill(dataTable);
            return returnValue;
        }
        
        public virtual int FillByDimension(MaStoreDataSet.DSD_GROUPDataTable dataTable, long component_id) {
            System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["FillByDimension"];
			System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
   			parameterCollection.Add(new MaGuiParameter("comp_id",System.Data.DbType.Int64,component_id));
   			this.AddParametersToAdapter(parameterCollection, dataAdapter);
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = dataAdapter.Fill(dataTable);
            return returnValue;
        }

		protected override void CreateExtraDataAdapters() {
			base.CreateExtraDataAdapters();
			System.Data.Common.DbDataAdapter dataAdapter = this.CreateDataAdapterForCustomFillMethod(@"SELECT DSD_GROUP.GR_ID, DSD_GROUP.ID, DSD_GROUP.DSD_ID
                    FROM  DSD_GROUP INNER JOIN
                    DIM_GROUP ON DIM_GROUP.GR_ID = DSD_GROUP.GR_ID
                    WHERE DIM_GROUP.COMP_ID = @comp_id");
			this.AdapterCollection.Add("FillByDimension", dataAdapter);
			dataAdapter = this.CreateDataAdapterForCustomFillMethod(@"SELECT DSD_GROUP.GR_ID, DSD_GROUP.ID, DSD_GROUP.DSD_ID
                    FROM  DSD_GROUP INNER JOIN
                    ATT_GROUP ON ATT_GROUP.GR_ID = DSD_GROUP.GR_ID
                    WHERE ATT_GROUP.COMP_ID = @comp_id");
			this.AdapterCollection.Add("FillByAttribute", dataAdapter);
		}

	}

    internal class HEADER_LOCALISED_STRINGTableAdapter : MaGuiDataAdapter {
        public HEADER_LOCALISED_STRINGTableAdapter() : 
                base(true, "HEADER_LOCALISED_STRING", "HLS_ID") {
        }
        
        public virtual int DeleteByHeader(long header_id, string type) {
            System.Data.Common.DbCommand deleteCommand = this.CommandCollection["DeleteByHeader"];
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
			parameterCollection.Add(new MaGuiParameter("header_id",System.Data.DbType.Int64,header_id));
			parameterCollection.Add(new MaGuiParameter("type",System.Data.DbType.String,type));
			this.AddParametersToCommand(parameterCollection, deleteCommand);
            return MaGuiDataAdapter.CommandExecuteNonQuery(deleteCommand);
        }
        
        public virtual int DeletePartyByHeaderId(long header_id, string type) {
            System.Data.Common.DbCommand deleteCommand = this.CommandCollection["DeletePartyByHeaderId"];
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
			parameterCollection.Add(new MaGuiParameter("header_id",System.Data.DbType.Int64,header_id));
			parameterCollection.Add(new MaGuiParameter("type",System.Data.DbType.String,type));
			this.AddParametersToCommand(parameterCollection, deleteCommand);
            return MaGuiDataAdapter.CommandExecuteNonQuery(deleteCommand);
        }

		public virtual int FillByContact(System.Data.DataTable dataTable, long header_id, string type) {
            System.Data.Common.DbDataAdapter adapter = base.AdapterCollection["FillByContact"];
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
            parameterCollection.Add(new MaGuiParameter("contact_id",System.Data.DbType.Int64,header_id));
            parameterCollection.Add(new MaGuiParameter("type",System.Data.DbType.String,type));
            this.AddParametersToAdapter(parameterCollection, adapter);
            return adapter.Fill(dataTable);
        }
        
        public virtual int FillByHeader(System.Data.DataTable dataTable, long header_id, string type) {
            System.Data.Common.DbDataAdapter adapter = base.AdapterCollection["FillByHeader"];
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
            parameterCollection.Add(new MaGuiParameter("header_id",System.Data.DbType.Int64,header_id));
            parameterCollection.Add(new MaGuiParameter("type",System.Data.DbType.String,type));
            this.AddParametersToAdapter(parameterCollection, adapter);
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return adapter.Fill(dataTable);
        }
        
        public virtual int FillByParty(System.Data.DataTable dataTable, long header_id) {
            System.Data.Common.DbDataAdapter adapter = base.AdapterCollection["FillByParty"];
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
            parameterCollection.Add(new MaGuiParameter("party_id",System.Data.DbType.Int64,header_id));
            this.AddParametersToAdapter(parameterCollection, adapter);
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return adapter.Fill(dataTable);
        }
        
		protected override void CreateExtraCommands() {
			base.CreateExtraCommands();
            System.Data.Common.DbCommand command = this.CreateCommandForCustomMethod("delete from HEADER_LOCALISED_STRING where HEADER_ID = @header_id and TYPE = @type");
            this.CommandCollection.Add("DeleteByHeader", command);
			command = this.CreateCommandForCustomMethod("delete from HEADER_LOCALISED_STRING where PARTY_ID IN (SELECT PARTY_ID FROM PARTY WHERE HEADER_ID = @header_id and TYPE=@type)");
			this.CommandCollection.Add("DeletePartyByHeaderId", command);
		}

		protected override void CreateExtraDataAdapters() {
			base.CreateExtraDataAdapters();
			System.Data.Common.DbDataAdapter adapter = this.CreateDataAdapterForCustomFillMethod("select HLS_ID, TYPE, HEADER_ID,PARTY_ID,CONTACT_ID, TEXT, LANGUAGE from HEADER_LOCALISED_STRING where HEADER_ID = @header_id and LANGUAGE='en' and TYPE = @type");
			this.AdapterCollection.Add("FillByHeader", adapter);
			adapter = this.CreateDataAdapterForCustomFillMethod("select HLS_ID, TYPE, HEADER_ID,PARTY_ID,CONTACT_ID, TEXT, LANGUAGE from HEADER_LOCALISED_STRING where PARTY_ID = @party_id and LANGUAGE='en' and TYPE = 'Name'");
			this.AdapterCollection.Add("FillByParty", adapter);
			adapter = this.CreateDataAdapterForCustomFillMethod("select HLS_ID, TYPE, HEADER_ID,PARTY_ID,CONTACT_ID, TEXT, LANGUAGE from HEADER_LOCALISED_STRING where CONTACT_ID = @contact_id and LANGUAGE='en' and TYPE = @type");
			this.AdapterCollection.Add("FillByContact", adapter);
		}

	}

    public class I18NISED_LOCALISEDTableAdapter : MaGuiDataAdapter {
        public I18NISED_LOCALISEDTableAdapter() : 
                base(false, typeof(global::org.ralralor.ma.store.maTableAdapters.MaStoreDataSet.I18NISED_LOCALISEDDataTable)) {
        }
        
        public virtual int Fill(MaStoreDataSet.I18NISED_LOCALISEDDataTable dataTable) {
            System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["Fill"];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = dataAdapter.Fill(dataTable);
            return returnValue;
        }

        public virtual MaStoreDataSet.I18NISED_LOCALISEDDataTable GetData() {
            System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["Fill"];
            MaStoreDataSet.I18NISED_LOCALISEDDataTable dataTable = new MaStoreDataSet.I18NISED_LOCALISEDDataTable();
            dataAdapter.Fill(dataTable);
            return dataTable;
        }

		protected override void CreateExtraDataAdapters() {
			base.CreateExtraDataAdapters();
			System.Data.Common.DbDataAdapter dataAdapter = this.CreateDataAdapterForCustomFillMethod("SELECT IL_MAP_ID, LS_ID, IS_ID FROM I18NISED_LOCALISED");
			this.AdapterCollection.Add("Fill", dataAdapter);
		}
	}
    
    public class ItemNameDescriptionTableAdapter : MaGuiDataAdapter {
        public ItemNameDescriptionTableAdapter() : 
                base(false, typeof(global::org.ralralor.ma.store.maTableAdapters.MaStoreDataSet.ItemNameDescriptionDataTable)) {
        }
        
        public virtual int Fill(MaStoreDataSet.ItemNameDescriptionDataTable dataTable) {
			System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["Fill"];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = dataAdapter.Fill(dataTable);
            return returnValue;
        }
        
        public virtual MaStoreDataSet.ItemNameDescriptionDataTable GetData() {
			System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["Fill"];
            MaStoreDataSet.ItemNameDescriptionDataTable dataTable = new MaStoreDataSet.ItemNameDescriptionDataTable();
            dataAdapter.Fill(dataTable);
            return dataTable;
        }

		protected override void CreateExtraDataAdapters() {
			base.CreateExtraDataAdapters();
			System.Data.Common.DbDataAdapter dataAdapter = this.CreateDataAdapterForCustomFillMethod(@"SELECT        LOCALISED_STRING.LS_ID, LOCALISED_STRING.TYPE, LOCALISED_STRING.LANGUAGE, LOCALISED_STRING.TEXT, LOCALISED_STRING.ITEM_ID
FROM            ITEM INNER JOIN
                         LOCALISED_STRING ON ITEM.ITEM_ID = LOCALISED_STRING.ITEM_ID
ORDER BY ITEM.ITEM_ID");
            this.AdapterCollection.Add("Fill", dataAdapter);
		}

    }
    
    public class ItemSetTableAdapter : MaGuiDataAdapter {
        public ItemSetTableAdapter() : 
                base(false, typeof(global::org.ralralor.ma.store.maTableAdapters.MaStoreDataSet.ItemSetDataTable)) {
        }
        
        public virtual int Fill(MaStoreDataSet.ItemSetDataTable dataTable, long itemId) {
			System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["Fill"];
			System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
   			parameterCollection.Add(new MaGuiParameter("itemid",System.Data.DbType.Int64,itemId));
   			this.AddParametersToAdapter(parameterCollection, dataAdapter);
            return dataAdapter.Fill(dataTable);
        }

        public virtual int FillBy(MaStoreDataSet.ItemSetDataTable dataTable) {
            System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["FillBy"];
			if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = dataAdapter.Fill(dataTable);
            return returnValue;
        }
        
        public virtual MaStoreDataSet.ItemSetDataTable GetDataBy() {
			System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["FillBy"];
            MaStoreDataSet.ItemSetDataTable dataTable = new MaStoreDataSet.ItemSetDataTable();
            dataAdapter.Fill(dataTable);
            return dataTable;
        }

		protected override void CreateExtraDataAdapters() {
			base.CreateExtraDataAdapters();
            System.Data.Common.DbDataAdapter dataAdapter = this.CreateDataAdapterForCustomFillMethod("SELECT ITEM_ID, ID FROM ITEM WHERE (ITEM_ID = @itemid)");
            this.AdapterCollection.Add("Fill", dataAdapter);
			dataAdapter = this.CreateDataAdapterForCustomFillMethod("SELECT ITEM_ID, ID FROM ITEM");
			this.AdapterCollection.Add("FillBy", dataAdapter);
		}
	}

    public class ITEMTableAdapter : MaGuiDataAdapter {
        public ITEMTableAdapter() : 
                base(true, typeof(global::org.ralralor.ma.store.maTableAdapters.MaStoreDataSet.ITEMDataTable)) {
        }
        
        public virtual int Delete(long Original_ITEM_ID, string Original_ID) {
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
            parameterCollection.Add(new MaGuiParameter("itemid",System.Data.DbType.Int64,Original_ITEM_ID));
            if ((Original_ID == null)) {
                parameterCollection.Add(new MaGuiParameter("isnull", System.Data.DbType.Int32,1));
            }
            else {
                parameterCollection.Add(new MaGuiParameter("isnull", System.Data.DbType.Int32,0));
            }
            parameterCollection.Add(new MaGuiParameter("id",System.Data.DbType.String,Original_ID));
			System.Data.Common.DbCommand deleteCommand = this.CommandCollection["Delete"];
            this.AddParametersToCommand(parameterCollection, deleteCommand);
            return MaGuiDataAdapter.CommandExecuteNonQuery(deleteCommand);
        }
        
        public virtual int DeleteByPK(long Original_ITEM_ID) {
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
            parameterCollection.Add(new MaGuiParameter("itemid",System.Data.DbType.Int64,Original_ITEM_ID));
            System.Data.Common.DbCommand deleteCommand = this.CommandCollection["DeleteByPK"];
            this.AddParametersToCommand(parameterCollection, deleteCommand);
            return MaGuiDataAdapter.CommandExecuteNonQuery(deleteCommand);
        }
        
        public virtual int Fill(MaStoreDataSet.ITEMDataTable dataTable, long item_id) {
            System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["Fill"];
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
            parameterCollection.Add(new MaGuiParameter("itemid",System.Data.DbType.Int64,item_id));
            this.AddParametersToAdapter(parameterCollection, dataAdapter);
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = dataAdapter.Fill(dataTable);
            return returnValue;
        }
        
        public virtual string GetID(long item_id) {
            System.Data.Common.DbCommand command = this.CommandCollection["GetID"];
            System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
            parameterCollection.Add(new MaGuiParameter("itemid",System.Data.DbType.Int64,item_id));
            this.AddParametersToCommand(parameterCollection, command);
            object returnValue = MaGuiDataAdapter.CommandExecuteScalar(command);
            if (((returnValue == null) 
                        || (System.Convert.IsDBNull(returnValue) == true))) {
                return null;
            }
            return System.Convert.ToString(returnValue);
        }

		protected override void CreateExtraCommands() {
			base.CreateExtraCommands();
			System.Data.Common.DbCommand command = this.CreateCommandForCustomMethod("SELECT ID FROM ITEM WHERE ITEM_ID = @itemid");
			this.CommandCollection.Add("GetID", command);
			command = this.CreateCommandForCustomMethod("DELETE FROM ITEM WHERE ITEM_ID = @itemid AND (@isnull = 1 AND ID IS NULL OR ID = @id)");
			this.CommandCollection.Add("Delete", command);
			command = this.CreateCommandForCustomMethod("DELETE FROM ITEM WHERE ITEM_ID = @itemid");
			this.CommandCollection.Add("DeleteByPK", command);
		}

		protected override void CreateExtraDataAdapters() {
			base.CreateExtraDataAdapters();
			System.Data.Common.DbDataAdapter dataAdapter = this.CreateDataAdapterForCustomFillMethod("SELECT ITEM_ID, ID FROM ITEM WHERE ITEM_ID = @itemid");
			this.AdapterCollection.Add("Fill", dataAdapter);
		}
	}

    
    public class ITEM_DESC_MAPTableAdapter : MaGuiDataAdapter {
        public ITEM_DESC_MAPTableAdapter() : 
                base(true, typeof(global::org.ralralor.ma.store.maTableAdapters.MaStoreDataSet.ITEM_DESC_MAPDataTable)) {
        }
    }

    public class LocalDatasetMappingsTableAdapter : MaGuiDataAdapter {
        public LocalDatasetMappingsTableAdapter() : 
                base(false, typeof(global::org.ralralor.ma.store.maTableAdapters.MaStoreDataSet.LocalDatasetMappingsDataTable)) {
        }
        
        public virtual int FillByDS_ID(MaStoreDataSet.LocalDatasetMappingsDataTable dataTable, long DS_ID) {
			System.Data.Common.DbDataAdapter dataAdapter = base.AdapterCollection["Fill"];
			System.Collections.Generic.List<MaGuiParameter> parameterCollection = new System.Collections.Generic.List<MaGuiParameter>();
   			parameterCollection.Add(new MaGuiParameter("dsid",System.Data.DbType.Int64,DS_ID));
   			this.AddParametersToAdapter(parameterCollection, dataAdapter);
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = dataAdapter.Fill(dataTable);
            return returnValue;
        }

		protected override void CreateExtraDataAdapters() {
			base.CreateExtraDataAdapters();
			System.Data.Common.DbDataAdapter dataAdapter = this.CreateDataAdapterForCustomFillMethod(@"SELECT        DATASET_COLUMN.NAME, LOCAL_COLUMN.NAME AS COLUMN_NAME, DATASET_COLUMN.DESCRIPTION, LOCAL_COLUMN.COL_ID as LCOL_ID, 
                         DATASET_COLUMN.COL_ID AS DCOL_ID, NORMCOLUMN_TO_COLUMN.NC2C_ID
FROM            NORMCOLUMN_TO_COLUMN INNER JOIN
                         NORM_MAPPING ON NORMCOLUMN_TO_COLUMN.NMAP_ID = NORM_MAPPING.NMAP_ID INNER JOIN
                         NORMTABLE_MAPPING ON NORMCOLUMN_TO_COLUMN.NMAP_ID = NORMTABLE_MAPPING.NMAP_ID AND 
                         NORM_MAPPING.NMAP_ID = NORMTABLE_MAPPING.NMAP_ID INNER JOIN
                         LOCAL_COLUMN ON NORMCOLUMN_TO_COLUMN.PHCOL_ID = LOCAL_COLUMN.COL_ID INNER JOIN
                         DATASET_COLUMN ON NORMCOLUMN_TO_COLUMN.DSCOL_ID = DATASET_COLUMN.COL_ID INNER JOIN
                         DATASET ON NORM_MAPPING.DS_ID = DATASET.DS_ID AND DATASET_COLUMN.DS_ID = DATASET.DS_ID
WHERE        (NORM_MAPPING.TYPE = 'A') AND (DATASET.DS_ID = @dsid)");
			this.AdapterCollection.Add("Fill", dataAdapter);
		}

	}
}
#pragma warning restore 1591

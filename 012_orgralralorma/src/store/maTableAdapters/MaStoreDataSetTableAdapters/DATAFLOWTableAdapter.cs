/*
 * Manages DATAFLOW rows. AddDependencies lists the adapters of other tables tied to a dataflow,
 * and the CreateExtra overrides register SQL under string keys that the public methods fetch, bind
 * and run. Each public method builds its own MaGuiParameter list, and those names must equal the @
 * placeholders in the stored SQL. Mapping-set links are changed directly through two UPDATE
 * commands rather than through the data table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Org.Ralralor.Ma.Core;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class DATAFLOWTableAdapter : MaGuiDataAdapter
    {
        public DATAFLOWTableAdapter()
            : base(true, typeof(maTableAdapters.MaStoreDataSetTableAdapters.MaStoreDataSet.DATAFLOWDataTable))
        {
        }

        /// <summary>
        /// Registers five dependencies keyed by a display label; each pairs a new adapter with this
        /// adapter's PrimaryKey value as its foreignKey.
        /// </summary>
        protected override void AddDependencies()
        {
            Dependency d;

            d = new Dependency();
            d.foreignKey = PrimaryKey;
            d.maGuiAdapter = new MAPPING_SETTableAdapter();
            this.BlockingDependenciesCollection.Add("Mapping Set", d);

            d = new Dependency();
            d.foreignKey = PrimaryKey;
            d.maGuiAdapter = new DATASETTableAdapter();            
            this.BlockingDependenciesCollection.Add("Dataset", d);
            
            d = new Dependency();
            d.foreignKey = PrimaryKey;
            d.maGuiAdapter = new DB_CONNECTIONTableAdapter();
            this.BlockingDependenciesCollection.Add("DDB Connections", d);
           
            d = new Dependency();
            d.foreignKey = PrimaryKey;
            d.maGuiAdapter = new MA_USERTableAdapter();
            this.BlockingDependenciesCollection.Add("Users", d);

            d = new Dependency();
            d.foreignKey = PrimaryKey;
            d.maGuiAdapter = new HEADERTableAdapter();
            this.BlockingDependenciesCollection.Add("Header", d);
        }

        protected override void CreateExtraCommands()
        {
            base.CreateExtraCommands();

            // GetIdentifiers command for CAT_ID foreign key.
            const string foreignKey = "CAT_ID";
            string key = String.Format("GetIdentifiers_{0}", foreignKey);
            // The key becomes "GetIdentifiers_CAT_ID". The command returns ID, VERSION and AGENCY
            // for each categorisation of the given category, and the RIGHT JOIN yields null
            // identifiers for a categorisation whose ART_ID has no ARTEFACT_VIEW row.
            DbCommand c = this.CreateCommandForCustomMethod(String.Format("SELECT ID,VERSION,AGENCY FROM ARTEFACT_VIEW c RIGHT JOIN CATEGORISATION t ON c.ART_ID = t.ART_ID WHERE t.{0} = @param", foreignKey));
            CommandCollection.Add(key, c);

            // GetIdentifiers command for DSD_ID foreign key.
            const string foreignKeyDSD = "DSD_ID";
            string keyDSD = String.Format("GetIdentifiers_{0}", foreignKeyDSD);
            // Under the key "GetIdentifiers_DSD_ID", this lists the identifiers of dataflows whose
            // DSD_ID equals @param, matching DF_ID to ART_ID.
            DbCommand cDSD = this.CreateCommandForCustomMethod(String.Format("SELECT ID,VERSION,AGENCY FROM ARTEFACT_VIEW c RIGHT JOIN DATAFLOW t ON c.ART_ID = t.DF_ID WHERE t.{0} = @param", foreignKeyDSD));
            CommandCollection.Add(keyDSD, cDSD);



            // Clears the link only when both ids match, and also resets PRODUCTION to 0. Example:
            // if dataflow 7 is linked to set 3, passing (3, 7) clears it, while (4, 7) updates
            // nothing.
            c = this.CreateCommandForCustomMethod("UPDATE DATAFLOW set MAP_SET_ID = null, PRODUCTION = 0 where MAP_SET_ID = @map_set_id and DF_ID = @df_id");
            this.CommandCollection.Add("MappingSet_SetNull", c);

            // Unlike the command above, this overwrites any existing link and leaves PRODUCTION
            // unchanged.
            c = this.CreateCommandForCustomMethod("UPDATE DATAFLOW set MAP_SET_ID = @map_set_id where DF_ID = @df_id");
            this.CommandCollection.Add("SetMAP_SET_ID", c);
        }

        /// <summary>
        /// Delegates to the base FillByPK, with DF_ID as the key value.
        /// </summary>
        public virtual int FillById(MaStoreDataSet.DATAFLOWDataTable dataTable, long DF_ID) {
            return FillByPK(dataTable, DF_ID);
        }

        /// <summary>
        /// A null MAP_SET_ID is bound as DBNull.Value, the ADO.NET form of a database null;
        /// otherwise the long value is bound.
        /// </summary>
        public virtual int FillByMapSetId(MaStoreDataSet.DATAFLOWDataTable dataTable, Nullable<long> MAP_SET_ID) {
            DbDataAdapter adapter = AdapterCollection["FillByMapSetId"];
            System.Collections.Generic.List<MaGuiParameter> parameters = new System.Collections.Generic.List<MaGuiParameter>();
            if (MAP_SET_ID == null) {
                parameters.Add(new MaGuiParameter("mapsetid", System.Data.DbType.Int64, System.DBNull.Value));
            }
            else {
                parameters.Add(new MaGuiParameter("mapsetid", System.Data.DbType.Int64, MAP_SET_ID.Value));
            }
            AddParametersToAdapter(parameters, adapter);
            if (this.ClearBeforeFill) {
                dataTable.Clear();
            }
            return adapter.Fill(dataTable);
        }


        /// <summary>
        /// Arguments come as (mapping set id, dataflow id), the reverse of SetMAP_SET_ID. The
        /// result is whatever CommandExecuteNonQuery returns for the UPDATE.
        /// </summary>
        public virtual int MappingSet_SetNull(long Original_MAP_SET_ID, long df_id) {
            // UpdateMappingSetNull
            System.Collections.Generic.List<MaGuiParameter> parameters = new System.Collections.Generic.List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("map_set_id", System.Data.DbType.Int64, Original_MAP_SET_ID));
            parameters.Add(new MaGuiParameter("df_id", System.Data.DbType.Int64, df_id));
            DbCommand cmd = this.CommandCollection["MappingSet_SetNull"];
            AddParametersToCommand(parameters, cmd);
            return MaGuiDataAdapter.CommandExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Takes (dataflow id, mapping set id) and links the dataflow to that mapping set, whatever
        /// it held before.
        /// </summary>
        public virtual int SetMAP_SET_ID(long df_id, long mapSetId) {
            System.Collections.Generic.List<MaGuiParameter> parameters = new System.Collections.Generic.List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("map_set_id", System.Data.DbType.Int64, mapSetId));
            parameters.Add(new MaGuiParameter("df_id", System.Data.DbType.Int64, df_id));
            DbCommand cmd = this.CommandCollection["SetMAP_SET_ID"];
            AddParametersToCommand(parameters, cmd);
            return MaGuiDataAdapter.CommandExecuteNonQuery(cmd);
        }

        protected override void CreateExtraDataAdapters() {
            base.CreateExtraDataAdapters();

            // Registered as "FillByMapSetId", the key that FillByMapSetId reads back.
            DbDataAdapter fillByAdapter = CreateDataAdapterForCustomFillMethod("SELECT  * FROM DATAFLOW WHERE MAP_SET_ID = @mapsetid");

            AdapterCollection.Add("FillByMapSetId", fillByAdapter);
        }
    }
}

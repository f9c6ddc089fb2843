/*
 * Reads and rewrites DESC_SOURCE entries for one column id. CreateExtraDataAdapters registers the
 * "FillBy_COL_ID" select and CreateExtraCommands the "UpdateBy_COL_ID" update. The two public
 * methods fetch these by their keys and bind parameters whose names match the SQL placeholders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Org.Ralralor.Ma.Core;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    class DESC_SOURCETableAdapter : MaGuiDataAdapter
    {
        public DESC_SOURCETableAdapter()
            : base(true, typeof(MaStoreDataSet.DESC_SOURCEDataTable))
        {
        }

        /// <summary>
        /// Binds colId as "colid" and returns the row count from DbDataAdapter.Fill; with
        /// ClearBeforeFill false, rows are added to those already loaded.
        /// </summary>
        public virtual int FillBy_COL_ID(MaStoreDataSet.DESC_SOURCEDataTable dataTable, long colId)
        {
            List<MaGuiParameter> parameters = new List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("colid", System.Data.DbType.Int64, colId));
            DbDataAdapter adapter = this.AdapterCollection["FillBy_COL_ID"];
            if (this.ClearBeforeFill)
            {
                dataTable.Clear();
            }
            AddParametersToAdapter(parameters, adapter);
            return adapter.Fill(dataTable);
        }

        /// <summary>
        /// TABLE goes to DESC_TABLE, FIELD to RELATED_FIELD and DESCRIPTION to DESC_FIELD. Every
        /// row with that COL_ID is rewritten, and if none exists, nothing is inserted.
        /// </summary>
        public virtual int UpdateBy_COL_ID(string TABLE, string FIELD, string DESCRIPTION, Int64 COL_ID)
        {

            List<MaGuiParameter> parameters = new List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("p_table", System.Data.DbType.String, TABLE));
            parameters.Add(new MaGuiParameter("p_field", System.Data.DbType.String, FIELD));
            parameters.Add(new MaGuiParameter("p_description", System.Data.DbType.String, DESCRIPTION));
            parameters.Add(new MaGuiParameter("p_colid", System.Data.DbType.Int64, COL_ID));

            DbCommand cmd = this.CommandCollection["UpdateBy_COL_ID"];
            AddParametersToCommand(parameters, cmd);
            return MaGuiDataAdapter.CommandExecuteNonQuery(cmd);
        }

        protected override void CreateExtraCommands()
        {
            base.CreateExtraCommands();
            // UpdateBy_COL_ID
            DbCommand c = CreateCommandForCustomMethod("UPDATE DESC_SOURCE SET DESC_TABLE = @p_table, RELATED_FIELD = @p_field, DESC_FIELD = @p_description WHERE COL_ID = @p_colid");
            CommandCollection.Add("UpdateBy_COL_ID", c);
        }

        protected override void CreateExtraDataAdapters()
        {
            base.CreateExtraDataAdapters();
            // FillBy_COL_ID
            DbDataAdapter adapter = CreateDataAdapterForCustomFillMethod(
                @"SELECT DESC_SOURCE_ID, DESC_TABLE, RELATED_FIELD, DESC_FIELD, COL_ID FROM DESC_SOURCE WHERE COL_ID = @colid");
            // The columns are listed explicitly, and DbDataAdapter.Fill matches result columns to
            // the typed table by name.
            AdapterCollection.Add("FillBy_COL_ID", adapter);
        }
    }
}

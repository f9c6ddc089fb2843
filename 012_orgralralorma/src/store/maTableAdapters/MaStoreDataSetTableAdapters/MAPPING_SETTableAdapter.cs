using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class MAPPING_SETTableAdapter : MaGuiDataAdapter
    {
        public MAPPING_SETTableAdapter()
            : base(true, typeof(MaStoreDataSet.MAPPING_SETDataTable))
        {
        }

        /// <summary>
        /// Fills the mapping sets with the given text ID.
        /// </summary>
        public virtual int FillById(MaStoreDataSet.MAPPING_SETDataTable dataTable, string id)
        {
            return this.FillBy("FillById", dataTable, new MaGuiParameter("id", DbType.String, id));
        }

        /// <summary>
        /// Fills the mapping sets that use the given dataset.
        /// </summary>
        public virtual int FillByDsId(MaStoreDataSet.MAPPING_SETDataTable dataTable, long dsId)
        {
            return this.FillBy("FillByDsId", dataTable, new MaGuiParameter("dsid", DbType.Int64, dsId));
        }

        /// <summary>
        /// Deletes one mapping set; its component mappings go with it (ON DELETE CASCADE).
        /// </summary>
        public virtual int DeleteByPK(long mapSetId)
        {
            DbCommand cmd = this.CommandCollection["DeleteByPK"];
            this.AddParametersToCommand(new List<MaGuiParameter> { new MaGuiParameter("mapsetid", DbType.Int64, mapSetId) }, cmd);
            return MaGuiDataAdapter.CommandExecuteNonQuery(cmd);
        }

        protected override void CreateExtraCommands()
        {
            base.CreateExtraCommands();
            this.CommandCollection.Add("DeleteByPK", this.CreateCommandForCustomMethod("DELETE FROM MAPPING_SET WHERE MAP_SET_ID = @mapsetid"));

            // A dataflow depends on a mapping set through DATAFLOW.MAP_SET_ID, not through a DF_ID column here.
            this.CommandCollection.Add("GetIdentifiers_DF_ID", this.CreateCommandForCustomMethod("SELECT m.ID FROM MAPPING_SET m INNER JOIN DATAFLOW d ON d.MAP_SET_ID = m.MAP_SET_ID WHERE d.DF_ID = @param"));
        }

        protected override void CreateExtraDataAdapters()
        {
            base.CreateExtraDataAdapters();
            this.AdapterCollection.Add("FillById", this.CreateDataAdapterForCustomFillMethod("SELECT * FROM MAPPING_SET WHERE ID = @id"));
            this.AdapterCollection.Add("FillByDsId", this.CreateDataAdapterForCustomFillMethod("SELECT * FROM MAPPING_SET WHERE DS_ID = @dsid"));
        }

        private int FillBy(string name, DataTable dataTable, MaGuiParameter parameter)
        {
            DbDataAdapter adapter = this.AdapterCollection[name];
            this.AddParametersToAdapter(new List<MaGuiParameter> { parameter }, adapter);
            if (this.ClearBeforeFill)
            {
                dataTable.Clear();
            }

            return adapter.Fill(dataTable);
        }
    }
}

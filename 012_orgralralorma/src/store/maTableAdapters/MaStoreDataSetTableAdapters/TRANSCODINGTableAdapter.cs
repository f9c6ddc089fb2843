/*
 * Loads the TRANSCODING rows of a single mapping through a named extra data adapter.
 * CreateExtraDataAdapters registers the FillByMapId SELECT under that key. Fill looks the adapter
 * up by the same key, binds the map id, may clear the table, and then fills it. Fill therefore
 * depends on that registration having run first.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class TRANSCODINGTableAdapter : MaGuiDataAdapter
    {
        public TRANSCODINGTableAdapter()
            : base(true, typeof(MaStoreDataSet.TRANSCODINGDataTable))
        {
        }

        /// <summary>
        /// Fills the transcodings of one component mapping; a null id matches none.
        /// </summary>
        public virtual int Fill(MaStoreDataSet.TRANSCODINGDataTable dataTable, long? mapId)
        {
            DbDataAdapter adapter = this.AdapterCollection["FillByMapId"];
            var parameters = new List<MaGuiParameter> { new MaGuiParameter("mapid", DbType.Int64, mapId.HasValue ? (object)mapId.Value : System.DBNull.Value) };
            this.AddParametersToAdapter(parameters, adapter);
            // When ClearBeforeFill is off, the loaded rows are added to what the table already
            // holds. The return value is the count DbDataAdapter.Fill reports for rows added or
            // refreshed.
            if (this.ClearBeforeFill)
            {
                dataTable.Clear();
            }

            return adapter.Fill(dataTable);
        }

        protected override void CreateExtraDataAdapters()
        {
            base.CreateExtraDataAdapters();
            this.AdapterCollection.Add("FillByMapId", this.CreateDataAdapterForCustomFillMethod("SELECT * FROM TRANSCODING WHERE MAP_ID = @mapid"));
        }
    }
}

/*
 * Reads one component row by its primary key into a new COMPONENTDataTable through the FillByPK
 * method of the base adapter.
 */
using org.ralralor.ma.helpers;
using org.ralralor.sri.mappingstore.util.DataAdapter;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {
    /// <summary>
    /// Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class COMPONENTTableAdapter : MaGuiDataAdapter {
        public COMPONENTTableAdapter() : base(true, typeof(MaStoreDataSet.COMPONENTDataTable)) {
        }

        /// <summary>
        /// A new table is created on each call, so earlier results are never mixed in.
        /// </summary>
        public virtual MaStoreDataSet.COMPONENTDataTable GetDataByPK(long comp_id) {
            MaStoreDataSet.COMPONENTDataTable dataTable = new MaStoreDataSet.COMPONENTDataTable();
            this.FillByPK(dataTable, comp_id);
            return dataTable;
        }
    }
}

using org.ralralor.sri.mappingstore.util.DataAdapter;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    internal class ATT_GROUPTableAdapter : MaGuiDataAdapter {

        public ATT_GROUPTableAdapter() : base(true, typeof(MaStoreDataSet.ATT_GROUPDataTable)) {
        }
    }
}

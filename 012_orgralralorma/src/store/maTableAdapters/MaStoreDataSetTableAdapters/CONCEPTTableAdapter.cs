using org.ralralor.sri.mappingstore.util.DataAdapter;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {
    /// <summary>
    /// Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class CONCEPTTableAdapter : MaGuiDataAdapter {
        /// <summary>
        /// Adds no queries of its own; only the inherited members serve this table.
        /// </summary>
        public CONCEPTTableAdapter() : base(true, typeof(MaStoreDataSet.CONCEPTDataTable)) {
        }

    }
}

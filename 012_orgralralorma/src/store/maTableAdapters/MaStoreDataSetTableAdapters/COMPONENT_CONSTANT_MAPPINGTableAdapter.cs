using org.ralralor.sri.mappingstore.util.DataAdapter;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class COMPONENT_CONSTANT_MAPPINGTableAdapter : MaGuiDataAdapter {

        /// <summary>
        /// Adds no queries of its own; only the inherited members serve this table.
        /// </summary>
        public COMPONENT_CONSTANT_MAPPINGTableAdapter() : base(true, typeof(MaStoreDataSet.COMPONENT_CONSTANT_MAPPINGDataTable)) {
        }
    }
}

using System;
using org.ralralor.sri.mappingstore.util.DataAdapter;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {

    /// <summary>
    /// Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.Obsolete("This adapter does not work anymore")]
    public class ARTEFACTTableAdapter : MaGuiDataAdapter {

        public ARTEFACTTableAdapter() : base(true, typeof(MaStoreDataSet.ARTEFACTDataTable)) {
        }
    }
}

/*
 * Declares adapters for nine store tables that add nothing to MaGuiDataAdapter beyond binding it
 * to a typed data table; each passes true and its own DataTable type to the base constructor and
 * defines no extra commands, fill methods or dependencies.
 */
namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    // The adapters that only the TableAdapterManager names: the MaGuiDataAdapter members are all it uses.

    public class LOCALISED_STRINGTableAdapter : MaGuiDataAdapter
    {
        /// <summary>
        /// The typed table passed to the base is the only thing that ties an adapter to its table,
        /// so a copy made for a new table must change both the class name and that type.
        /// </summary>
        public LOCALISED_STRINGTableAdapter() : base(true, typeof(MaStoreDataSet.LOCALISED_STRINGDataTable)) { }
    }

    public class LOCAL_CODETableAdapter : MaGuiDataAdapter
    {
        public LOCAL_CODETableAdapter() : base(true, typeof(MaStoreDataSet.LOCAL_CODEDataTable)) { }
    }

    public class LOCAL_COLUMNTableAdapter : MaGuiDataAdapter
    {
        public LOCAL_COLUMNTableAdapter() : base(true, typeof(MaStoreDataSet.LOCAL_COLUMNDataTable)) { }
    }

    public class LOCAL_TABLETableAdapter : MaGuiDataAdapter
    {
        public LOCAL_TABLETableAdapter() : base(true, typeof(MaStoreDataSet.LOCAL_TABLEDataTable)) { }
    }

    public class MAP_SET_DATAFLOWTableAdapter : MaGuiDataAdapter
    {
        public MAP_SET_DATAFLOWTableAdapter() : base(true, typeof(MaStoreDataSet.MAP_SET_DATAFLOWDataTable)) { }
    }

    public class TRANSCODING_CODELISTTableAdapter : MaGuiDataAdapter
    {
        public TRANSCODING_CODELISTTableAdapter() : base(true, typeof(MaStoreDataSet.TRANSCODING_CODELISTDataTable)) { }
    }

    public class TRANSCODING_RULETableAdapter : MaGuiDataAdapter
    {
        public TRANSCODING_RULETableAdapter() : base(true, typeof(MaStoreDataSet.TRANSCODING_RULEDataTable)) { }
    }

    public class TRANSCODING_RULE_DSD_CODETableAdapter : MaGuiDataAdapter
    {
        public TRANSCODING_RULE_DSD_CODETableAdapter() : base(true, typeof(MaStoreDataSet.TRANSCODING_RULE_DSD_CODEDataTable)) { }
    }

    public class TRANSCODING_RULE_LOCAL_CODETableAdapter : MaGuiDataAdapter
    {
        public TRANSCODING_RULE_LOCAL_CODETableAdapter() : base(true, typeof(MaStoreDataSet.TRANSCODING_RULE_LOCAL_CODEDataTable)) { }
    }
}

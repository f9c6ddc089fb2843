namespace org.ralralor.ma.MaStoreDataSetTableAdapters
{
    // Code under org.ralralor.ma that writes "MaStoreDataSetTableAdapters.X" finds this namespace before any
    // using alias (CategoriesUC, MappingSetTreeUC): it names the store adapters here.

    public class CategorySetTableAdapter : store.maTableAdapters.MaStoreDataSetTableAdapters.CategorySetTableAdapter
    {
    }

    public class DataflowSetTableAdapter : store.maTableAdapters.MaStoreDataSetTableAdapters.DataflowSetTableAdapter
    {
    }

    public class MAPPING_SETTableAdapter : store.maTableAdapters.MaStoreDataSetTableAdapters.MAPPING_SETTableAdapter
    {
    }

    public class DATAFLOWTableAdapter : store.maTableAdapters.MaStoreDataSetTableAdapters.DATAFLOWTableAdapter
    {
    }
}

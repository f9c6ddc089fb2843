/*
 * Marks categories as a blocking dependency of a category scheme, joined through the CAT_SCH_ID
 * foreign key. The relation is handled by a new CATEGORYTableAdapter.
 */
using org.ralralor.sri.mappingstore.util.DataAdapter;
using org.ralralor.ma.store.maMapping;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {
    /// <summary>
    /// Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class CATEGORY_SCHEMETableAdapter : MaGuiDataAdapter {
        public CATEGORY_SCHEMETableAdapter() : base(true, typeof(MaStoreDataSet.CATEGORY_SCHEMEDataTable)) {
        }
        protected override void AddDependencies() {
            Dependency dependency;
            dependency = new Dependency();
            dependency.foreignKey = "CAT_SCH_ID";
            dependency.maGuiAdapter = new CATEGORYTableAdapter();
            this.BlockingDependenciesCollection.Add("Categories", dependency);
        }
    }
}

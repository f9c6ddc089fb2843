/*
 * Lists every category with its item identifier, its scheme and its parent category, sorted by
 * CAT_ID. Fill and GetData share the "Fill" adapter; only Fill honours ClearBeforeFill.
 */
using org.ralralor.sri.mappingstore.util.DataAdapter;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {

    /// <summary>
    /// Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class CategorySetTableAdapter : MaGuiDataAdapter {
        public CategorySetTableAdapter() : base(false, typeof(MaStoreDataSet.CategorySetDataTable)) {
        }
        public virtual int Fill(MaStoreDataSet.CategorySetDataTable dataTable) {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["Fill"];
            if (this.ClearBeforeFill)
                dataTable.Clear();
            int returnValue = adapter.Fill(dataTable);
            return returnValue;
        }
        public virtual MaStoreDataSet.CategorySetDataTable GetData() {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["Fill"];
            MaStoreDataSet.CategorySetDataTable dataTable = new MaStoreDataSet.CategorySetDataTable();
            adapter.Fill(dataTable);
            return dataTable;
        }
        protected override void CreateExtraDataAdapters() {
            base.CreateExtraDataAdapters();
            System.Data.Common.DbDataAdapter adapter = null;
            // ID comes from the ITEM row that has the same id as the category, so a category with
            // no ITEM row is left out. PARENT_CAT_ID links each category to its parent.
            adapter = this.CreateDataAdapterForCustomFillMethod(@"SELECT CATEGORY.CAT_ID, ITEM.ID, CATEGORY.CAT_SCH_ID, CATEGORY.PARENT_CAT_ID FROM  CATEGORY 
                    INNER JOIN ITEM ON CATEGORY.CAT_ID = ITEM.ITEM_ID
ORDER BY CATEGORY.CAT_ID ASC");
            this.AdapterCollection.Add("Fill", adapter);
        }
    }
}

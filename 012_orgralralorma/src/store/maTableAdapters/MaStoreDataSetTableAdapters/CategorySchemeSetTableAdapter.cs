/*
 * Lists category schemes with their identifying and validity data. The single SELECT, registered
 * as "Fill", joins CATEGORY_SCHEME to ARTEFACT_VIEW on the scheme's artefact id and sorts by
 * CAT_SCH_ID. Fill loads into the caller's table and honours ClearBeforeFill, while GetData always
 * fills a new table.
 */
using org.ralralor.sri.mappingstore.util.DataAdapter;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {

    /// <summary>
    /// Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class CategorySchemeSetTableAdapter : MaGuiDataAdapter {
        public CategorySchemeSetTableAdapter() : base(false, typeof(MaStoreDataSet.CategorySchemeSetDataTable)) {
        }
        public virtual int Fill(MaStoreDataSet.CategorySchemeSetDataTable dataTable) {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["Fill"];
            if (this.ClearBeforeFill)
                dataTable.Clear();
            int returnValue = adapter.Fill(dataTable);
            return returnValue;
        }
        public virtual MaStoreDataSet.CategorySchemeSetDataTable GetData() {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["Fill"];
            MaStoreDataSet.CategorySchemeSetDataTable dataTable = new MaStoreDataSet.CategorySchemeSetDataTable();
            adapter.Fill(dataTable);
            return dataTable;
        }
        protected override void CreateExtraDataAdapters() {
            base.CreateExtraDataAdapters();
            System.Data.Common.DbDataAdapter adapter = null;
            // The inner join drops any scheme that has no ARTEFACT_VIEW row with the same ART_ID.
            adapter = this.CreateDataAdapterForCustomFillMethod(@"SELECT CATEGORY_SCHEME.CAT_SCH_ID, ARTEFACT_VIEW.ID, ARTEFACT_VIEW.VERSION, ARTEFACT_VIEW.AGENCY, ARTEFACT_VIEW.VALID_FROM, ARTEFACT_VIEW.VALID_TO, ARTEFACT_VIEW.IS_FINAL 
                  FROM CATEGORY_SCHEME INNER JOIN ARTEFACT_VIEW ON CATEGORY_SCHEME.CAT_SCH_ID = ARTEFACT_VIEW.ART_ID
ORDER BY CATEGORY_SCHEME.CAT_SCH_ID ASC");
            this.AdapterCollection.Add("Fill", adapter);
        }
    }
}

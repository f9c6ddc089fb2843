/*
 * Lists codelists with their artefact data and the DSD of each component that uses them. The
 * single "Fill" SELECT serves both Fill, which honours ClearBeforeFill, and GetData, which returns
 * a new table.
 */
using org.ralralor.sri.mappingstore.util.DataAdapter;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {

    /// <summary>
    /// Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class CodelistSetTableAdapter : MaGuiDataAdapter {
        public CodelistSetTableAdapter() : base(false, typeof(MaStoreDataSet.CodelistSetDataTable)) {
        }
        public virtual int Fill(MaStoreDataSet.CodelistSetDataTable dataTable) {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["Fill"];
            if (this.ClearBeforeFill)
                dataTable.Clear();
            int returnValue = adapter.Fill(dataTable);
            return returnValue;
        }
        public virtual MaStoreDataSet.CodelistSetDataTable GetData() {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["Fill"];
            MaStoreDataSet.CodelistSetDataTable dataTable = new MaStoreDataSet.CodelistSetDataTable();
            adapter.Fill(dataTable);
            return dataTable;
        }
        protected override void CreateExtraDataAdapters() {
            base.CreateExtraDataAdapters();
            System.Data.Common.DbDataAdapter adapter = null;
            // Both joins are inner joins, so a codelist that no component uses does not appear.
            // One that several components use appears once per component, each time with that
            // component's DSD_ID. There is no DISTINCT, so two components of one DSD on the same
            // codelist give two equal rows.
            adapter = this.CreateDataAdapterForCustomFillMethod(@"SELECT  CODELIST.CL_ID, ARTEFACT_VIEW.ID, ARTEFACT_VIEW.VERSION, ARTEFACT_VIEW.AGENCY, ARTEFACT_VIEW.VALID_FROM, ARTEFACT_VIEW.VALID_TO, COMPONENT.DSD_ID, ARTEFACT_VIEW.IS_FINAL
                    FROM  CODELIST INNER JOIN
                    ARTEFACT_VIEW ON CODELIST.CL_ID = ARTEFACT_VIEW.ART_ID INNER JOIN
                    COMPONENT ON CODELIST.CL_ID = COMPONENT.CL_ID");
            this.AdapterCollection.Add("Fill", adapter);
        }
    }
}

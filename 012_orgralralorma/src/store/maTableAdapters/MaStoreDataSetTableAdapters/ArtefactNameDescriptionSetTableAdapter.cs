/*
 * Reads every localised string that belongs to an artefact into an
 * ArtefactNameDescriptionSetDataTable. CreateExtraDataAdapters registers a single SELECT under the
 * key "Fill", and Fill and GetData both run that adapter. Fill reuses the caller's table, while
 * GetData always returns a new one.
 */
using org.ralralor.sri.mappingstore.util.DataAdapter;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {
    public class ArtefactNameDescriptionSetTableAdapter : MaGuiDataAdapter {
        public ArtefactNameDescriptionSetTableAdapter() : base(false, typeof(MaStoreDataSet.ArtefactNameDescriptionSetDataTable)) {
        }
        public virtual int Fill(MaStoreDataSet.ArtefactNameDescriptionSetDataTable dataTable) {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["Fill"];
            // When ClearBeforeFill is set, existing rows are dropped first. Otherwise the new rows
            // are added to what the table already holds.
            if (this.ClearBeforeFill)
                dataTable.Clear();
            int returnValue = adapter.Fill(dataTable);
            return returnValue;
        }
        public virtual MaStoreDataSet.ArtefactNameDescriptionSetDataTable GetData() {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["Fill"];
            MaStoreDataSet.ArtefactNameDescriptionSetDataTable dataTable = new MaStoreDataSet.ArtefactNameDescriptionSetDataTable();
            adapter.Fill(dataTable);
            return dataTable;
        }
        protected override void CreateExtraDataAdapters() {
            base.CreateExtraDataAdapters();
            System.Data.Common.DbDataAdapter adapter = null;
            // The inner join keeps only LOCALISED_STRING rows whose ART_ID matches an artefact, so
            // strings tied to items rather than artefacts are left out.
            adapter = this.CreateDataAdapterForCustomFillMethod(@"SELECT        LOCALISED_STRING.LS_ID, LOCALISED_STRING.TYPE, LOCALISED_STRING.ART_ID, LOCALISED_STRING.LANGUAGE, LOCALISED_STRING.TEXT
		FROM            ARTEFACT INNER JOIN
		                         LOCALISED_STRING ON ARTEFACT.ART_ID = LOCALISED_STRING.ART_ID");
            this.AdapterCollection.Add("Fill", adapter);
        }
    }
}

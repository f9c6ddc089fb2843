/*
 * Lists concept schemes joined to their artefact data through a single "Fill" adapter, which
 * CreateExtraDataAdapters registers and Fill looks up.
 */
using System.Data.Common;

using Org.Ralralor.Ma.Core;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class ConceptSchemeSetTableAdapter : MaGuiDataAdapter
    {
        public ConceptSchemeSetTableAdapter()
            : base(false, typeof(MaStoreDataSet.ConceptSchemeSetDataTable))
        {
        }

        /// <summary>
        /// Returns the row count that Fill reports; without ClearBeforeFill, new rows are appended
        /// to the existing ones.
        /// </summary>
        public virtual int Fill(MaStoreDataSet.ConceptSchemeSetDataTable dataTable)
        {
            DbDataAdapter adapter = AdapterCollection["Fill"];
            if (ClearBeforeFill)
            {
                dataTable.Clear();
            }

            return adapter.Fill(dataTable);
        }

        protected override void CreateExtraDataAdapters()
        {
            base.CreateExtraDataAdapters();
            // Fill
            DbDataAdapter adapter = CreateDataAdapterForCustomFillMethod(
                @" SELECT CONCEPT_SCHEME.CON_SCH_ID, ARTEFACT.ID, ARTEFACT.VERSION, ARTEFACT.AGENCY, ARTEFACT.VALID_FROM, ARTEFACT.VALID_TO, ARTEFACT.IS_FINAL FROM  ARTEFACT_VIEW ARTEFACT INNER JOIN CONCEPT_SCHEME ON ARTEFACT.ART_ID = CONCEPT_SCHEME.CON_SCH_ID ");
            // Because of the inner join, only schemes whose CON_SCH_ID has an ARTEFACT_VIEW row
            // are returned.
            AdapterCollection.Add("Fill", adapter);
        }
    }
}

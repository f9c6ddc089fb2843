/*
 * Lists HCL rows with their artefact id, version, agency, validity dates and final flag, through
 * one unfiltered "Fill" query.
 */
using System.Data.Common;

using Org.Ralralor.Ma.Core;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class HCLSetTableAdapter : MaGuiDataAdapter
    {
        public HCLSetTableAdapter()
            : base(false, typeof(MaStoreDataSet.HCLSetDataTable))
        {
        }

        /// <summary>
        /// Returns the DbDataAdapter.Fill row count; rows are appended unless ClearBeforeFill is
        /// true.
        /// </summary>
        public virtual int Fill(MaStoreDataSet.HCLSetDataTable dataTable)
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
                @" SELECT HCL.HCL_ID, ARTEFACT.ID, ARTEFACT.VERSION, ARTEFACT.AGENCY, ARTEFACT.VALID_FROM, ARTEFACT.VALID_TO, ARTEFACT.IS_FINAL FROM  ARTEFACT_VIEW ARTEFACT INNER JOIN HCL ON ARTEFACT.ART_ID = HCL.HCL_ID ");
            // The inner join on HCL_ID = ART_ID drops HCL rows that lack an ARTEFACT_VIEW entry.
            AdapterCollection.Add("Fill", adapter);
        }
    }
}

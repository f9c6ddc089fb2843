/*
 * Lists every dataflow with its artefact id, version, agency, validity dates and final flag. It
 * uses a parameterless query kept under "Fill" and run by the Fill method.
 */
using System.Data.Common;

using Org.Ralralor.Ma.Core;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{

    public class DataFlowArtefactSetTableAdapter : MaGuiDataAdapter
    {
        public DataFlowArtefactSetTableAdapter()
            : base(false, typeof(maTableAdapters.MaStoreDataSetTableAdapters.MaStoreDataSet.DataFlowArtefactSetDataTable))
        {
        }

        /// <summary>
        /// No parameters are bound because the query has no filter; rows are added to existing
        /// content unless ClearBeforeFill is set.
        /// </summary>
        public virtual int Fill(MaStoreDataSet.DataFlowArtefactSetDataTable dataTable)
        {
            DbDataAdapter adapter = this.AdapterCollection["Fill"];
            if (this.ClearBeforeFill)
            {
                dataTable.Clear();
            }

            return adapter.Fill(dataTable);
        }

        protected override void CreateExtraDataAdapters()
        {
            base.CreateExtraDataAdapters();

            // Fill
            const string query = @" SELECT DATAFLOW.DF_ID, ARTEFACT.ID, ARTEFACT.VERSION, ARTEFACT.AGENCY, ARTEFACT.VALID_FROM, ARTEFACT.VALID_TO, ARTEFACT.IS_FINAL FROM  ARTEFACT_VIEW ARTEFACT INNER JOIN DATAFLOW ON ARTEFACT.ART_ID = DATAFLOW.DF_ID ";
            // The inner join on DF_ID excludes any dataflow that lacks an ARTEFACT_VIEW row.
            DbDataAdapter adapter = CreateDataAdapterForCustomFillMethod(query);
            AdapterCollection.Add("Fill", adapter);
        }
    }
}

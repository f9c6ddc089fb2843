/*
 * Lists code lists with their artefact id, version, agency, validity dates and final flag. It uses
 * one parameterless query registered as "Fill" and run by the Fill method.
 */
using System.Data.Common;

using Org.Ralralor.Ma.Core;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class CodeListArtefactSetTableAdapter : MaGuiDataAdapter
    {
        public CodeListArtefactSetTableAdapter()
            : base(false, typeof(maTableAdapters.MaStoreDataSetTableAdapters.MaStoreDataSet.CodeListArtefactSetDataTable))
        {
        }
        /// <summary>
        /// Takes no filter, so every code list with a matching ARTEFACT_VIEW row is returned; rows
        /// accumulate in the table unless ClearBeforeFill is set.
        /// </summary>
        public virtual int Fill(MaStoreDataSet.CodeListArtefactSetDataTable dataTable)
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
            DbDataAdapter adapter = CreateDataAdapterForCustomFillMethod(
                @"SELECT  CODELIST.CL_ID, ARTEFACT.ID, ARTEFACT.VERSION, ARTEFACT.AGENCY, ARTEFACT.VALID_FROM, ARTEFACT.VALID_TO , ARTEFACT.IS_FINAL
                    FROM  CODELIST INNER JOIN
                    ARTEFACT_VIEW ARTEFACT ON CODELIST.CL_ID = ARTEFACT.ART_ID ");
            // The inner join requires CL_ID to equal ART_ID, so any CODELIST row without an
            // ARTEFACT_VIEW entry is left out.
            AdapterCollection.Add("Fill", adapter);
        }
    }
}

/*
 * Reads HEADER rows for one dataflow and registers a "GetIdentifiers_DF_ID" command that resolves
 * a dataflow's artefact identity through its headers. The fill adapter and the command are stored
 * under string keys, and FillByDataflow reads its adapter back by key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Org.Ralralor.Ma.Core;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    class HEADERTableAdapter : MaGuiDataAdapter
    {
        public HEADERTableAdapter()
            : base(true, "HEADER", "HEADER_ID")
        {
        }

        /// <summary>
        /// Binds dfid, then loads HEADER_ID, TEST, DATASET_AGENCY and DF_ID for that dataflow's
        /// headers; the count comes from DbDataAdapter.Fill.
        /// </summary>
        public virtual int FillByDataflow(DataTable dataTable, Int64 dfid)
        {
            DbDataAdapter adapter = AdapterCollection["FillByDataflow"];

            List<MaGuiParameter> parameters = new List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("dfid", System.Data.DbType.Int64, dfid));
            AddParametersToAdapter(parameters, adapter);

            if (ClearBeforeFill)
            {
                dataTable.Clear();
            }

            return adapter.Fill(dataTable);
        }

        protected override void CreateExtraDataAdapters()
        {
            base.CreateExtraDataAdapters();

            DbDataAdapter FillByDataflow = CreateDataAdapterForCustomFillMethod("select HEADER_ID, TEST, DATASET_AGENCY, DF_ID from HEADER where DF_ID = @dfid");

            AdapterCollection.Add("FillByDataflow", FillByDataflow);
        }

        protected override void CreateExtraCommands()
        {
            base.CreateExtraCommands();

            string foreignKey = "DF_ID";
            string key = String.Format("GetIdentifiers_{0}", foreignKey);
            // The inner join returns one row per matching header. A dataflow with three headers
            // yields its ID, VERSION and AGENCY three times, and a dataflow with no headers yields
            // none.
            DbCommand c = CreateCommandForCustomMethod(String.Format("SELECT a.ID, a.VERSION, a.AGENCY FROM HEADER t INNER JOIN ARTEFACT_VIEW a ON t.DF_ID = a.ART_ID WHERE t.{0} = @param", foreignKey));
            CommandCollection.Add(key, c);
        }
    }
}

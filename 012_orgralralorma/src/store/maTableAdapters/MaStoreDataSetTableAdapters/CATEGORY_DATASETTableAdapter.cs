/*
 * Loads CATEGORY_DATASET rows for one dataset id. CreateExtraDataAdapters registers a fill adapter
 * under the key "FillBy_DS_ID", and FillBy_DS_ID reads it back by that same key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Org.Ralralor.Ma.Core;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class CATEGORY_DATASETTableAdapter : MaGuiDataAdapter
    {
        public CATEGORY_DATASETTableAdapter()
            : base(true, "CATEGORY_DATASET")
        { }

        /// <summary>
        /// Returns the count that DbDataAdapter.Fill reports; when ClearBeforeFill is false,
        /// fetched rows are added to whatever the table already holds.
        /// </summary>
        public virtual int FillBy_DS_ID(DataTable dataTable, Int64 dsId)
        {
            List<MaGuiParameter> parameters = new List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("dsid", System.Data.DbType.Int64, dsId));
            DbDataAdapter adapter = AdapterCollection["FillBy_DS_ID"];
            if (this.ClearBeforeFill)
            {
                dataTable.Clear();
            }
            AddParametersToAdapter(parameters, adapter);
            return adapter.Fill(dataTable);
        }

        protected override void CreateExtraDataAdapters()
        {
            base.CreateExtraDataAdapters();

            // FillBy_DS_ID
            DbDataAdapter adapter = CreateDataAdapterForCustomFillMethod("SELECT * FROM CATEGORY_DATASET WHERE DS_ID = @dsid");
            // This key must match the lookup in FillBy_DS_ID, and the @dsid placeholder must match
            // the parameter name bound there.
            AdapterCollection.Add("FillBy_DS_ID", adapter);
        }
    }
}

/*
 * Provides five views of dataflows in the current UI language. Each is backed by a query that
 * CreateExtraDataAdapters registers under a key, which one public fill method reads back. Every
 * method binds @language from LanguageHelper.CurrentLanguage at call time, so a language change
 * shows on the next fill. The queries share one set of columns: dataflow and DSD ids, artefact
 * identity, localised name, category id, mapping set and production flag. They differ in which
 * dataflows they include and in how CAT_ID is filled.
 */
using System.Data.Common;

using Org.Ralralor.Ma.Core;
using org.ralralor.ma.helpers;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {
    public class DataflowSetTableAdapter : MaGuiDataAdapter {

        public DataflowSetTableAdapter() : base(false, typeof(maTableAdapters.MaStoreDataSetTableAdapters.MaStoreDataSet.DataflowSetDataTable)) { }
        /// <summary>
        /// Returns one row per dataflow and categorisation pair. Uncategorised dataflows are
        /// missing here, and a dataflow in two categories appears twice, once with each CAT_ID.
        /// </summary>
        public virtual int Fill(MaStoreDataSet.DataflowSetDataTable dataTable) {
            DbDataAdapter adapter = AdapterCollection["Fill"];

            System.Collections.Generic.List<MaGuiParameter> parameters = new System.Collections.Generic.List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("language", System.Data.DbType.String, LanguageHelper.CurrentLanguage));
            AddParametersToAdapter(parameters, adapter);

            if (this.ClearBeforeFill) {
                dataTable.Clear();
            }

            return adapter.Fill(dataTable);
        }

        /// <summary>
        /// Includes every dataflow once, categorised or not, with CAT_ID fixed at -1.
        /// </summary>
        public virtual int FillAll(MaStoreDataSet.DataflowSetDataTable dataTable) {
            DbDataAdapter adapter = AdapterCollection["FillAll"];

            System.Collections.Generic.List<MaGuiParameter> parameters = new System.Collections.Generic.List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("language", System.Data.DbType.String, LanguageHelper.CurrentLanguage));
            AddParametersToAdapter(parameters, adapter);

            if (this.ClearBeforeFill) {
                dataTable.Clear();
            }

            return adapter.Fill(dataTable);
        }

        /// <summary>
        /// Returns only dataflows with the given DSD_ID that also have a mapping set, because that
        /// query inner-joins MAPPING_SET.
        /// </summary>
        public virtual int FillByCompatibleSourceDataflows(MaStoreDataSet.DataflowSetDataTable dataTable, long DSD_ID) {
            DbDataAdapter adapter = AdapterCollection["FillByCompatibleSourceDataflows"];

            System.Collections.Generic.List<MaGuiParameter> parameters = new System.Collections.Generic.List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("dsdid", System.Data.DbType.Int64, DSD_ID));
            parameters.Add(new MaGuiParameter("language", System.Data.DbType.String, LanguageHelper.CurrentLanguage));
            AddParametersToAdapter(parameters, adapter);

            if (this.ClearBeforeFill) {
                dataTable.Clear();
            }

            return adapter.Fill(dataTable);
        }

        /// <summary>
        /// Reads the adapter stored as "FillByCatAndDfId", a key that differs from this method's
        /// name. It returns rows only if dataflow dfid is categorised under catid.
        /// </summary>
        public virtual int FillSpecificDataFlowInCategory(MaStoreDataSet.DataflowSetDataTable dataTable, long dfid, long catid)
        {
            DbDataAdapter adapter = AdapterCollection["FillByCatAndDfId"];

            System.Collections.Generic.List<MaGuiParameter> parameters = new System.Collections.Generic.List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("language", System.Data.DbType.String, LanguageHelper.CurrentLanguage));
            parameters.Add(new MaGuiParameter("dfid", System.Data.DbType.Int64, dfid));
            parameters.Add(new MaGuiParameter("catid", System.Data.DbType.Int64, catid));
            AddParametersToAdapter(parameters, adapter);

            if (this.ClearBeforeFill)
            {
                dataTable.Clear();
            }

            return adapter.Fill(dataTable);
        }

        /// <summary>
        /// Returns the dataflows absent from CATEGORISATION, each with CAT_ID set to the constant
        /// -1.
        /// </summary>
        public virtual int FillUncategorised(MaStoreDataSet.DataflowSetDataTable dataTable) {
            DbDataAdapter adapter = AdapterCollection["FillUncategorised"];

            System.Collections.Generic.List<MaGuiParameter> parameters = new System.Collections.Generic.List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("language", System.Data.DbType.String, LanguageHelper.CurrentLanguage));
            AddParametersToAdapter(parameters, adapter);

            if (this.ClearBeforeFill) {
                dataTable.Clear();
            }

            return adapter.Fill(dataTable);
        }
        
        protected override void CreateExtraDataAdapters() {
            base.CreateExtraDataAdapters();
            // Fill
            DbDataAdapter fillAdapter = CreateDataAdapterForCustomFillMethod(
 @"SELECT        DATAFLOW.DF_ID, DATAFLOW.DSD_ID, ARTEFACT_VIEW.ID, ARTEFACT_VIEW.VERSION, ARTEFACT_VIEW.IS_FINAL, CATEGORISATION.CAT_ID, ARTEFACT_VIEW.AGENCY, DATAFLOW.MAP_SET_ID, 
		    LOCALISED_STRING.TEXT, LOCALISED_STRING.LANGUAGE, MAPPING_SET.ID AS MAPSETIDENT, DATAFLOW.PRODUCTION
            FROM   DATAFLOW INNER JOIN
                    CATEGORISATION ON DATAFLOW.DF_ID = CATEGORISATION.ART_ID INNER JOIN
                    ARTEFACT_VIEW ON DATAFLOW.DF_ID = ARTEFACT_VIEW.ART_ID LEFT OUTER JOIN
                    LOCALISED_STRING ON ARTEFACT_VIEW.ART_ID = LOCALISED_STRING.ART_ID AND (LOCALISED_STRING.TYPE = 'Name' and LOCALISED_STRING.LANGUAGE = @language)
                    LEFT OUTER JOIN MAPPING_SET ON DATAFLOW.MAP_SET_ID = MAPPING_SET.MAP_SET_ID
ORDER BY DATAFLOW.DF_ID ASC
           ");
            // The language and TYPE = 'Name' tests sit in the LEFT JOIN's ON clause, so a dataflow
            // with no name in the current language is kept with null TEXT and LANGUAGE. Likewise,
            // MAPSETIDENT is null when MAP_SET_ID is null. Results are ordered by DF_ID.
            AdapterCollection.Add("Fill", fillAdapter);

            // FillUncategorised
            DbDataAdapter fillUncategorisedAdapter = CreateDataAdapterForCustomFillMethod(
 @"SELECT     DATAFLOW.DF_ID, DATAFLOW.DSD_ID, ARTEFACT_VIEW.ID, ARTEFACT_VIEW.VERSION, ARTEFACT_VIEW.IS_FINAL, -1 as CAT_ID, ARTEFACT_VIEW.AGENCY, DATAFLOW.PRODUCTION,
                      DATAFLOW.MAP_SET_ID,  LOCALISED_STRING.TEXT, LOCALISED_STRING.LANGUAGE, 
                      MAPPING_SET.ID AS MAPSETIDENT
                 FROM     DATAFLOW INNER JOIN
                      ARTEFACT_VIEW ON DATAFLOW.DF_ID = ARTEFACT_VIEW.ART_ID LEFT OUTER JOIN
                      LOCALISED_STRING ON ARTEFACT_VIEW.ART_ID = LOCALISED_STRING.ART_ID AND (LOCALISED_STRING.TYPE = 'Name' and LOCALISED_STRING.LANGUAGE = @language)
                      LEFT OUTER JOIN  MAPPING_SET ON DATAFLOW.MAP_SET_ID = MAPPING_SET.MAP_SET_ID
                WHERE (DATAFLOW.DF_ID not in (SELECT CATEGORISATION.ART_ID from CATEGORISATION ))");
            // The NOT IN subquery over CATEGORISATION.ART_ID drops every dataflow with at least
            // one categorisation. The -1 literal fills CAT_ID, which the other queries take from
            // CATEGORISATION.
            AdapterCollection.Add("FillUncategorised", fillUncategorisedAdapter);

            // FillAll
            DbDataAdapter fillAll = CreateDataAdapterForCustomFillMethod(
 @"SELECT     DATAFLOW.DF_ID, DATAFLOW.DSD_ID, ARTEFACT.ID, ARTEFACT.VERSION, ARTEFACT.IS_FINAL, -1 as CAT_ID, ARTEFACT.AGENCY, DATAFLOW.PRODUCTION,
                      DATAFLOW.MAP_SET_ID,  LOCALISED_STRING.TEXT, LOCALISED_STRING.LANGUAGE, 
                      MAPPING_SET.ID AS MAPSETIDENT
                 FROM     DATAFLOW INNER JOIN
                      ARTEFACT_VIEW ARTEFACT ON DATAFLOW.DF_ID = ARTEFACT.ART_ID LEFT OUTER JOIN
                      LOCALISED_STRING ON ARTEFACT.ART_ID = LOCALISED_STRING.ART_ID AND (LOCALISED_STRING.TYPE = 'Name' and LOCALISED_STRING.LANGUAGE = @language)
                      LEFT OUTER JOIN  MAPPING_SET ON DATAFLOW.MAP_SET_ID = MAPPING_SET.MAP_SET_ID");
            // Same as the uncategorised query, but without the NOT IN filter and with
            // ARTEFACT_VIEW aliased as ARTEFACT. No ORDER BY is given, so row order is left to the
            // database.
            AdapterCollection.Add("FillAll", fillAll);

			// FillByCompatibleSourceDataflows
			DbDataAdapter adapterByCompatibleSourceDataflows = CreateDataAdapterForCustomFillMethod(
@"SELECT     DATAFLOW.DF_ID, DATAFLOW.DSD_ID, ARTEFACT_VIEW.ID, ARTEFACT_VIEW.VERSION, ARTEFACT_VIEW.IS_FINAL, -1 as CAT_ID, ARTEFACT_VIEW.AGENCY, 
                      DATAFLOW.MAP_SET_ID,  LOCALISED_STRING.TEXT, LOCALISED_STRING.LANGUAGE, MAPPING_SET.ID AS MAPSETIDENT, DATAFLOW.PRODUCTION
                      
                    FROM         DATAFLOW INNER JOIN
                      ARTEFACT_VIEW ON DATAFLOW.DF_ID = ARTEFACT_VIEW.ART_ID LEFT OUTER JOIN
                      LOCALISED_STRING ON ARTEFACT_VIEW.ART_ID = LOCALISED_STRING.ART_ID AND (LOCALISED_STRING.TYPE = 'Name' and LOCALISED_STRING.LANGUAGE = @language)
                    INNER JOIN   MAPPING_SET ON DATAFLOW.MAP_SET_ID = MAPPING_SET.MAP_SET_ID
                    WHERE   (DATAFLOW.DSD_ID = @dsdid)");
            // Unlike the LEFT JOIN used elsewhere, this INNER JOIN on MAPPING_SET drops dataflows
            // with a null or unmatched MAP_SET_ID.
            AdapterCollection.Add("FillByCompatibleSourceDataflows", adapterByCompatibleSourceDataflows);


            DbDataAdapter adapterSpDfCategory = CreateDataAdapterForCustomFillMethod(
 @"SELECT        DATAFLOW.DF_ID, DATAFLOW.DSD_ID, ARTEFACT_VIEW.ID, ARTEFACT_VIEW.VERSION, ARTEFACT_VIEW.IS_FINAL, CATEGORISATION.CAT_ID, ARTEFACT_VIEW.AGENCY, DATAFLOW.MAP_SET_ID, DATAFLOW.PRODUCTION,
		    LOCALISED_STRING.TEXT, LOCALISED_STRING.LANGUAGE, MAPPING_SET.ID AS MAPSETIDENT
            FROM   DATAFLOW INNER JOIN
                    CATEGORISATION ON DATAFLOW.DF_ID = CATEGORISATION.ART_ID INNER JOIN
                    ARTEFACT_VIEW ON DATAFLOW.DF_ID = ARTEFACT_VIEW.ART_ID LEFT OUTER JOIN
                    LOCALISED_STRING ON ARTEFACT_VIEW.ART_ID = LOCALISED_STRING.ART_ID AND (LOCALISED_STRING.TYPE = 'Name' and LOCALISED_STRING.LANGUAGE = @language)
                    LEFT OUTER JOIN MAPPING_SET ON DATAFLOW.MAP_SET_ID = MAPPING_SET.MAP_SET_ID
WHERE DATAFLOW.DF_ID=@dfid AND CATEGORISATION.CAT_ID = @catid
           ");
            // Same shape as the "Fill" query, plus a WHERE on both DF_ID and CAT_ID. Column order
            // differs between these queries, which is harmless because Fill maps columns by name,
            // but each alias, such as MAPSETIDENT or the -1 CAT_ID, must keep its name.
            AdapterCollection.Add("FillByCatAndDfId", adapterSpDfCategory);
        }
    }
}

/*
 * Lists components with their concept name in the current language and the identifier of the
 * codelist they use, sorted by COMP_ID. Fill and GetData both bind LanguageHelper.CurrentLanguage
 * to @language before running the shared "Fill" adapter. Fill honours ClearBeforeFill, while
 * GetData fills a new table.
 */
using System.Collections.Generic;
using System.Data;
using org.ralralor.ma.helpers;
using org.ralralor.sri.mappingstore.util.DataAdapter;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {

    /// <summary>
    /// Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class ComponentSetTableAdapter : MaGuiDataAdapter {
        public ComponentSetTableAdapter() : base(false, typeof(MaStoreDataSet.ComponentSetDataTable)) {
        }

        public virtual int Fill(MaStoreDataSet.ComponentSetDataTable dataTable) {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["Fill"];
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            // Read at each call, so a change of current language applies to the next fill.
            param.Add(new MaGuiParameter("language", DbType.String, LanguageHelper.CurrentLanguage));
            this.AddParametersToAdapter(param, adapter);

            if (this.ClearBeforeFill)
                dataTable.Clear();
            int returnValue = adapter.Fill(dataTable);
            return returnValue;
        }

        public virtual MaStoreDataSet.ComponentSetDataTable GetData() {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["Fill"];
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            param.Add(new MaGuiParameter("language", DbType.String, LanguageHelper.CurrentLanguage));
            this.AddParametersToAdapter(param, adapter);
            MaStoreDataSet.ComponentSetDataTable dataTable = new MaStoreDataSet.ComponentSetDataTable();
            adapter.Fill(dataTable);
            return dataTable;
        }

        protected override void CreateExtraDataAdapters() {
            base.CreateExtraDataAdapters();
            System.Data.Common.DbDataAdapter adapter = null;
            // The inner joins to CONCEPT and ITEM leave out components without a concept. The name
            // is joined with its language and type tests in the ON clause, so a missing
            // translation gives a null TEXT, not a missing component. The nested ARTEFACT INNER
            // JOIN CODELIST is applied as one LEFT OUTER JOIN on COMPONENT.CL_ID, so components
            // without a codelist stay in the result with a null CODELIST_ID.
            adapter = this.CreateDataAdapterForCustomFillMethod(@"SELECT        COMPONENT.ID, COMPONENT.TYPE, COMPONENT.DSD_ID, ARTEFACT.ID AS CODELIST_ID, COMPONENT.ATT_STATUS, LOCALISED_STRING.TEXT, 
                         COMPONENT.CL_ID, COMPONENT.COMP_ID
FROM            COMPONENT INNER JOIN
                         CONCEPT ON COMPONENT.CON_ID = CONCEPT.CON_ID INNER JOIN
                         ITEM ON CONCEPT.CON_ID = ITEM.ITEM_ID LEFT OUTER JOIN
                         LOCALISED_STRING ON (ITEM.ITEM_ID = LOCALISED_STRING.ITEM_ID AND (LOCALISED_STRING.LANGUAGE = @language) AND (LOCALISED_STRING.TYPE = 'Name')) LEFT OUTER JOIN
                         ARTEFACT INNER JOIN
                         CODELIST ON ARTEFACT.ART_ID = CODELIST.CL_ID ON COMPONENT.CL_ID = CODELIST.CL_ID
ORDER BY COMPONENT.COMP_ID");
            this.AdapterCollection.Add("Fill", adapter);
        }
    }
}

/*
 * Loads the components of one DSD into a typed table, with their type, codelist, attribute status
 * and the name and description of each component's concept in the language current at fill time.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using org.ralralor.ma.helpers;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class NewMappingDsdComponentsSetTableAdapter : MaGuiDataAdapter
    {
        public NewMappingDsdComponentsSetTableAdapter()
            : base(false, typeof(MaStoreDataSet.NewMappingDsdComponentsSetDataTable))
        {
        }

        /// <summary>
        /// Fills the components of a DSD with the name (NAM) and description (DES) of their concept in the
        /// current language.
        /// </summary>
        public virtual int FillByDsdId(MaStoreDataSet.NewMappingDsdComponentsSetDataTable dataTable, long dsdId)
        {
            DbDataAdapter adapter = this.AdapterCollection["FillByDsdId"];
            // The language is read on each call, so filling again after the current language
            // changes gives texts in the new language; @language is bound once though the query
            // uses it twice.
            var parameters = new List<MaGuiParameter>
            {
                new MaGuiParameter("language", DbType.String, LanguageHelper.CurrentLanguage),
                new MaGuiParameter("dsdid", DbType.Int64, dsdId)
            };
            this.AddParametersToAdapter(parameters, adapter);
            if (this.ClearBeforeFill)
            {
                dataTable.Clear();
            }

            return adapter.Fill(dataTable);
        }

        protected override void CreateExtraDataAdapters()
        {
            base.CreateExtraDataAdapters();
            // The outer joins keep a component whose concept has no text in that language, with
            // NAM or DES null rather than the row dropped.
            this.AdapterCollection.Add("FillByDsdId", this.CreateDataAdapterForCustomFillMethod(
@"SELECT COMPONENT.COMP_ID, COMPONENT.ID, COMPONENT.TYPE, COMPONENT.CL_ID, COMPONENT.ATT_STATUS, N.TEXT AS NAM, D.TEXT AS DES
FROM COMPONENT
LEFT OUTER JOIN LOCALISED_STRING N ON N.ITEM_ID = COMPONENT.CON_ID AND N.TYPE = 'Name' AND N.LANGUAGE = @language
LEFT OUTER JOIN LOCALISED_STRING D ON D.ITEM_ID = COMPONENT.CON_ID AND D.TYPE = 'Description' AND D.LANGUAGE = @language
WHERE COMPONENT.DSD_ID = @dsdid
ORDER BY COMPONENT.COMP_ID"));
        }
    }
}

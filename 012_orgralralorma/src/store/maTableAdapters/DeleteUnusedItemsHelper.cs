/*
 * Removes ITEM rows that no item-type table references and ANNOTATION rows that no annotation link
 * table references. It runs two SQL deletes through MaGuiDataAdapter.CustomExecute, and
 * MaGuiParameter holds a name, DbType and value for such calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using log4net;

namespace org.ralralor.ma.store.maTableAdapters
{
    
    public class DeleteUnusedItemsHelper
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(DeleteUnusedItemsHelper));

        /// <summary>
        /// Any exception is logged and then swallowed, so callers never see a failure; if the item
        /// delete throws, the annotation delete does not run.
        /// </summary>
        public static void DeleteUnusedItems()
        {
            try
            {
                // An item is kept if its id appears in any table of the UNION, each of which
                // contributes one ID column; neither delete passes any parameters.
                MaGuiDataAdapter.CustomExecute("\r\nDELETE FROM ITEM WHERE ITEM_ID NOT IN\r\n(\r\nSELECT LCD_ID as ID FROM LOCAL_CODE\r\nUNION\r\nSELECT CAT_ID as ID FROM CATEGORY\r\nUNION\r\nSELECT LCD_ID as ID FROM DSD_CODE\r\nUNION\r\nSELECT CON_ID as ID FROM CONCEPT\r\nUNION\r\nSELECT DP_ID as ID FROM DATAPROVIDER\r\nUNION\r\nSELECT DC_ID as ID FROM DATACONSUMER\r\nUNION\r\nSELECT AG_ID as ID FROM AGENCY\r\nUNION\r\nSELECT ORG_UNIT_ID as ID FROM ORGANISATION_UNIT\r\nUNION\r\nSELECT SM_ID as ID FROM STRUCTURE_MAP\r\nUNION\r\nSELECT CLM_ID as ID FROM CODELIST_MAP\r\nUNION\r\nSELECT MDT_ID as ID FROM METADATA_TARGET\r\nUNION\r\nSELECT RS_ID as ID FROM REPORT_STRUCTURE\r\n)\r\n", new List<MaGuiParameter>());
                MaGuiDataAdapter.CustomExecute("\r\nDELETE FROM ANNOTATION WHERE ANN_ID NOT IN\r\n(\r\nSELECT ANN_ID as ID FROM ARTEFACT_ANNOTATION\r\nUNION\r\nSELECT ANN_ID as ID FROM ITEM_ANNOTATION\r\nUNION\r\nSELECT ANN_ID as ID FROM COMPONENT_ANNOTATION\r\nUNION\r\nSELECT ANN_ID as ID FROM GROUP_ANNOTATION\r\n)\r\n", new List<MaGuiParameter>());
            }
            catch (System.Exception e)
            {
                _log.Error("While deleting unused items", e);
            }
        }
    }

    public class MaGuiParameter
    {
        public MaGuiParameter(string parameterName, DbType dbtype, object value)
        {
            ParameterName = parameterName;
            DBType = dbtype;
            Value = value;
        }

        public DbType DBType { get; set; }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Ma.PluginAPI.Engine;
using log4net;

namespace Ralralor.Ma.PluginAPI.Controller
{
    /// <summary>
    /// THe local database controller
    /// </summary>
    public class LocalDatabaseController : ILocalDatabaseController
    {
        /// <summary>
        /// The _log
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(LocalDatabaseController));

        /// <summary>
        /// The _ddb connection string
        /// </summary>
        private readonly Database _ddbDatabase;

        /// <summary>
        /// The description retrieval engine
        /// </summary>
        private readonly IDescriptionRetrievalEngine _descriptionRetrievalEngine;

        /// <summary>
        /// The _local code retrieval
        /// </summary>
        private readonly ILocalCodeRetrieval _localCodeRetrieval;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalDatabaseController"/> class.
        /// </summary>
        /// <param name="ddbDatabase">The DDB database.</param>
        /// <param name="descriptionRetrievalEngine">The description retrieval engine.</param>
        /// <param name="localCodeRetrieval">The local code retrieval.</param>
        public LocalDatabaseController(Database ddbDatabase, IDescriptionRetrievalEngine descriptionRetrievalEngine, ILocalCodeRetrieval localCodeRetrieval)
        {
      
            this._ddbDatabase = ddbDatabase;
            this._descriptionRetrievalEngine = descriptionRetrievalEngine;
            this._localCodeRetrieval = localCodeRetrieval; 
        }

        #region EventHandling

        /// <summary>
        /// Notification Events
        /// </summary>
        public event EventHandler<NotificationArgs> Notify;
        #endregion

        /// <summary>
        /// Fills the available codes.
        /// </summary>
        /// <param name="tableName">Name of the data set.</param>
        /// <param name="column">The column.</param>
        /// <param name="maxLength">The maximum length of a code.</param>
        public void FillAvailableCodes(string tableName, DataSetColumn column, int maxLength)
        {
            // All validation messages collect in this one list, so the notification below can
            // report every rejected code at once.
            string colName = column.Name;
            List<string> messages = new List<string>();
            try
            {
                // Codes that fail validation are skipped, not added, and their reasons go into the
                // messages list.
                var validator = new LocalCodeValidator(colName, messages, maxLength);
                foreach (var value in _localCodeRetrieval.GetLocalCodeList(tableName, colName))
                {
                    if (validator.IsValidLocalCode(value))
                    {
                        var valueAsString = Convert.ToString(value);
                        // The same string is used as the map key and as the code of the new entry,
                        // so lookups by code text find it.
                        column.CodeMap.Add(valueAsString, new LocalColumnCode(column.DatasetColumnId, valueAsString));
                    }
                }

                // This counts the whole map, including entries present before this call, so the
                // warning fires only when the map ends up empty.
                if (column.CodeMap.Count == 0)
                {
                    messages.Add("No suitable codes found in the dissemination database.");
                }

                // Output message.
                if (messages.Count > 0)
                {
                    // At most one warning is raised per call, and it is raised only if there is a
                    // message; OnNotify does nothing when no handler is subscribed.
                    this.OnNotify(new NotificationArgs(messages, NotificationArgs.Type.Warning));
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message, ex);
                // The error is logged and then rethrown with its original stack trace, so callers
                // still see the failure.
                throw;
            }
        }

    
        /// <summary>
        /// Obsolete with error set to true, so any call to this method fails to compile.
        /// </summary>
        [Obsolete("Use GetAvailableCodesWithDescription with DataSetColumCollection.UpdateFromLocalCodeList", true)]
        public void FillAvailableDescription(string tableName, DataSetColumnCollection columnCodeValue)
        {
            try
            {
                foreach (DataSetColumn item in columnCodeValue)
                {
                    // Empty description table, related field and description field names are
                    // passed, so only the column itself is used as the source.
                    foreach (LocalCode value in GetAvailableCodesWithDescription(tableName, item.Name, item.DatasetColumnId, string.Empty, string.Empty, string.Empty).Codes)
                    {
                        LocalColumnCode localColumnCode;
                        // An existing entry is reused so that its other state is kept; otherwise a
                        // new entry is created for this code.
                        if (!item.CodeMap.TryGetValue(value.Code, out localColumnCode))
                        {
                            localColumnCode = new LocalColumnCode(item.DatasetColumnId, value.Code);
                        }

                        // Only the first description is overwritten; when there is none, an
                        // English one is added.
                        if (localColumnCode.Descriptions.Count > 0)
                        {
                            localColumnCode.Descriptions[0].Text = value.Description;
                        }
                        else
                        {
                            localColumnCode.Descriptions.Add(new LocalisedDescription { Language = "en", Text = value.Description });
                        }

                        // New entries are added only after their description is set, so no entry
                        // in the map is left without a description.
                        if (!item.CodeMap.ContainsKey(value.Code))
                        {
                            item.CodeMap.Add(value.Code, localColumnCode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error("FillAvailableDescription {0}", ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the available codes.
        /// </summary>
        /// <param name="tableName">Name of the data set.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="count">The counted number of codes allowed. Provide 0 for no limit.</param>
        /// <returns>
        /// In case of no values, an empty list is returned.
        /// </returns>
        public List<object> GetAvailableCodes(string tableName, string columnName, int count)
        {
            var valueList = new List<object>();
            // A count of 0 means no limit.
            _log.DebugFormat("Requested local codes for column: '{0}' max count: '{1}' table/query: {2}", columnName, count, tableName);
            try
            {
                foreach (var value in _localCodeRetrieval.GetLocalCodeList(tableName, columnName, count))
                {
                    // Both DBNull and null are dropped, so the list holds only real values.
                    if (!Convert.IsDBNull(value) && value != null)
                    {
                        valueList.Add(value);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the caller gets the values read before the
                // failure, or an empty list.
                _log.Error("GetAvailableCodes for TimeDimension", ex);
            }

            _log.DebugFormat("Got '{1}' local codes for column: '{0}'", columnName, valueList.Count);
            return valueList;
        }

        /// <summary>
        /// Gets the available codes.
        /// </summary>
        /// <param name="tableName">Name of the data set.</param>
        /// <param name="tableInfo">The table info.</param>
        /// <returns>A new Data table with the codes of all columns grouped by their colum names</returns>
        public DataTable GetAvailableCodes(string tableName, TranscodingTableInfo tableInfo)
        {
            // The order of this list fixes the index of each column in every row array returned
            // below.
            var columns = new List<string>();
            foreach (var col in tableInfo.Columns)
            {
                columns.Add(col.Name);
            }

            // Clone copies only the schema, not the rows, so the result starts empty.
            var resultTable = tableInfo.TranscodingDataTable.Clone();
            if (resultTable.Columns.Count == 0)
            {
                // An empty schema is rejected before any query runs.
                throw new ArgumentException("No column defined TranscodingDataTable", "tableInfo");
            }

            try
            {
                // The first column's MaxLength is used to validate every column.
                var maxLength = resultTable.Columns[0].MaxLength;
                var valueHashSets = new Dictionary<string, object>[columns.Count];
                for (int index = 0; index < valueHashSets.Length; index++)
                {
                    valueHashSets[index] = new Dictionary<string, object>(StringComparer.Ordinal);
                }

                foreach (var localCodeCurrent in this._localCodeRetrieval.GetLocalCodeList(tableName, columns))
                {
                    var newRow = resultTable.NewRow();

                    // C# does not have a way to break outer foreach. A for loop is cleaner than this.
                    bool invalidValue = false;
                    // The loop stops at the first invalid cell, so a row with any invalid code is
                    // dropped as a whole.
                    for (int index = 0; index < columns.Count && !invalidValue; index++)
                    {
                        var localCode = localCodeCurrent[index];
                        // Rejection messages go into tableInfo.ErrorMessages, which is shared
                        // across all rows and columns.
                        var localCodeValidator = new LocalCodeValidator(columns[index], tableInfo.ErrorMessages, maxLength);

                        if (localCodeValidator.IsValidLocalCode(localCode))
                        {
                            // Codes go to even column positions only. For example, with 3 columns
                            // the codes land in table columns 0, 2 and 4, so the table needs at
                            // least 2n-1 columns.
                            newRow[index * 2] = Convert.ToString(localCode);
                        }
                        else
                        {
                            invalidValue = true;
                        }
                    }

                    if (!invalidValue)
                    {
                        resultTable.Rows.Add(newRow);
                    }
                }

                // AcceptChanges marks the added rows as Unchanged, so later change tracking does
                // not treat them as added.
                resultTable.AcceptChanges();
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("table name: {0}", tableName), ex);
                throw;
            }

            return resultTable;
        }

        /// <summary>
        /// Gets the available codes.
        /// </summary>
        /// <param name="tableName">Name of the data set.</param>
        /// <param name="dataSetColumnCollection">The data set column collection.</param>
        /// <returns>A new transcoding code list with the codes of all columns grouped by their colum names</returns>
        public TranscodingCodesList GetAvailableCodes(string tableName, System.Collections.ObjectModel.Collection<DataSetColumn> dataSetColumnCollection)
        {
            if (dataSetColumnCollection.Count == 0)
            {
                // An empty collection returns null rather than an empty list.
                return null;
            }

            var columns = new List<string>();
            var resultList = new TranscodingCodesList();
            foreach (DataSetColumn item in dataSetColumnCollection)
            {
                columns.Add(item.Name);
                resultList.Add(item.Name, new List<string>());
            } 

            foreach (var localCodeCurrent in _localCodeRetrieval.GetLocalCodeList(tableName, columns))
            {
                // Each row adds exactly one entry to every column list, so the lists stay the same
                // length and the same index across lists forms one row.
                for (int index = 0; index < dataSetColumnCollection.Count; index++)
                {
                    var dataSetColumn = dataSetColumnCollection[index];
                    var localCode = localCodeCurrent[index];
                    // DBNull becomes an empty string instead of being skipped, which keeps the
                    // lists aligned.
                    resultList[dataSetColumn.Name].Add(!Convert.IsDBNull(localCode) ? Convert.ToString(localCode) : string.Empty);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Gets the available codes with description.
        /// </summary>
        /// <param name="tableName">Name of the data set.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="columnId">The column id.</param>
        /// <param name="strTb">The string tb.</param>
        /// <param name="strRelField">The string rel field.</param>
        /// <param name="strDesc">The string desc.</param>
        /// <returns>The available descriptions</returns>
        public LocalCodesList GetAvailableCodesWithDescription(string tableName, string columnName, long columnId, string strTb, string strRelField, string strDesc)
        {
            // Null names become empty strings before the description source is built.
            strTb = strTb ?? string.Empty;
            strRelField = strRelField ?? string.Empty;
            strDesc = strDesc ?? string.Empty;
            LocalCodesList localCodesList;
            try
            {
                var descriptionSource = new DescriptionSource
                    {
                        ColumnId = columnId, 
                        DataSetColumnName = columnName, 
                        DataSetTableName = tableName, 
                        DescriptionFieldName = strDesc, 
                        DescriptionTableName = strTb, 
                        RelatedFieldName = strRelField
                    };

                // Every retrieved value is converted to a string; no null filtering is done here,
                // unlike GetAvailableCodes.
                localCodesList = LocalCodesList.FromStringList(this._localCodeRetrieval.GetLocalCodeList(tableName, columnName).Select(Convert.ToString), columnName);
                this._descriptionRetrievalEngine.FillDescription(descriptionSource, localCodesList);
            }
            catch (Exception ex)
            {
                // Invariant culture keeps the logged column id format the same whatever the
                // machine locale.
                _log.Error(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5}", tableName, columnName, columnId, strTb, strRelField, strDesc), ex);
                throw;
            }

            return localCodesList;
        }

        /// <summary>
        /// Retrieves a list of available codes but ordered
        /// In case of no values, an empty list is returned.
        /// </summary>
        /// <param name="tableName">Name of the data set.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>A list of available codes</returns>
        public List<object> GetAvailableOrderedCodes(string tableName, string columnName)
        {
            var valueList = new List<object>();
            _log.DebugFormat("Requested local codes for column: '{0}' table/query: {1}", columnName, tableName);
            try
            {
                // The order comes from the retrieval implementation and is kept as is; nulls are
                // filtered and errors swallowed, as in GetAvailableCodes.
                foreach (var value in this._localCodeRetrieval.GetLocalCodeListOrdered(tableName, columnName))
                {
                    if (!Convert.IsDBNull(value) && value != null)
                    {
                        valueList.Add(value);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error("GetAvailableOrderedCodes", ex);
            }

            _log.DebugFormat("Got '{1}' local codes for column: '{0}'", columnName, valueList.Count);
            return valueList;
        }

        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <param name="tableName">Name of the data set.</param>
        /// <returns>the table schema</returns>
        public DataTable GetSchema(string tableName)
        {
            // The connection is disposed when the schema is returned or when an exception is
            // thrown.
            using (var dataConnection = this._ddbDatabase.CreateConnection())
            {
                dataConnection.Open();

                // Get current schema info from DDB
                return dataConnection.GetSchema("Columns", new[] { null, null, tableName });
            }
        }

        /// <summary>
        /// Read all tables in current database
        /// </summary>
        public DataTable RetrieveTables()
        {
            try
            {
                using (var conn = this._ddbDatabase.CreateConnection())
                {
                    // open connection if required
                    conn.Open();

                    // Get current schema info from DDB
                    return conn.GetSchema("Tables");
                }  
            }
            catch (Exception ex)
            {
                _log.Error("Could not retrieve table schema information.", ex);
                throw;
            }
        }

        /// <summary>
        /// Called when [notify].
        /// </summary>
        /// <param name="e">The <see cref="NotificationArgs"/> instance containing the event data.</param>
        protected virtual void OnNotify(NotificationArgs e)
        {
            // Copying the delegate first keeps the null check and the call on the same value, even
            // if a handler unsubscribes between them.
            var handler = this.Notify;
            if (handler != null)
            {
                handler(this, e);
            }
        }

    }
}

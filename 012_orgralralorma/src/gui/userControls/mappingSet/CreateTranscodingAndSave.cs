/*
 * Rebuilds the transcoding of a mapping set's UP_STATUS component mapping inside one database
 * transaction, from a dictionary whose values are local codes and whose keys are matched against
 * the action list read by UpdateStatusColumnsIdsWithAction. Run opens a connection and stores the
 * transaction and a transaction-bound Database in fields that every private step reads. It then
 * deletes old transcodings and unreferenced local codes of the chosen column, inserts one
 * transcoding, inserts a local code for each dictionary entry, and links each local code to its
 * action's code through a transcoding rule. Any exception rolls back and is rethrown, so only a
 * full run commits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure;
using Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure.Retrieval;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval.Mutable;

using org.ralralor.ma.Manager;




namespace org.ralralor.ma.gui.userControls.mappingSet
{
    public class CreateTranscodingAndSave
    {
        private readonly Database _database;

        private readonly StoredProcedures _storedProcedures;

        private readonly ISdmxMutableObjectRetrievalManager _sdmxMutableObjectRetrievalManager;

        /// <summary>
        /// Used only in the constructor, to resolve the retrieval manager.
        /// </summary>
        private readonly PluginManager _pluginManager = new PluginManager();

        /// <summary>
        /// Overwritten by each Run call and read by the private helpers, so they are valid only
        /// while Run executes and calls on one instance must not overlap.
        /// </summary>
        private DbTransaction _transaction;

        private Database _transactionDatabase;

        public CreateTranscodingAndSave()
        {
            _storedProcedures = new StoredProcedures();
            _database = DbHelper.CreateDatabase(new Ralralor.Ma.Helpers.MappingStoreConnectionManager().MappingStoreConnectionStringSettings);
            _sdmxMutableObjectRetrievalManager = _pluginManager.GetInstance<ISdmxMutableObjectRetrievalManager>();
        }

        /// <summary>
        /// selectedDataColumn.Item2 is used as the COLUMN_ID of the local codes; mappingSetId is
        /// matched against MAPPING_SET.ID, the string key, not the numeric MAP_SET_ID.
        /// </summary>
        public void Run(Tuple<string, long> selectedDataColumn, string mappingSetId, IDictionary<string, string> rows)
        {
            using (var dbConnection = _database.CreateConnection())
            {
                dbConnection.Open();
                _transaction = dbConnection.BeginTransaction();
                _transactionDatabase = new Database(_database, _transaction);
                try
                {
                    // Old rows go before the inserts, so repeated saves replace the transcoding
                    // instead of adding a second one beside it.
                    this.DeleteExistingTranscodingAndLocalCodes(mappingSetId, selectedDataColumn);
                    var transcodingId = this.InsertTranscoding(mappingSetId);
                    var localCodeIds = new List<Tuple<object, object>>();
                    foreach (var row in rows)
                    {
                        var localCodeNameAndId = this.InsertLocalCode(selectedDataColumn, row.Value);
                        // Each pair keeps the local code text with its new id, because the text is
                        // later used to find the matching dictionary key.
                        localCodeIds.Add(new Tuple<object, object>(row.Value, localCodeNameAndId));
                    }

                    this.UpdateTranscodingRule(localCodeIds, transcodingId, rows, dbConnection);

                    _transaction.Commit();
                }
                catch (Exception)
                {
                    // State is a flags value, so the bitwise test checks the Open bit; a rollback
                    // is tried only while the connection is still open.
                    if ((dbConnection.State & ConnectionState.Open) == ConnectionState.Open)
                    {
                        _transaction.Rollback();
                    }

                    // A bare throw keeps the original stack trace for the caller.
                    throw;
                }
            }
        }

        /// <summary>
        /// The first statement removes the transcodings of the set's UP_STATUS mappings; the second
        /// removes local codes of the column that no transcoding rule still references, keeping
        /// codes other rules use.
        /// </summary>
        private void DeleteExistingTranscodingAndLocalCodes(string mappingSetId, Tuple<string, long> selectedDataColumn)
        {
            Database database = _transactionDatabase;
            database.ExecuteNonQueryFormat(
                @"Delete from TRANSCODING 
                                           WHERE MAP_ID in 
                                          (SELECT MAP_ID FROM COMPONENT_MAPPING C INNER JOIN MAPPING_SET M ON C.MAP_SET_ID = M.MAP_SET_ID WHERE M.ID = {0} and C.TYPE = {1} )",
                    database.CreateInParameter("id_param", DbType.AnsiString, mappingSetId),
                    database.CreateInParameter("type_param", DbType.AnsiString, "UP_STATUS"));
            database.ExecuteNonQueryFormat(@"Delete from LOCAL_CODE where COLUMN_ID = {0} and LCD_ID not in (select LCD_ID from TRANSCODING_RULE_LOCAL_CODE)",
                    database.CreateInParameter("id_param", DbType.Int64, selectedDataColumn.Item2));
        }

        /// <summary>
        /// Returns the value of the output parameter after execution, i.e. the id the procedure
        /// assigned to the new local code, as whatever object the provider supplies.
        /// </summary>
        private object InsertLocalCode(Tuple<string, long> selectedDataColumn, string localCodeValue)
        {
            InsertLocalCode storedProcedure = _storedProcedures.InsertLocalCode;
            DbCommand command = storedProcedure.CreateCommandWithDefaults(_transactionDatabase);
            storedProcedure.CreateColumnIdParameter(command).Value = selectedDataColumn.Item2;
            storedProcedure.CreateIdParameter(command).Value = localCodeValue;
            var lcdParam = storedProcedure.CreateOutputParameter(command);
            command.ExecuteNonQuery();
            return lcdParam.Value;
        }

        private object InsertTranscoding(string mappingSetId)
        {
            var mappingSetPkParam = _database.CreateInParameter("mappingSetId", DbType.AnsiString, mappingSetId);
            // Finds the UP_STATUS component mapping of the set through its string ID; the new
            // transcoding is attached to that MAP_ID.
            var mapId = this._transactionDatabase.ExecuteScalarFormat(@"select MAP_ID from COMPONENT_MAPPING where TYPE = 'UP_STATUS' and MAP_SET_ID in ( select MAP_SET_ID from MAPPING_SET where ID = {0} )", mappingSetPkParam);
            InsertTranscoding storedProcedure = this._storedProcedures.InsertTranscoding;
            DbCommand command = storedProcedure.CreateCommandWithDefaults(this._transactionDatabase);
            storedProcedure.CreateMapIdParameter(command).Value = mapId;
            var trParam = storedProcedure.CreateOutputParameter(command);
            command.ExecuteNonQuery();
            return trParam.Value;
        }

        /// <summary>
        /// Writes one transcoding rule for each inserted local code, linking it to the transcoding
        /// and to the code id of the action whose dictionary key maps to that local code.
        /// </summary>
        private void UpdateTranscodingRule(
                List<Tuple<object, object>> localCodeIds, 
                object transcodingId, 
                IDictionary<string, string> rows, 
                DbConnection connection)
        {
            // A list of pairs whose Item1 is written as the code id and whose Item2 is compared
            // with the dictionary keys.
            var actionIdColId = new UpdateStatusColumnsIdsWithAction(_transaction).Get(_database);

            UpdateTranscodingRule storedProcedure = this._storedProcedures.UpdateTranscodingRule;

            foreach (var localCodeId in localCodeIds)
            {
                DbCommand command = storedProcedure.CreateCommandWithDefaults(this._transactionDatabase);
                storedProcedure.CreateLcdIdParameter(command).Value = localCodeId.Item2;
                storedProcedure.CreateTrIdParameter(command).Value = transcodingId;
                DbParameter cdParam = storedProcedure.CreateCdIdParameter(command);
                // The uncoded value is added by hand and always sent as null.
                DbParameter paramUncoded = command.CreateParameter();
                paramUncoded.DbType = DbType.String;
                paramUncoded.Direction = ParameterDirection.Input;
                paramUncoded.ParameterName = "p_uncoded_value";
                paramUncoded.Value = DBNull.Value;
                command.Parameters.Add(paramUncoded);
                object localCode = localCodeId.Item1;
                string correspondingAction = string.Empty;
                // Reverse lookup by value: when several keys share a value, the last key
                // enumerated wins, e.g. {"A":"x","B":"x"} gives "B" for both "x" entries.
                foreach (var kvp in rows)
                {
                    if (kvp.Value.Equals(localCode))
                    {
                        correspondingAction = kvp.Key;
                    }
                }

                // If no action matches, Find returns null and reading Item1 throws, which makes
                // Run roll back the whole save.
                cdParam.Value = actionIdColId.Find(x => (string)x.Item2 == correspondingAction).Item1;

                // The rule id is passed as null for every row.
                storedProcedure.CreateTrRuleIdParameter(command).Value = DBNull.Value;
                command.ExecuteNonQuery();
            }
        }
    }
}

#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;

using Ralralor.Ma.Model;

using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure;

#endregion

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// The transcoding rule writer.
    /// </summary>
    public class TranscodingRuleWriter : TranscodingWriterBase
    {
        /// <summary>
        /// The sql for local codes.
        /// </summary>
        private const string SqlForLocalCodes = "select t0.ID as CODE,lc.LCD_ID as CODE_ID, lc.column_id as LOCAL_COLUMN from LOCAL_CODE lc INNER JOIN ITEM t0 ON t0.ITEM_ID = lc.LCD_ID where lc.column_id in (select c.col_id from COM_COL_MAPPING_COLUMN c where c.map_id = {0}) order by lc.column_id, lc.lcd_id";

        /// <summary>
        /// The sql for insert dsd codes.
        /// </summary>
        private const string SqlInsertRuleDsdCode = "INSERT INTO TRANSCODING_RULE_DSD_CODE (TR_RULE_ID, CD_ID) VALUES ({0},{1})";

        /// <summary>
        /// The sql for insert local codes.
        /// </summary>
        private const string SqlInsertRuleLocalCode = "INSERT INTO TRANSCODING_RULE_LOCAL_CODE (TR_RULE_ID, LCD_ID) VALUES ({0},{1})";

        /// <summary>
        /// The transcoding rule primary key.
        /// </summary>
        private const string TranscodingRulePrimaryKey = "tr_rule_id";

        /// <summary>
        /// The transcoding rule table.
        /// </summary>
        private const string TranscodingRuleTable = "transcoding_rule";

        /// <summary>
        /// The _storedprocedures.
        /// </summary>
        private static readonly StoredProcedures _storedProcedures = new StoredProcedures();

        /// <summary>
        /// Initializes a new instance of the <see cref="TranscodingRuleWriter"/> class.
        /// </summary>
        /// <param name="connectionStringSettings">
        /// The connection string settings.
        /// </param>
        public TranscodingRuleWriter(ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TranscodingRuleWriter"/> class.
        /// </summary>
        /// <param name="database">
        /// The database.
        /// </param>
        public TranscodingRuleWriter(Database database)
            : base(database)
        {
        }

        /// <summary>
        /// Writes the specified table information.
        /// </summary>
        /// <param name="tableInfo">
        /// The table information.
        /// </param>
        /// <param name="connection">
        /// The <see cref="DbConnection"/>.
        /// </param>
        /// <param name="transaction">
        /// The transaction.
        /// </param>
        public override void Write(TranscodingTableInfo tableInfo, DbConnection connection, DbTransaction transaction)
        {
            // the rules to delete
            Stack<long> toDeleteList = new Stack<long>();

            // the local codes to delete
            Stack<long> codesToDelete = new Stack<long>();

            // rules to add/update
            List<DataRow> toAddUpdate = new List<DataRow>();

            // populate the local lists
            BuildRowStateLists(tableInfo, toDeleteList, toAddUpdate, codesToDelete);

            // delete the removed rules
            DbHelper.BulkDelete(this.Database, connection, transaction, TranscodingRuleTable, TranscodingRulePrimaryKey, toDeleteList);

            // build the local code map
            var localCodesByColumn = this.BuildLocalCodeMap(tableInfo, connection, transaction);

            // only do something if something needs to be added/updated
            if (toAddUpdate.Count > 0)
            {
                // save any local codes
                SaveLocalCodes(tableInfo, localCodesByColumn, connection, transaction, toAddUpdate);

                // save the rules
                SaveRules(tableInfo, localCodesByColumn, connection, transaction, toAddUpdate);
            }

            // This delete runs last on purpose. Its filter keeps any ITEM still referenced by a
            // rule's local codes, including rules saved above, so a code dropped from one row but
            // still used by another survives. A code is removed only when no rule points at it any
            // more.
            DbHelper.BulkDelete(this.Database, connection, transaction, "ITEM", "ITEM_ID", codesToDelete, "ITEM_ID not in (select distinct LCD_ID from TRANSCODING_RULE_LOCAL_CODE)");
        }

        /// <summary>
        /// Builds the delete code list from the original data row.
        /// </summary>
        /// <param name="tableInfo">
        /// The table information.
        /// </param>
        /// <param name="codesToDelete">
        /// The codes to delete.
        /// </param>
        /// <param name="row">
        /// The row.
        /// </param>
        private static void BuildDeleteCodeList(TranscodingTableInfo tableInfo, Stack<long> codesToDelete, DataRow row)
        {
            // Deleted rows only expose the Original version, so every value is read from it. The
            // same local code id can be queued many times when several rows share a code.
            foreach (DataSetColumn column in tableInfo.Columns)
            {
                DataColumn dataColumn = tableInfo.TranscodingDataTable.Columns[column.Position];
                if (!row.IsNull(dataColumn, DataRowVersion.Original))
                {
                    var oldCode = row[dataColumn, DataRowVersion.Original].ToString();

                    // get the pk, if it's there
                    long localCodePk = GetLocalCodePk(tableInfo, row, column, oldCode);

                    // Zero means neither the row's id cell nor the column's code map knew the
                    // code, so there is nothing to remove.
                    if (localCodePk > 0)
                    {
                        codesToDelete.Push(localCodePk);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the delete code list from the original data row.
        /// </summary>
        /// <param name="tableInfo">
        /// The table information.
        /// </param>
        /// <param name="codesToDelete">
        /// The codes to delete.
        /// </param>
        /// <param name="row">
        /// The row.
        /// </param>
        private static void BuildDeleteCodeListFromModified(TranscodingTableInfo tableInfo, Stack<long> codesToDelete, DataRow row)
        {
            foreach (DataSetColumn column in tableInfo.Columns)
            {
                DataColumn dataColumn = tableInfo.TranscodingDataTable.Columns[column.Position];
                if (!row.IsNull(dataColumn, DataRowVersion.Original))
                {
                    var oldCode = row[dataColumn, DataRowVersion.Original].ToString();
                    // string.Equals(object) is true only for a string with the same characters. A
                    // current DBNull or a change in letter case counts as changed and queues the
                    // old code.
                    object newCode = row[dataColumn, DataRowVersion.Current];

                    // if the old and new value are different
                    if (!oldCode.Equals(newCode))
                    {
                        // get the pk, if it's there
                        long localCodePk = GetLocalCodePk(tableInfo, row, column, oldCode);

                        if (localCodePk > 0)
                        {
                            codesToDelete.Push(localCodePk);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits the list of rows into rows/states so they can be processed.
        /// </summary>
        /// <param name="tableInfo">
        /// The table information.
        /// </param>
        /// <param name="toDeleteList">
        /// The toDeleteList.
        /// </param>
        /// <param name="toAddUpdate">
        /// The toAddUpdate.
        /// </param>
        /// <param name="codesToDelete">
        /// The codes To Delete.
        /// </param>
        private static void BuildRowStateLists(TranscodingTableInfo tableInfo, Stack<long> toDeleteList, ICollection<DataRow> toAddUpdate, Stack<long> codesToDelete)
        {
            // Rule id column. It is null for rows whose rule has not been stored.
            DataColumn dataColumn = tableInfo.TranscodingDataTable.Columns[tableInfo.TranscodingRuleIdPosition];

            // loop the rows
            foreach (DataRow row in tableInfo.TranscodingDataTable.Rows)
            {
                // Unchanged and Detached rows match no case and are not written.
                switch (row.RowState)
                {
                    // A new row with any empty column or component cell makes no rule.
                    case DataRowState.Added:
                        if (!IsUnmapped(tableInfo, row))
                        {
                            toAddUpdate.Add(row);
                        }

                        break;
                    case DataRowState.Deleted:

                        // if there was originally a rule, mark it for deletion
                        if (!row.IsNull(dataColumn, DataRowVersion.Original))
                        {
                            // Only the Original version is readable on a deleted row; reading the
                            // current value would throw.
                            toDeleteList.Push((long)row[dataColumn, DataRowVersion.Original]);
                        }

                        // always delete local codes
                        // because even if the original row was unmapped, could still be orphanded codes or something
                        BuildDeleteCodeList(tableInfo, codesToDelete, row);
                        break;

                    case DataRowState.Modified:

                        // if the row is now unmapped
                        if (IsUnmapped(tableInfo, row))
                        {
                            // if there was originally a rule, mark it for removal
                            if (!row.IsNull(dataColumn))
                            {
                                // The Current rule id is used. The stored rule is removed because
                                // IsUnmapped requires every column and component cell to be
                                // filled.
                                toDeleteList.Push((long)row[dataColumn]);
                            }
                        }
                        else
                        {
                            // the rule is still current, mark it for update
                            toAddUpdate.Add(row);
                        }

                        // always check for changed local codes
                        BuildDeleteCodeListFromModified(tableInfo, codesToDelete, row);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the local code pk.
        /// </summary>
        /// <param name="tableInfo">
        /// The table information.
        /// </param>
        /// <param name="row">
        /// The row.
        /// </param>
        /// <param name="column">
        /// The column.
        /// </param>
        /// <param name="oldCode">
        /// The old code.
        /// </param>
        /// <returns>
        /// The <see cref="long"/> .
        /// </returns>
        private static long GetLocalCodePk(TranscodingTableInfo tableInfo, DataRow row, DataSetColumn column, string oldCode)
        {
            // The result is 0 when no id is found, and callers treat 0 as absent.
            long localCodePk = 0;

            // check the current pk state first, load the original map if necessary
            DataColumn pkCol = tableInfo.TranscodingDataTable.Columns[column.PositionPk];

            // does a pk already exist?
            if (!row.IsNull(pkCol, DataRowVersion.Original))
            {
                // The original id cell of the row takes priority. The column's code map is only
                // consulted when that cell was empty.
                localCodePk = (long)row[pkCol, DataRowVersion.Original];
            }
            else
            {
                LocalColumnCode localCol;
                if (column.CodeMap.TryGetValue(oldCode, out localCol))
                {
                    localCodePk = localCol.CodeId;
                }
            }
            return localCodePk;
        }

        /// <summary>
        /// Determines whether [is unmapped].
        /// </summary>
        /// <param name="tableInfo">
        /// The table information.
        /// </param>
        /// <param name="row">
        /// The row.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/> .
        /// </returns>
        private static bool IsUnmapped(TranscodingTableInfo tableInfo, DataRow row)
        {
            // A row is unmapped when any column or component cell is null in its current version.
            // Both loops stop at the first null, and with no columns and no components the result
            // is false.
            bool isUnmapped = false;

            // check the columns
            var columns = tableInfo.Columns;
            for (int index = 0; index < columns.Count && !isUnmapped; index++)
            {
                DataSetColumn dataColumn = columns[index];
                isUnmapped = row.IsNull(dataColumn.Position);
            }

            // check the components
            var components = tableInfo.Components;
            for (int index = 0; index < components.Count && !isUnmapped; index++)
            {
                DsdComponent component = components[index];
                isUnmapped = row.IsNull(component.Position);
            }

            return isUnmapped;
        }

        /// <summary>
        /// Saves the local codes.
        /// </summary>
        /// <param name="tableInfo">
        /// The table info.
        /// </param>
        /// <param name="localCodesByColumn">
        /// The local codes by column.
        /// </param>
        /// <param name="connection">
        /// The connection.
        /// </param>
        /// <param name="transaction">
        /// The transaction.
        /// </param>
        /// <param name="toAddUpdate">
        /// The to add update.
        /// </param>
        private static void SaveLocalCodes(TranscodingTableInfo tableInfo, KeyedCollection<long, DataSetColumn> localCodesByColumn, DbConnection connection, DbTransaction transaction, IEnumerable<DataRow> toAddUpdate)
        {
            // Must run before SaveRules, which reads each code's CodeId from localCodesByColumn
            // and throws KeyNotFoundException for a code that is not there. One command is reused,
            // and only its parameter values change per call.
            InsertLocalCode procedure = _storedProcedures.InsertLocalCode;
            using (DbCommand command = procedure.CreateCommand(connection, transaction))
            {
                DbParameter localCodeParam = procedure.CreateIdParameter(command);
                DbParameter columnParam = procedure.CreateColumnIdParameter(command);
                DbParameter outputParam = procedure.CreateOutputParameter(command);
                foreach (DataRow row in toAddUpdate)
                {
                    foreach (DataSetColumn column in tableInfo.Columns)
                    {
                        // as string yields null for DBNull, so empty cells are skipped.
                        string code = row[column.Position, DataRowVersion.Current] as string;

                        // if the code is not null
                        if (code != null)
                        {
                            // BuildLocalCodeMap adds an entry for every column of tableInfo, so
                            // this lookup finds the column even when it had no stored codes.
                            LocalCodeMap localCodeMap = localCodesByColumn[column.DatasetColumnId].CodeMap;

                            // check if it's in the local code map
                            if (!localCodeMap.ContainsKey(code))
                            {
                                localCodeParam.Value = code;
                                columnParam.Value = column.DatasetColumnId;
                                command.ExecuteNonQuery();

                                // add to dictionary. if sequences are used, the parameter will be of type decimal
                                if (outputParam.Value is long || outputParam.Value is decimal)
                                {
                                    // Recording the new code stops later rows with the same code
                                    // from inserting it again, and gives SaveRules its CodeId.
                                    var peek = Convert.ToInt64(outputParam.Value, CultureInfo.InvariantCulture);
                                    localCodeMap.Add(code, new LocalColumnCode(column.DatasetColumnId, code) { CodeId = peek });
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The build local code map.
        /// </summary>
        /// <param name="tableInfo">
        /// The table info.
        /// </param>
        /// <param name="connection">
        /// The connection.
        /// </param>
        /// <param name="transaction">
        /// The transaction.
        /// </param>
        /// <returns>
        /// The <see cref="DataSetColumnCollection"/> .
        /// </returns>
        private DataSetColumnCollection BuildLocalCodeMap(TranscodingTableInfo tableInfo, DbConnection connection, DbTransaction transaction)
        {
            var mapIds = tableInfo.ComponentMapping.MappingId;

            // the new column map
            var colMap = new DataSetColumnCollection();

            // build the parameter
            var paramName = this.Database.BuildParameterName("p_map_id");
            // Only the parameter name is formatted into the SQL; the mapping id travels as a
            // parameter value.
            var sql = string.Format(CultureInfo.InvariantCulture, SqlForLocalCodes, paramName);

            using (var command = DbHelper.CreateCommand(connection, sql, transaction))
            {
                this.Database.AddInParameter(command, "p_map_id", DbType.Int64, mapIds);

                using (var reader = command.ExecuteReader())
                {
                    // column b - the current column id (start at -1 so first -check- can't possibly match)
                    long colIdB = -1;

                    // the current dataset column
                    DataSetColumn dataSetColumn = null;

                    // code b - the current code value (start at -1 so first -check- can't possibly match)
                    long codeIdB = -1;

                    // the current code map
                    LocalColumnCode column = null;

                    // get key/value in one query
                    int colIdOrdinal = reader.GetOrdinal("LOCAL_COLUMN");
                    int codeOrdinal = reader.GetOrdinal("CODE");
                    int codeIdOrdinal = reader.GetOrdinal("CODE_ID");
                    // The query's ORDER BY column_id, lcd_id keeps each column's rows together,
                    // and the change checks below rely on that. A column seen again later would be
                    // added to colMap a second time, and the keyed collection rejects a duplicate
                    // key.
                    while (reader.Read())
                    {
                        // get the id of the column
                        long colIdA = reader.GetInt64(colIdOrdinal);

                        // has it changed or is it the first time we enter?
                        if (colIdA != colIdB || dataSetColumn == null)
                        {
                            // save it
                            colIdB = colIdA;

                            // get corresponding local code from tableInfo
                            var localCol = tableInfo.Columns[colIdA];
                            // Looked up by DatasetColumnId, so a column returned by the query but
                            // absent from tableInfo.Columns throws here. Only Name and Position
                            // are copied, and the CodeMap filled below belongs to this new object,
                            // not to tableInfo's column.
                            dataSetColumn = new DataSetColumn(colIdA, localCol.Name) { Position = localCol.Position };

                            // add it to the column map
                            colMap.Add(dataSetColumn);
                        }

                        // get the id of the code
                        long codeIdA = reader.GetInt64(codeIdOrdinal);

                        // has it changed or is it the first time we enter?
                        if (codeIdA != codeIdB || column == null)
                        {
                            codeIdB = codeIdA;
                            string code = reader.GetString(codeOrdinal);

                            // add the code to the map
                            column = new LocalColumnCode(colIdA, code) { CodeId = codeIdA };
                            // Keyed by the code text within this column.
                            dataSetColumn.CodeMap.Add(column.Code, column);
                        }
                    }
                }
            }

            // make sure all columns are added
            foreach (DataSetColumn column in tableInfo.Columns)
            {
                // Columns with no stored local codes still get an empty entry, so indexing by
                // DatasetColumnId in SaveLocalCodes and SaveRules does not throw.
                if (!colMap.Contains(column.DatasetColumnId))
                {
                    colMap.Add(new DataSetColumn(column.DatasetColumnId, column.Name) { Position = column.Position });
                }
            }

            return colMap;
        }

        /// <summary>
        /// Save rule
        /// </summary>
        /// <param name="tableInfo">
        /// The table information.
        /// </param>
        /// <param name="localCodesByColumn">
        /// The local codes by column.
        /// </param>
        /// <param name="connection">
        /// The connection
        /// </param>
        /// <param name="transaction">
        /// The transaction
        /// </param>
        /// <param name="toAddUpdate">
        /// The to add update.
        /// </param>
        private void SaveRules(TranscodingTableInfo tableInfo, KeyedCollection<long, DataSetColumn> localCodesByColumn, DbConnection connection, DbTransaction transaction, IEnumerable<DataRow> toAddUpdate)
        {
            // build insert proc
            UpdateTranscodingRule updateProcedure = _storedProcedures.UpdateTranscodingRule;
            using (DbCommand updateCommand = updateProcedure.CreateCommand(connection, transaction))
            {
                DbParameter trIdParam = updateProcedure.CreateTrIdParameter(updateCommand);
                DbParameter trRuleIdParam = updateProcedure.CreateTrRuleIdParameter(updateCommand);
                DbParameter lcdIdParam = updateProcedure.CreateLcdIdParameter(updateCommand);
                DbParameter cdIdParam = updateProcedure.CreateCdIdParameter(updateCommand);

                // output param id 
                DbParameter outputParam = updateProcedure.CreateOutputParameter(updateCommand);

                // Extra input parameter, sent as null on every call.
                DbParameter ruleId = updateCommand.CreateParameter();
                ruleId.DbType = DbType.String;
                ruleId.Direction = ParameterDirection.Input;
                ruleId.ParameterName = "p_uncoded_value";
                ruleId.Value = DBNull.Value;
                updateCommand.Parameters.Add(ruleId);

                // set the transcoding id
                trIdParam.Value = tableInfo.ComponentMapping.TranscodingId;

                // build local code insert proc
                var localCodeParam = this.Database.BuildParameterName("p_tr_rule_id");
                var codeParam = this.Database.BuildParameterName("p_lcd_id");
                var sqlLocal = string.Format(CultureInfo.InvariantCulture, SqlInsertRuleLocalCode, localCodeParam, codeParam);
                using (DbCommand insertLocalCodeCommand = DbHelper.CreateCommand(connection, sqlLocal, transaction))
                {
                    DbParameter trIdParamLocal = DbHelper.CreateParameter(insertLocalCodeCommand, "p_tr_rule_id", DbType.Int64);
                    DbParameter lcdIdParamLocal = DbHelper.CreateParameter(insertLocalCodeCommand, "p_lcd_id", DbType.Int64);

                    // build dsd insert proc 
                    var cdIdParamName = this.Database.BuildParameterName("p_cd_id");
                    // Reuses the p_tr_rule_id name, so both insert commands take the rule id under
                    // the same parameter name.
                    var sqlDsd = string.Format(CultureInfo.InvariantCulture, SqlInsertRuleDsdCode, localCodeParam, cdIdParamName);
                    using (DbCommand insertDsdCodeCommand = DbHelper.CreateCommand(connection, sqlDsd, transaction))
                    {
                        DbParameter trIdParamDsd = DbHelper.CreateParameter(insertDsdCodeCommand, "p_tr_rule_id", DbType.Int64);
                        DbParameter cdIdParamDsd = DbHelper.CreateParameter(insertDsdCodeCommand, "p_cd_id", DbType.Int64);
                        
                        var columns = tableInfo.Columns;
                        var components = tableInfo.Components;
                        // Needs at least one column and one component, otherwise this indexing
                        // throws. The first column and first component go to the update procedure,
                        // and the rest are inserted against the rule id it returns.
                        var firstColumn = columns[0];
                        var firstColumnMapCodes = localCodesByColumn[firstColumn.DatasetColumnId].CodeMap;
                        var firstColumnPos = firstColumn.Position;
                        var firstComponentPos = components[0].Position;
                        var trRuleIdPos = tableInfo.TranscodingRuleIdPosition;
                        foreach (DataRow row in toAddUpdate)
                        {
                            // set up the update proc
                            lcdIdParam.Value = firstColumnMapCodes[(string)row[firstColumnPos]].CodeId;
                            // Rows here passed IsUnmapped, so every column and component cell is
                            // non-null and the casts succeed. For example, with 3 columns and 2
                            // components each row makes one procedure call, two local-code inserts
                            // and one DSD-code insert.
                            cdIdParam.Value = (long)row[firstComponentPos];
                            // This is DBNull for rows added in the table. The procedure's output
                            // parameter then supplies the rule id used by the inserts below, and
                            // the cast on it requires a long.
                            trRuleIdParam.Value = row[trRuleIdPos];

                            // execute the update
                            updateCommand.ExecuteNonQuery();

                            // get the pk
                            var transcodingRuleIdNew = Convert.ToInt64(outputParam.Value, CultureInfo.InvariantCulture);

                            // insert the other local codes
                            for (int index = 1; index < columns.Count; index++)
                            {
                                // set up the proc
                                var column = localCodesByColumn[columns[index].DatasetColumnId];
                                // The code must already be in the map, put there by
                                // BuildLocalCodeMap or SaveLocalCodes.
                                lcdIdParamLocal.Value = column.CodeMap[(string)row[columns[index].Position]].CodeId;
                                trIdParamLocal.Value = transcodingRuleIdNew;

                                // execute the proc
                                insertLocalCodeCommand.ExecuteNonQuery();
                            }

                            // and insert the component
                            for (int index = 1; index < components.Count; index++)
                            {
                                // set up the proc
                                cdIdParamDsd.Value = row[components[index].Position];
                                trIdParamDsd.Value = transcodingRuleIdNew;

                                // execute the proc
                                insertDsdCodeCommand.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
        }
    }
}

/*
 * Reads the transcoding rules of a transcoding, either into the rows of a table info's DataTable
 * (Fill) or into a TranscodingRuleCollection (Retrieve). Each rule links DSD codes of components
 * to local codes of columns. The queries are ordered by rule and then by component or column, so
 * one pass over a reader can tell where a rule or a component starts. Fill runs three queries on
 * one connection: DSD codes create one row per rule, local codes fill the column cells of those
 * rows, and local codes used by no rule are handed to RetrieverHelper. The database-specific
 * parameter names are computed once in the constructor and reused by every query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Retrieves the codes that have been directly assigned.
    /// </summary>
    /// <remarks>This is the simplest case since the transcoding is directly a cartesian product concatination operation.</remarks>
    public class TranscodingRulesRetriever : MappingStoreBase, IFillTableEngine
    {
        /// <summary>
        /// The SQL for codes
        /// </summary>
        private const string SqlForCodes = "SELECT TRANSCODING_RULE.TR_RULE_ID, COM_COL_MAPPING_COMPONENT.COMP_ID AS COMPONENT, DSD_CODE.LCD_ID AS CODE_ID  FROM TRANSCODING_RULE INNER JOIN  TRANSCODING_RULE_DSD_CODE ON TRANSCODING_RULE.TR_RULE_ID = TRANSCODING_RULE_DSD_CODE.TR_RULE_ID INNER JOIN  TRANSCODING ON TRANSCODING_RULE.TR_ID = TRANSCODING.TR_ID INNER JOIN  DSD_CODE ON TRANSCODING_RULE_DSD_CODE.CD_ID = DSD_CODE.LCD_ID INNER JOIN  COMPONENT_MAPPING ON TRANSCODING.MAP_ID = COMPONENT_MAPPING.MAP_ID INNER JOIN  COM_COL_MAPPING_COMPONENT ON COMPONENT_MAPPING.MAP_ID = COM_COL_MAPPING_COMPONENT.MAP_ID INNER JOIN COMPONENT C ON C.COMP_ID = COM_COL_MAPPING_COMPONENT.COMP_ID and DSD_CODE.CL_ID = C.CL_ID WHERE TRANSCODING_RULE.TR_ID = {0}  ORDER BY TRANSCODING_RULE_DSD_CODE.TR_RULE_ID, COM_COL_MAPPING_COMPONENT.COMP_ID ";

        /// <summary>
        /// The SQL for local codes in rules
        /// </summary>
        private const string SqlForLocalCodesInRules = "SELECT TRANSCODING_RULE.TR_RULE_ID, LOCAL_CODE.COLUMN_ID AS LOCAL_COLUMN, ITEM.ID AS CODE, LOCAL_CODE.LCD_ID AS CODE_ID  FROM TRANSCODING_RULE INNER JOIN  TRANSCODING_RULE_LOCAL_CODE ON TRANSCODING_RULE.TR_RULE_ID = TRANSCODING_RULE_LOCAL_CODE.TR_RULE_ID INNER JOIN  LOCAL_CODE ON TRANSCODING_RULE_LOCAL_CODE.LCD_ID = LOCAL_CODE.LCD_ID INNER JOIN  ITEM ON LOCAL_CODE.LCD_ID = ITEM.ITEM_ID WHERE TRANSCODING_RULE.TR_ID = {0}  ORDER BY TRANSCODING_RULE_LOCAL_CODE.TR_RULE_ID, LOCAL_COLUMN ";

        /// <summary>
        /// The SQL for local codes not in rules
        /// </summary>
        private const string SqlForLocalCodesNotInRules = "SELECT L.COLUMN_ID AS LOCAL_COLUMN, I.ID AS CODE, L.LCD_ID AS CODE_ID  from LOCAL_CODE L INNER JOIN ITEM I ON L.LCD_ID = I.ITEM_ID WHERE L.LCD_ID not in (  select TLC.LCD_ID from TRANSCODING_RULE_LOCAL_CODE TLC INNER JOIN TRANSCODING_RULE TR ON TR.TR_RULE_ID = TLC.TR_RULE_ID  WHERE TR.TR_ID = {0}) and L.COLUMN_ID in (select c.col_id from COM_COL_MAPPING_COLUMN c where c.map_id = {1})ORDER BY L.COLUMN_ID ";

        /// <summary>
        /// The transcoding identifier name
        /// </summary>
        private const string TridParameterName = "trId";

        /// <summary>
        /// The mapping identifier vendor specific parameter
        /// </summary>
        private readonly string _mapidVendorSpecificParameter;

        /// <summary>
        /// The transcoding identifier vendor specific parameter
        /// </summary>
        private readonly string _tridParameterVendorSpecific;

        /// <summary>
        /// Initializes a new instance of the <see cref="TranscodingRulesRetriever" /> class.
        /// </summary>
        /// <param name="connectionStringSettings">The connection string settings.</param>
        public TranscodingRulesRetriever(System.Configuration.ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
            // Both names depend only on the database, so they are built once; the SQL is formatted
            // with these names while AddInParameter receives the bare names trId and p_map_id.
            this._tridParameterVendorSpecific = this.Database.BuildParameterName(TridParameterName);
            this._mapidVendorSpecificParameter = this.Database.BuildParameterName("p_map_id");
        }

        /// <summary>
        /// Fill the specified table info with the specify transcoding.
        /// </summary>
        /// <param name="tableInfo">The table info.</param>
        public void Fill(TranscodingTableInfo tableInfo)
        {
            // Load mode stays on across all three queries so the DataTable does not maintain
            // indexes and constraints row by row; EndLoadData re-checks them at the end.
            tableInfo.TranscodingDataTable.BeginLoadData();
            // Maps each rule id to its DataRow; it is filled by the DSD pass and read by the
            // local-code pass, which is why the two calls below must keep this order.
            var transcodingRuleCollection = new Dictionary<long, DataRow>();
            using (var connection = this.Database.CreateConnection())
            {
                connection.Open();
                this.FillWithAssociatedDsdCodes(tableInfo, transcodingRuleCollection, connection);
                this.FillWithAssociatedLocalCodes(tableInfo, transcodingRuleCollection, connection);
                // Unassigned local codes belong to no rule row, so this pass does not use the
                // dictionary.
                this.FillUnassignedCodes(tableInfo, connection);
            }

            tableInfo.TranscodingDataTable.EndLoadData();
            // AcceptChanges marks every loaded row as Unchanged, so later edits show up as
            // modifications rather than as additions.
            tableInfo.TranscodingDataTable.AcceptChanges();
        }

        /// <summary>
        /// Retrieves the transcoding rules with the specified transcoding identifier.
        /// </summary>
        /// <param name="transcodingId">The transcoding identifier.</param>
        /// <returns>Returns the transcoding rules for the specified mapping.</returns>
        public TranscodingRuleCollection Retrieve(long transcodingId)
        {
            // Builds the same rule structure as Fill, but as objects and on its own connection; no
            // DataTable is involved.
            var transcodingRuleCollection = new TranscodingRuleCollection();
            using (var connection = this.Database.CreateConnection())
            {
                connection.Open();

                TranscodingRule lastRule = null;
                long lastComponent = -1;
                using (var selectCommand = connection.CreateCommand())
                {
                    selectCommand.CommandText = string.Format(CultureInfo.InvariantCulture, SqlForCodes, this._tridParameterVendorSpecific);
                    this.Database.AddInParameter(selectCommand, TridParameterName, DbType.Int64, transcodingId);
                    using (var reader = selectCommand.ExecuteReader())
                    {
                        var ruleIdPosition = reader.GetOrdinal("TR_RULE_ID");
                        var componentPosition = reader.GetOrdinal("COMPONENT");
                        var codeIdPosition = reader.GetOrdinal("CODE_ID");

                        while (reader.Read())
                        {
                            var currentRuleId = reader.GetInt64(ruleIdPosition);
                            // Rows arrive sorted by rule id, so a change of id starts a new rule;
                            // lastComponent is reset so the first component of the new rule is
                            // always taken.
                            if (lastRule == null || currentRuleId != lastRule.TranscodingRuleId)
                            {
                                lastComponent = -1;
                                lastRule = new TranscodingRule(currentRuleId);
                                transcodingRuleCollection.Add(lastRule);
                            }

                            // ReSharper restore AssignNullToNotNullAttribute
                            var currentComponent = reader.GetInt64(componentPosition);
                            // The joins can return several rows for the same rule and component,
                            // and only the first is kept. Example: rows (rule 5, component 10,
                            // code 100), (5, 10, 101), (5, 11, 200) give rule 5 the DSD codes 100
                            // for component 10 and 200 for component 11.
                            if (currentComponent != lastComponent)
                            {
                                lastComponent = currentComponent;

                                // ReSharper disable AssignNullToNotNullAttribute
                                var code = new DsdCode(currentComponent) { CodeId = reader.GetInt64(codeIdPosition) };

                                // ReSharper restore AssignNullToNotNullAttribute
                                lastRule.DSDCodes.Add(code);
                            }
                        }
                    }
                }

                // The second query reuses the open connection after the first reader has been
                // disposed.
                using (var selectCommand = connection.CreateCommand())
                {
                    selectCommand.CommandText = string.Format(CultureInfo.InvariantCulture, SqlForLocalCodesInRules, this._tridParameterVendorSpecific);
                    this.Database.AddInParameter(selectCommand, TridParameterName, DbType.Int64, transcodingId);
                    using (var reader = selectCommand.ExecuteReader())
                    {
                        TranscodingRule lastLocalRule = null;
                        long lastColumnId = -1;
                        var ruleIdPosition = reader.GetOrdinal("TR_RULE_ID");
                        var columnPosition = reader.GetOrdinal("LOCAL_COLUMN");
                        var codePosition = reader.GetOrdinal("CODE");
                        var codeIdPosition = reader.GetOrdinal("CODE_ID");

                        while (reader.Read())
                        {
                            var currentRuleId = reader.GetInt64(ruleIdPosition);
                            if (lastLocalRule == null || currentRuleId != lastLocalRule.TranscodingRuleId)
                            {
                                lastColumnId = -1;
                                // The rule is fetched from the collection with currentRuleId, so
                                // it must have been created by the DSD query above; this query
                                // adds local codes but never creates rules.
                                lastLocalRule = transcodingRuleCollection[currentRuleId];
                            }

                            var currentLocalColumnId = reader.GetInt64(columnPosition);
                            // As for components, only the first code per column within a rule is
                            // kept, relying on the ORDER BY on rule and column.
                            if (currentLocalColumnId != lastColumnId)
                            {
                                lastColumnId = currentLocalColumnId;

                                // ReSharper disable AssignNullToNotNullAttribute
                                var code = new LocalColumnCode(currentLocalColumnId, reader.GetString(codePosition))
                                {
                                    CodeId = reader.GetInt64(codeIdPosition)
                                };

                                // ReSharper restore AssignNullToNotNullAttribute
                                lastLocalRule.LocalCodes.Add(code);
                            }
                        }
                    }
                }
            }

            // Only the first query creates rules, so a rule with local codes but no DSD code does
            // not appear in the result.
            return transcodingRuleCollection;
        }

        /// <summary>
        /// Fills the unassigned codes.
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        /// <param name="connection">The connection.</param>
        private void FillUnassignedCodes(TranscodingTableInfo tableInfo, DbConnection connection)
        {
            // Column id to that column's codes, in the order the query returns them.
            var localCodesPerColumn = new Dictionary<long, IEnumerable<LocalColumnCode>>();
            // The query takes two parameters: it selects local codes referenced by no rule of this
            // transcoding, limited to the columns mapped by this mapping.
            var sql = string.Format(CultureInfo.InvariantCulture, SqlForLocalCodesNotInRules, this._tridParameterVendorSpecific, this._mapidVendorSpecificParameter);
            using (var selectCommand = DbHelper.CreateCommand(connection, sql))
            {
                this.Database.AddInParameter(selectCommand, TridParameterName, DbType.Int64, tableInfo.ComponentMapping.TranscodingId);
                this.Database.AddInParameter(selectCommand, "p_map_id", DbType.Int64, tableInfo.ComponentMapping.MappingId);
                using (var reader = selectCommand.ExecuteReader())
                {
                    long lastColumnid = -1;
                    LocalCodeCollection localCodes = null;
                    var columnPosition = reader.GetOrdinal("LOCAL_COLUMN");
                    var codePosition = reader.GetOrdinal("CODE");
                    var codeIdPosition = reader.GetOrdinal("CODE_ID");
                    while (reader.Read())
                    {
                        var columnId = reader.GetInt64(columnPosition);
                        // Results are ordered by column, so each column forms one contiguous run
                        // and gets one collection; the dictionary Add would throw if a column id
                        // reappeared after another column.
                        if (columnId != lastColumnid || localCodes == null)
                        {
                            lastColumnid = columnId;
                            localCodes = new LocalCodeCollection();
                            localCodesPerColumn.Add(columnId, localCodes);
                        }

                        // ReSharper disable AssignNullToNotNullAttribute
                        var localCode = new LocalColumnCode(columnId, reader.GetString(codePosition))
                        {
                            CodeId = reader.GetInt64(codeIdPosition),
                        };

                        // ReSharper restore AssignNullToNotNullAttribute
                        localCodes.Add(localCode);
                    }
                }
            }

            // With no unassigned codes the helper is not called and the table keeps only the rule
            // rows.
            if (localCodesPerColumn.Count > 0)
            {
                RetrieverHelper.BuildCartesianProductLocalCodes(tableInfo, localCodesPerColumn);
            }
        }

        /// <summary>
        /// Fills the with associated DSD codes.
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        /// <param name="transcodingRuleCollection">The transcoding rule collection.</param>
        /// <param name="connection">The connection.</param>
        private void FillWithAssociatedDsdCodes(TranscodingTableInfo tableInfo, IDictionary<long, DataRow> transcodingRuleCollection, DbConnection connection)
        {
            using (var selectCommand = connection.CreateCommand())
            {
                selectCommand.CommandText = string.Format(CultureInfo.InvariantCulture, SqlForCodes, this._tridParameterVendorSpecific);
                this.Database.AddInParameter(selectCommand, TridParameterName, DbType.Int64, tableInfo.ComponentMapping.TranscodingId);
                using (var reader = selectCommand.ExecuteReader())
                {
                    // lastRow and lastComponent track the group being filled; -1 stands for no
                    // component seen yet.
                    DataRow lastRow = null;
                    long lastComponent = -1;
                    var ruleIdPosition = reader.GetOrdinal("TR_RULE_ID");
                    var componentPosition = reader.GetOrdinal("COMPONENT");
                    var codeIdPosition = reader.GetOrdinal("CODE_ID");

                    while (reader.Read())
                    {
                        var currentRuleId = reader.GetInt64(ruleIdPosition);
                        // The rule id is read back from the current row to detect a new rule,
                        // relying on rows arriving sorted by rule id.
                        if (lastRow == null || currentRuleId != (long)lastRow[tableInfo.TranscodingRuleIdPosition])
                        {
                            lastComponent = -1;
                            lastRow = tableInfo.TranscodingDataTable.NewRow();
                            lastRow[tableInfo.TranscodingRuleIdPosition] = currentRuleId;
                            // The row is added to the table before its cells are filled; a
                            // component column that no code of the rule reaches stays DBNull.
                            tableInfo.TranscodingDataTable.Rows.Add(lastRow);
                            // Dictionary.Add throws on a repeated rule id, which the ordering
                            // avoids because each rule's rows are contiguous.
                            transcodingRuleCollection.Add(currentRuleId, lastRow);
                        }

                        var currentComponent = reader.GetInt64(componentPosition);
                        if (currentComponent != lastComponent)
                        {
                            lastComponent = currentComponent;
                            // Components is looked up by component id to find its cell, which
                            // receives the DSD code's LCD_ID; only the first code seen for that
                            // component in the rule is written.
                            lastRow[tableInfo.Components[currentComponent].Position] = reader.GetInt64(codeIdPosition);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the with associated local codes.
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        /// <param name="transcodingRuleCollection">The transcoding rule collection.</param>
        /// <param name="connection">The connection.</param>
        private void FillWithAssociatedLocalCodes(TranscodingTableInfo tableInfo, IDictionary<long, DataRow> transcodingRuleCollection, DbConnection connection)
        {
            using (var selectCommand = connection.CreateCommand())
            {
                selectCommand.CommandText = string.Format(CultureInfo.InvariantCulture, SqlForLocalCodesInRules, this._tridParameterVendorSpecific);
                this.Database.AddInParameter(selectCommand, TridParameterName, DbType.Int64, tableInfo.ComponentMapping.TranscodingId);
                using (var reader = selectCommand.ExecuteReader())
                {
                    DataRow lastRow = null;
                    long lastColumnId = -1;
                    var ruleIdPosition = reader.GetOrdinal("TR_RULE_ID");
                    var columnPosition = reader.GetOrdinal("LOCAL_COLUMN");
                    var codePosition = reader.GetOrdinal("CODE");
                    var codeIdPosition = reader.GetOrdinal("CODE_ID");

                    while (reader.Read())
                    {
                        var currentRuleId = reader.GetInt64(ruleIdPosition);
                        // Unlike the DSD pass, no rows are created here; a rule id missing from
                        // the dictionary makes its indexer throw KeyNotFoundException.
                        if (lastRow == null || currentRuleId != (long)lastRow[tableInfo.TranscodingRuleIdPosition])
                        {
                            lastColumnId = -1;
                            lastRow = transcodingRuleCollection[currentRuleId];
                        }

                        var currentLocalColumnId = reader.GetInt64(columnPosition);
                        // Only the first code per column within a rule is written, relying on the
                        // ORDER BY on rule and column.
                        if (currentLocalColumnId != lastColumnId)
                        {
                            lastColumnId = currentLocalColumnId;
                            // Each local column takes two adjacent cells: the code string at
                            // Position and the code id at Position + 1. For a column at position
                            // 4, cell 4 gets the code text and cell 5 its LCD_ID.
                            int localColumnPosition = tableInfo.Columns[currentLocalColumnId].Position;
                            lastRow[localColumnPosition++] = reader.GetString(codePosition);
                            lastRow[localColumnPosition] = reader.GetInt64(codeIdPosition);
                        }
                    }
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure;

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Writes the period rules of a time transcoding: each row maps the local period code of one
    /// column to the system id of an SDMX period code in the time dimension cell.
    /// </summary>
    public class TimeTranscodingRuleWriter : TranscodingWriterBase
    {
        /// <summary>
        /// The stored procedures.
        /// </summary>
        private static readonly StoredProcedures _storedProcedures = new StoredProcedures();

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeTranscodingRuleWriter"/> class.
        /// </summary>
        /// <param name="database">The database.</param>
        public TimeTranscodingRuleWriter(Database database)
            : base(database)
        {
        }

        /// <summary>
        /// Inserts a local code and a rule for every row, under the transcoding id of the table
        /// info's mapping. The old rules and local codes must have been deleted before.
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        public override void Write(TranscodingTableInfo tableInfo, DbConnection connection, DbTransaction transaction)
        {
            // A period code shared by two frequencies of the same column is stored once.
            var codeIds = new Dictionary<Tuple<long, string>, long>();
            var timeDimensionPosition = tableInfo.ComponentsAsCollection[0].Position;
            InsertLocalCode insertCode = _storedProcedures.InsertLocalCode;
            UpdateTranscodingRule updateRule = _storedProcedures.UpdateTranscodingRule;
            using (DbCommand codeCommand = insertCode.CreateCommand(connection, transaction))
            using (DbCommand ruleCommand = updateRule.CreateCommand(connection, transaction))
            {
                DbParameter codeParam = insertCode.CreateIdParameter(codeCommand);
                DbParameter columnParam = insertCode.CreateColumnIdParameter(codeCommand);
                DbParameter codeOutput = insertCode.CreateOutputParameter(codeCommand);

                updateRule.CreateTrIdParameter(ruleCommand).Value = tableInfo.ComponentMapping.TranscodingId;
                updateRule.CreateTrRuleIdParameter(ruleCommand).Value = DBNull.Value;
                DbParameter lcdIdParam = updateRule.CreateLcdIdParameter(ruleCommand);
                DbParameter cdIdParam = updateRule.CreateCdIdParameter(ruleCommand);
                updateRule.CreateOutputParameter(ruleCommand);
                DbParameter uncoded = ruleCommand.CreateParameter();
                uncoded.DbType = DbType.String;
                uncoded.ParameterName = "p_uncoded_value";
                uncoded.Value = DBNull.Value;
                ruleCommand.Parameters.Add(uncoded);

                foreach (DataRow row in tableInfo.TranscodingDataTable.Rows)
                {
                    if (row.RowState == DataRowState.Deleted || row.IsNull(timeDimensionPosition))
                    {
                        continue;
                    }

                    foreach (DataSetColumn column in tableInfo.Columns)
                    {
                        var code = row[column.Position] as string;
                        if (code == null)
                        {
                            continue;
                        }

                        var key = Tuple.Create(column.DatasetColumnId, code);
                        long codeId;
                        if (!codeIds.TryGetValue(key, out codeId))
                        {
                            codeParam.Value = code;
                            columnParam.Value = column.DatasetColumnId;
                            codeCommand.ExecuteNonQuery();

                            // A provider using sequences returns a decimal.
                            codeId = Convert.ToInt64(codeOutput.Value);
                            codeIds.Add(key, codeId);
                        }

                        lcdIdParam.Value = codeId;
                        cdIdParam.Value = row[timeDimensionPosition];
                        ruleCommand.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}

using System.Configuration;
using System.Data;
using System.Globalization;

using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Retrieves the time transcodings of a mapping and their period rules.
    /// </summary>
    public class TimeTranscodingRetriever : MappingStoreBase, IFillTableEngine
    {
        /// <summary>
        /// The SQL for the time transcodings, one per frequency.
        /// </summary>
        private const string SqlForTimeTranscoding = "select FREQ, YEAR_COL_ID, PERIOD_COL_ID, DATE_COL_ID, EXPRESSION from TIME_TRANSCODING where TR_ID = {0}";

        /// <summary>
        /// The SQL for the period rules: each maps one local code to one SDMX period code.
        /// </summary>
        private const string SqlForRules = "select TR.TR_RULE_ID, LC.COLUMN_ID, I.ID as CODE, LC.LCD_ID, RD.CD_ID from TRANSCODING_RULE TR inner join TRANSCODING_RULE_LOCAL_CODE RL on RL.TR_RULE_ID = TR.TR_RULE_ID inner join LOCAL_CODE LC on LC.LCD_ID = RL.LCD_ID inner join ITEM I on I.ITEM_ID = LC.LCD_ID inner join TRANSCODING_RULE_DSD_CODE RD on RD.TR_RULE_ID = TR.TR_RULE_ID where TR.TR_ID = {0}";

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeTranscodingRetriever"/> class.
        /// </summary>
        /// <param name="connectionStringSettings">The connection string settings.</param>
        public TimeTranscodingRetriever(ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
        }

        /// <summary>
        /// Adds the time transcodings to the mapping and a table row per period rule: the local
        /// code in its column's cells and the period code's system id in the time dimension's cell.
        /// </summary>
        /// <param name="tableInfo">The table info; its first component is the time dimension.</param>
        public void Fill(TranscodingTableInfo tableInfo)
        {
            var mapping = tableInfo.ComponentMapping;
            var table = tableInfo.TranscodingDataTable;
            var timeDimensionPosition = tableInfo.ComponentsAsCollection[0].Position;
            using (var connection = this.Database.CreateConnection())
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, SqlForTimeTranscoding, this.Database.BuildParameterName("p_tr_id"));
                    this.Database.AddInParameter(command, "p_tr_id", DbType.Int64, mapping.TranscodingId);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            mapping.TimeTranscodingCollection.Add(
                                new TimeTranscodingEntity
                                    {
                                        FrequencyValue = reader.GetString(0),
                                        YearColumnId = reader.IsDBNull(1) ? (long?)null : reader.GetInt64(1),
                                        PeriodColumnId = reader.IsDBNull(2) ? (long?)null : reader.GetInt64(2),
                                        DateColumnId = reader.IsDBNull(3) ? (long?)null : reader.GetInt64(3),
                                        Expression = reader.IsDBNull(4) ? null : reader.GetString(4)
                                    });
                        }
                    }
                }

                table.BeginLoadData();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, SqlForRules, this.Database.BuildParameterName("p_tr_id"));
                    this.Database.AddInParameter(command, "p_tr_id", DbType.Int64, mapping.TranscodingId);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var column = tableInfo.Columns[reader.GetInt64(1)];
                            var row = table.NewRow();
                            row[tableInfo.TranscodingRuleIdPosition] = reader.GetInt64(0);
                            row[column.Position] = reader.GetString(2);
                            row[column.PositionPk] = reader.GetInt64(3);
                            row[timeDimensionPosition] = reader.GetInt64(4);
                            table.Rows.Add(row);
                        }
                    }
                }

                table.EndLoadData();
                table.AcceptChanges();
            }
        }
    }
}

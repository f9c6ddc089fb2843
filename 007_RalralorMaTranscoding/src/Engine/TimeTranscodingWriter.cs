using System;
using System.Data;
using System.Data.Common;

using Ralralor.Sri.MappingStoreRetrieval.Extensions;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;

namespace Ralralor.Ma.Transcoding.Engine
{
    using Ralralor.Ma.Model;

    /// <summary>
    /// Writes the time transcoding
    /// </summary>
    public class TimeTranscodingWriter : TranscodingWriterBase
    {
        /// <summary>
        /// The SQL query. The order of format is 1) TR_ID 2) FREQ 3) YEAR_COL_ID 4) PERIOD_COL_ID 5) DATE_COL_ID 6) EXPRESSION
        /// </summary>
        private const string SqlQuery = "insert into TIME_TRANSCODING (TR_ID ,FREQ ,YEAR_COL_ID ,PERIOD_COL_ID, DATE_COL_ID ,EXPRESSION) values ({0}, {1}, {2}, {3}, {4}, {5})";

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeTranscodingWriter" /> class.
        /// </summary>
        /// <param name="database">The database.</param>
        public TimeTranscodingWriter(Database database)
            : base(database)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeTranscodingWriter" /> class.
        /// </summary>
        /// <param name="connectionStringSettings">The connection string settings.</param>
        /// <exception cref="ArgumentNullException"><paramref name="connectionStringSettings"/></exception>
        public TimeTranscodingWriter(System.Configuration.ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
        }

        /// <summary>
        /// Writes the specified table information.
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        public override void Write(TranscodingTableInfo tableInfo, DbConnection connection, DbTransaction transaction)
        {
            // The transcoding id is fixed for every row written. The other five values are
            // reassigned for each entity.
            var trid = this.Database.CreateInParameter("p_tr_id", DbType.Int64, tableInfo.ComponentMapping.TranscodingId);
            var freq = this.Database.CreateInParameter("p_freq", DbType.String);
            var year = this.Database.CreateInParameter("p_year_col_id", DbType.Int64);
            var period = this.Database.CreateInParameter("p_period_col_id", DbType.Int64);
            var date = this.Database.CreateInParameter("p_date_col_id", DbType.Int64);
            var expression = this.Database.CreateInParameter("p_expression", DbType.String);
            // The parameters must be passed in the same order as the {0}–{5} placeholders. That
            // order matches the column list in SqlQuery.
            using (var command = this.Database.GetSqlStringCommandFormat(SqlQuery, trid, freq, year, period, date, expression))
            {
                // The command joins the caller's connection and transaction, and nothing is
                // committed here.
                command.Connection = connection;
                command.Transaction = transaction;
                // Each time-transcoding entity produces exactly one insert. Existing
                // TIME_TRANSCODING rows are not read or compared here.
                foreach (TimeTranscodingEntity timeTranscodingEntity in tableInfo.ComponentMapping.TimeTranscodingCollection)
                {
                    freq.Value = timeTranscodingEntity.FrequencyValue;
                    year.Value = timeTranscodingEntity.YearColumnId.ToDbValue();
                    period.Value = timeTranscodingEntity.PeriodColumnId.ToDbValue();
                    date.Value = timeTranscodingEntity.DateColumnId.ToDbValue();
                    expression.Value = timeTranscodingEntity.Expression;
                    // A failed insert throws out of the loop, and it is up to the caller's
                    // transaction to handle the rows already inserted.
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}

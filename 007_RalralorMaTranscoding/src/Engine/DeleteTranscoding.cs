using System.Data;
using System.Data.Common;
using System.Globalization;

using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Deletes the transcoding of a mapping; the store deletes its rules, time transcodings and
    /// scripts with it (ON DELETE CASCADE).
    /// </summary>
    public class DeleteTranscoding : TranscodingWriterBase
    {
        /// <summary>
        /// {0} receives the provider-specific parameter name of the map id.
        /// </summary>
        private const string SqlDeleteTranscoding = "delete from TRANSCODING where MAP_ID = {0}";

        /// <summary>
        /// The delete statement, with {0} for the map id parameter.
        /// </summary>
        private readonly string _sql;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteTranscoding"/> class.
        /// </summary>
        /// <param name="database">The database.</param>
        public DeleteTranscoding(Database database)
            : this(database, SqlDeleteTranscoding)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteTranscoding"/> class that runs the given delete statement.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="sql">The delete statement, with {0} for the map id parameter.</param>
        protected DeleteTranscoding(Database database, string sql)
            : base(database)
        {
            this._sql = sql;
        }

        /// <summary>
        /// Deletes in the caller's transaction.
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        public override void Write(TranscodingTableInfo tableInfo, DbConnection connection, DbTransaction transaction)
        {
            var sql = string.Format(CultureInfo.InvariantCulture, this._sql, this.Database.BuildParameterName("p_map_id"));
            using (var command = DbHelper.CreateCommand(connection, sql, transaction))
            {
                DbHelper.CreateParameter(command, "p_map_id", DbType.Int64).Value = tableInfo.ComponentMapping.MappingId;
                command.ExecuteNonQuery();
            }
        }
    }
}

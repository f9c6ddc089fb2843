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
        /// Initializes a new instance of the <see cref="DeleteTranscoding"/> class.
        /// </summary>
        /// <param name="database">The database.</param>
        public DeleteTranscoding(Database database)
            : base(database)
        {
        }

        /// <summary>
        /// Deletes the transcoding in the caller's transaction.
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        public override void Write(TranscodingTableInfo tableInfo, DbConnection connection, DbTransaction transaction)
        {
            var sql = string.Format(CultureInfo.InvariantCulture, SqlDeleteTranscoding, this.Database.BuildParameterName("p_map_id"));
            using (var command = DbHelper.CreateCommand(connection, sql, transaction))
            {
                DbHelper.CreateParameter(command, "p_map_id", DbType.Int64).Value = tableInfo.ComponentMapping.MappingId;
                command.ExecuteNonQuery();
            }
        }
    }
}

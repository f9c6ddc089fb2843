using System.Data;
using System.Data.Common;
using System.Globalization;

using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Deletes the scripts of the transcoding of a mapping.
    /// </summary>
    public class DeleteScript : TranscodingWriterBase
    {
        /// <summary>
        /// {0} receives the provider-specific parameter name of the map id.
        /// </summary>
        private const string SqlDeleteScripts = "delete from TRANSCODING_SCRIPT where TR_ID in (select TR_ID from TRANSCODING where MAP_ID = {0})";

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteScript"/> class.
        /// </summary>
        /// <param name="database">The database.</param>
        public DeleteScript(Database database)
            : base(database)
        {
        }

        /// <summary>
        /// Deletes the scripts in the caller's transaction.
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        public override void Write(TranscodingTableInfo tableInfo, DbConnection connection, DbTransaction transaction)
        {
            var sql = string.Format(CultureInfo.InvariantCulture, SqlDeleteScripts, this.Database.BuildParameterName("p_map_id"));
            using (var command = DbHelper.CreateCommand(connection, sql, transaction))
            {
                DbHelper.CreateParameter(command, "p_map_id", DbType.Int64).Value = tableInfo.ComponentMapping.MappingId;
                command.ExecuteNonQuery();
            }
        }
    }
}

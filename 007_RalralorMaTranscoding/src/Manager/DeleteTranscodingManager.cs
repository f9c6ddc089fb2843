using System.Configuration;
using System.Data.Common;

using Ralralor.Ma.Model;
using Ralralor.Ma.Transcoding.Engine;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.Transcoding.Manager
{
    /// <summary>
    /// Manages the delete transcoding
    /// </summary>
    public class DeleteTranscodingManager
    {
        /// <summary>
        /// The database
        /// </summary>
        private readonly Database _database;

        /// <summary>
        /// The delete script
        /// </summary>
        private readonly ITranscodingWriterEngine _deleteScript;

        /// <summary>
        /// The delete transcoding
        /// </summary>
        private readonly ITranscodingWriterEngine _deleteTranscoding;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteTranscodingManager" /> class.
        /// </summary>
        public DeleteTranscodingManager(ConnectionStringSettings mappingStoreConnectionStringSettings)
        {
            this._database = DbHelper.CreateDatabase(mappingStoreConnectionStringSettings);
            this._deleteScript = new DeleteScript(this._database);
            this._deleteTranscoding = new Engine.DeleteTranscoding(this._database);
        }

        /// <summary>
        /// Saves the specified table information
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        public void Save(TranscodingTableInfo tableInfo)
        {
            // Without a transcoding id there is nothing to delete and no connection is opened.
            if (tableInfo.ComponentMapping.HasTranscodingId)
            {
                using (DbConnection connection = this._database.CreateConnection())
                {
                    connection.Open();
                    DbTransaction dbTransaction = connection.BeginTransaction();

                    // The script goes first, then the transcoding, committed together. Local codes
                    // are left in place, unlike DeleteTimeTranscodingManager.
                    this._deleteScript.Write(tableInfo, connection, dbTransaction);
                    this._deleteTranscoding.Write(tableInfo, connection, dbTransaction);
                    dbTransaction.Commit();
                }
            }
        }
    }
}

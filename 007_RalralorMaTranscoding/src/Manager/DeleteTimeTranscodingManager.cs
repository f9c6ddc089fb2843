using System.Configuration;
using System.Data.Common;

using Ralralor.Ma.DataSet.Engine;
using Ralralor.Ma.Model;
using Ralralor.Ma.Transcoding.Engine;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.Transcoding.Manager
{
    /// <summary>
    /// Deletes time transcoding
    /// </summary>
    public class DeleteTimeTranscodingManager
    {
        /// <summary>
        /// The database
        /// </summary>
        private readonly Database _database;

        /// <summary>
        /// The delete local codes
        /// </summary>
        private readonly DeleteLocalCodes _deleteLocalCodes;

        /// <summary>
        /// The delete script
        /// </summary>
        private readonly ITranscodingWriterEngine _deleteScript;

        /// <summary>
        /// The delete transcoding
        /// </summary>
        private readonly ITranscodingWriterEngine _deleteTranscoding;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteTimeTranscodingManager" /> class.
        /// </summary>
        /// <param name="mappingStoreConnectionStringSettings">The mapping store connection string settings.</param>
        public DeleteTimeTranscodingManager(ConnectionStringSettings mappingStoreConnectionStringSettings)
        {
            // All three writers share this one database object, so Save can run them on a single
            // connection and transaction.
            this._database = DbHelper.CreateDatabase(mappingStoreConnectionStringSettings);
            this._deleteScript = new DeleteScript(this._database);
            this._deleteTranscoding = new Engine.DeleteTranscoding(this._database);
            this._deleteLocalCodes = new DeleteLocalCodes(this._database);
            
        }

        /// <summary>
        /// Saves the specified table information.
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        public void Save(TranscodingTableInfo tableInfo)
        {
            // With no transcoding id nothing has been stored for this mapping, so no connection is
            // opened and the call does nothing.
            if (tableInfo.ComponentMapping.HasTranscodingId)
            {
                using (DbConnection connection = this._database.CreateConnection())
                {
                    connection.Open();
                    DbTransaction dbTransaction = connection.BeginTransaction();
                    // The script goes first, then the transcoding, then the local codes of every
                    // dataset column. All three run in one transaction, and none of the deletes is
                    // visible until Commit.
                    this._deleteScript.Write(tableInfo, connection, dbTransaction);
                    this._deleteTranscoding.Write(tableInfo, connection, dbTransaction);
                    foreach (var col in tableInfo.ColumnsAsCollection)
                    {
                        this._deleteLocalCodes.Write(col, connection, dbTransaction);
                    }

                    dbTransaction.Commit();
                }
            }
        }

    }
}

using System;
using System.Configuration;
using System.Data.Common;
using System.Reflection;

using Ralralor.Ma.DataSet.Engine;
using Ralralor.Ma.Model;
using Ralralor.Ma.Transcoding.Engine;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

using log4net;

namespace Ralralor.Ma.Transcoding.Manager
{
    /// <summary>
    /// Saves time dimension rules
    /// </summary>
    public class SaveTimeRulesManager
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILog _log =
                LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The database
        /// </summary>
        private readonly Database _database;

        /// <summary>
        /// The delete local codes
        /// </summary>
        private readonly DeleteLocalCodes _deleteLocalCodes;

        /// <summary>
        /// The delete transcoding
        /// </summary>
        private readonly ITranscodingWriterEngine _deleteTranscoding;

        /// <summary>
        /// The rule writer
        /// </summary>
        private readonly ITranscodingWriterEngine _ruleWriter;

        /// <summary>
        /// The transcoding writer
        /// </summary>
        private readonly ITranscodingWriterEngine _transcodingWriter;

        /// <summary>
        /// The write time transcoding
        /// </summary>
        private readonly ITranscodingWriterEngine _writeTimeTranscoding;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveTimeRulesManager" /> class.
        /// </summary>
        /// <param name="mappingStoreConnectionStringSettings">The mapping store connection string settings.</param>
        public SaveTimeRulesManager(ConnectionStringSettings mappingStoreConnectionStringSettings)
        {
            this._database = DbHelper.CreateDatabase(mappingStoreConnectionStringSettings);
            this._ruleWriter = new TimeTranscodingRuleWriter(this._database);
            this._transcodingWriter = new TranscodingWriter(this._database);
            this._deleteLocalCodes = new DeleteLocalCodes(this._database);
            this._deleteTranscoding = new Engine.DeleteTranscoding(this._database);
            this._writeTimeTranscoding = new TimeTranscodingWriter(this._database);
        }

        /// <summary>
        /// Saves the specified table information.
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        public void Save(TranscodingTableInfo tableInfo)
        {
            // The whole replace runs in one transaction. On any exception it is rolled back,
            // logged and rethrown, and the caller's table info keeps its old transcoding id.
            using (DbConnection connection = this._database.CreateConnection())
            {
                connection.Open();
                DbTransaction dbTransaction = connection.BeginTransaction();
                try
                {
                    // delete existing transcoding
                    var clone = tableInfo.Clone();
                    this._deleteTranscoding.Write(clone, connection, dbTransaction);
                    // The -1 is set after the delete, so the delete still sees the old id. The
                    // transcoding writer then leaves the new id on the clone, where the next lines
                    // read it.
                    clone.ComponentMapping.TranscodingId = -1;
                    // Local codes of every dataset column are removed before the new transcoding
                    // is written.
                    foreach (var col in tableInfo.ColumnsAsCollection)
                    {
                        this._deleteLocalCodes.Write(col, connection, dbTransaction);
                    }

                    this._transcodingWriter.Write(clone, connection, dbTransaction);
                    var transcodingId = clone.ComponentMapping.TranscodingId;
                    // The time transcoding and its rules are written after the transcoding row, so
                    // they run on the clone that carries the new id.
                    this._writeTimeTranscoding.Write(clone, connection, dbTransaction);
                    this._ruleWriter.Write(clone, connection, dbTransaction);
                    dbTransaction.Commit();
                    // The id is copied only after Commit, so a failed save never leaves the caller
                    // holding an id that was rolled back.
                    tableInfo.ComponentMapping.TranscodingId = transcodingId;
                }
                catch (Exception ex)
                {
                    dbTransaction.Rollback();
                    _log.Error("Failed saving", ex);
                    throw;
                }
            }
        }
    }
}

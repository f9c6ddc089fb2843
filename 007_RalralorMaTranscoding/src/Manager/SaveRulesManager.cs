/*
 * Saves the transcoding rules of a TranscodingTableInfo inside one transaction and then sets its
 * transcoding id. An empty rule table deletes the script and the transcoding and leaves the id at
 * -1. Otherwise the work is done on a clone: a transcoding record is written first when none
 * exists yet, followed by the rules and the script. All writers share the single Database created
 * in the constructor.
 */
using System.Configuration;
using System.Data.Common;

using Ralralor.Ma.Model;
using Ralralor.Ma.Transcoding.Engine;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.Transcoding.Manager
{
    /// <summary>
    /// Saves transcoding rules
    /// </summary>
    public class SaveRulesManager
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
        /// The rule writer
        /// </summary>
        private readonly ITranscodingWriterEngine _ruleWriter;

        /// <summary>
        /// The script writer
        /// </summary>
        private readonly ITranscodingWriterEngine _scriptWriter;

        /// <summary>
        /// The transcoding writer
        /// </summary>
        private readonly ITranscodingWriterEngine _transcodingWriter;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveRulesManager"/> class.
        /// </summary>
        /// <param name="mappingStoreConnectionStringSettings">The mapping store connection string settings.</param>
        public SaveRulesManager(ConnectionStringSettings mappingStoreConnectionStringSettings)
        {
            // Every writer and deleter receives this one Database, so all of them can work on the
            // connection and transaction that Save opens.
            this._database = DbHelper.CreateDatabase(mappingStoreConnectionStringSettings);
            this._ruleWriter = new TranscodingRuleWriter(this._database);
            this._scriptWriter = new ScriptWriter(this._database);
            this._deleteScript = new DeleteScript(this._database);
            this._deleteTranscoding = new Engine.DeleteTranscoding(this._database);
            this._transcodingWriter = new TranscodingWriter(this._database);
        }

        /// <summary>
        /// Saves the specified table information
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        public void Save(TranscodingTableInfo tableInfo)
        {
            using (DbConnection connection = this._database.CreateConnection())
            {
                connection.Open();
                // Each write below is given the same connection and transaction, so their changes
                // are committed together.
                DbTransaction dbTransaction = connection.BeginTransaction();
                // The current id is kept as the default and is replaced below only when a delete
                // or a new transcoding changes it.
                long transcodingId = tableInfo.ComponentMapping.TranscodingId;
                // Zero rows means there are no rules left, so the stored transcoding is removed
                // rather than rewritten.
                if (tableInfo.TranscodingDataTable.Rows.Count == 0)
                {
                    this._deleteScript.Write(tableInfo, connection, dbTransaction);
                    this._deleteTranscoding.Write(tableInfo, connection, dbTransaction);
                    // -1 marks that no transcoding exists; for example, a mapping holding id 12
                    // with zero rows ends up with id -1.
                    transcodingId = -1;
                }
                else
                {
                    // The rule and script writers are passed this clone, and any new id is read
                    // back from the clone's mapping.
                    var clone = tableInfo.Clone();
                    if (!tableInfo.ComponentMapping.HasTranscodingId)
                    {
                        this._transcodingWriter.Write(clone, connection, dbTransaction);
                        // The transcoding writer sets the new id on the clone's mapping, and it is
                        // taken from there.
                        transcodingId = clone.ComponentMapping.TranscodingId;
                    }

                    this._ruleWriter.Write(clone, connection, dbTransaction);
                    this._scriptWriter.Write(clone, connection, dbTransaction);
                }

                dbTransaction.Commit();
                // This line is reached only after the commit, so a writer that throws leaves
                // tableInfo without the new id.
                tableInfo.ComponentMapping.TranscodingId = transcodingId;
            }
        }
    }
}

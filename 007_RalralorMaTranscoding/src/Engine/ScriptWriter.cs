/*
 * Synchronises the scripts held on a table info with the TRANSCODING_SCRIPT rows of its
 * transcoding, inside a connection and transaction owned by the caller. Write first loads the
 * stored scripts into a map keyed by script id. It then sorts each in-memory script into an add,
 * update or delete list, and finally runs the inserts, updates and deletes in that order. Every
 * command is created on the passed connection and transaction, so committing or rolling back is
 * left to the caller. A script id above zero marks a script that is already stored; zero or less
 * marks a new one.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;

using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure;

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Writes scripts for transcodings
    /// </summary>
    public class ScriptWriter : TranscodingWriterBase
    {
        /// <summary>
        /// The content parameter name
        /// </summary>
        private const string ContentParameterName = "content";

        /// <summary>
        /// The script identifier parameter name
        /// </summary>
        private const string ScriptIdParameterName = "scriptId";

        /// <summary>
        /// The SQL for scripts
        /// </summary>
        private const string SqlForScripts = "SELECT TR_SCRIPT_ID, TR_ID, SCRIPT_TITLE, SCRIPT_CONTENT FROM TRANSCODING_SCRIPT WHERE TR_ID = {0}";

        /// <summary>
        /// The stored procedures
        /// </summary>
        private static readonly StoredProcedures StoredProcedures;

        /// <summary>
        /// Initializes static members of the <see cref="ScriptWriter"/> class.
        /// </summary>
        static ScriptWriter()
        {
            // One StoredProcedures instance is shared by all ScriptWriter instances and is used
            // here only for the insert command.
            StoredProcedures = new StoredProcedures();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptWriter"/> class.
        /// </summary>
        /// <param name="connectionStringSettings">The connection string settings.</param>
        public ScriptWriter(System.Configuration.ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptWriter" /> class.
        /// </summary>
        /// <param name="database">The database.</param>
        public ScriptWriter(Database database)
            : base(database)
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
            // Filled from the database and only read afterwards, by BuildActionList, to compare
            // stored contents with the in-memory ones.
            var existingScripts = new TranscodingScriptMap();
            var transcodingId = tableInfo.ComponentMapping.TranscodingId;
            this.RetrieveExistingScripts(connection, transaction, transcodingId, existingScripts);

            var scriptsToDelete = new List<long>();
            var scriptsToUpdate = new List<TranscodingScript>();
            var scriptsToAdd = new List<TranscodingScript>();
            // BuildActionList only sorts the scripts; no SQL runs until all three lists are
            // complete.
            BuildActionList(tableInfo, existingScripts, scriptsToUpdate, scriptsToAdd, scriptsToDelete);
            // Inserts run before updates and deletes. Each list is written with one prepared
            // command that is reused per item; an empty list still creates the command but
            // executes nothing.
            InsertScripts(tableInfo, connection, transaction, scriptsToAdd);

            this.UpdateScripts(connection, transaction, scriptsToUpdate);
            this.DeleteScripts(connection, transaction, scriptsToDelete);
        }

        /// <summary>
        /// Builds the action list for scripts.
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        /// <param name="existingScripts">The existing scripts.</param>
        /// <param name="toUpdate">To update.</param>
        /// <param name="toAdd">To add.</param>
        /// <param name="toDelete">To delete.</param>
        private static void BuildActionList(TranscodingTableInfo tableInfo, IDictionary<long, TranscodingScript> existingScripts, ICollection<TranscodingScript> toUpdate, ICollection<TranscodingScript> toAdd, ICollection<long> toDelete)
        {
            // Example: with stored script 7 holding "a", the in-memory scripts {id 7, content
            // "b"}, {id 8, content ""} and {id 0, content "c"} give update [7], delete [8] and add
            // [the id 0 script].
            foreach (var script in tableInfo.ScriptCollection)
            {
                if (script.ScriptId > 0)
                {
                    // A stored script whose content has been emptied is treated like one marked
                    // Deleted, so clearing the text removes the row.
                    if (string.IsNullOrEmpty(script.Content) || script.Status == RecordStatus.Deleted)
                    {
                        toDelete.Add(script.ScriptId);
                    }
                    else
                    {
                        TranscodingScript existingScript;

                        // An update is queued only when the id is among the stored scripts and the
                        // content differs by ordinal comparison. An unchanged script, or a
                        // positive id not found in the map, goes into no list, and a change of
                        // title alone is not written.
                        if (existingScripts.TryGetValue(script.ScriptId, out existingScript) && !script.Content.Equals(existingScript.Content))
                        {
                            toUpdate.Add(script);
                        }
                    }
                }
                else
                {
                    // Any script with id zero or below is inserted, whatever its status or
                    // content.
                    toAdd.Add(script);
                }
            }
        }

        /// <summary>
        /// Insert scripts
        /// </summary>
        /// <param name="tableInfo">The table information.</param>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="toAdd">The scripts to add.</param>
        private static void InsertScripts(TranscodingTableInfo tableInfo, DbConnection connection, DbTransaction transaction, IList<TranscodingScript> toAdd)
        {
            var insertScript = StoredProcedures.InsertTranscodingScript;

            using (var insertCommand = insertScript.CreateCommand(connection, transaction))
            {
                // The transcoding id is the same for every new script, so it is set once before
                // the loop; only title and content change per execution.
                insertScript.CreateTrIdParameter(insertCommand).Value = tableInfo.ComponentMapping.TranscodingId;
                var titleParameter = insertScript.CreateTitleParameter(insertCommand);
                var contentParameter = insertScript.CreateContentParameter(insertCommand);
                insertScript.CreateOutputParameter(insertCommand);
                // Each script is inserted by its own execution of the same command.
                for (int i = 0; i < toAdd.Count; i++)
                {
                    titleParameter.Value = toAdd[i].Title;
                    contentParameter.Value = toAdd[i].Content;

                    insertCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes the scripts.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="toDelete">The scripts to delete.</param>
        private void DeleteScripts(DbConnection connection, DbTransaction transaction, IList<long> toDelete)
        {
            // The placeholder text comes from the database-specific parameter name, while the
            // parameter object is created under the bare name scriptId.
            string scriptIdParameter = this.Database.BuildParameterName(ScriptIdParameterName);
            string sql = string.Format("delete from TRANSCODING_SCRIPT where TR_SCRIPT_ID = {0} ", scriptIdParameter);
        
            // Enlisting the command in the caller's transaction makes the deletes commit or roll
            // back together with the inserts and updates of the same Write.
            using (var command = Sri.MappingStoreRetrieval.Helper.DbHelper.CreateCommand(connection, sql, transaction))
            {
                var scriptId = Sri.MappingStoreRetrieval.Helper.DbHelper.CreateParameter(command, ScriptIdParameterName, DbType.Int64);
                for (int i = 0; i < toDelete.Count; i++)
                {
                    scriptId.Value = toDelete[i];
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Retrieves the existing scripts.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="transcodingId">The transcoding identifier.</param>
        /// <param name="existingScripts">The existing scripts.</param>
        private void RetrieveExistingScripts(DbConnection connection, DbTransaction transaction, long transcodingId, IDictionary<long, TranscodingScript> existingScripts)
        {
            // Reads under the caller's transaction, so the snapshot comes from the same connection
            // and transaction that the writes use.
            string trIdParameter = this.Database.BuildParameterName("p_tr_id");
            var sql = string.Format(CultureInfo.InvariantCulture, SqlForScripts, trIdParameter);
            using (var readCommand = Sri.MappingStoreRetrieval.Helper.DbHelper.CreateCommand(connection, sql, transaction))
            {
                this.Database.AddInParameter(readCommand, "p_tr_id", DbType.Int64, transcodingId);
                using (var reader = readCommand.ExecuteReader())
                {
                    var trIdPosition = reader.GetOrdinal("TR_ID");
                    var scriptIdPosition = reader.GetOrdinal("TR_SCRIPT_ID");
                    var titlePosition = reader.GetOrdinal("SCRIPT_TITLE");
                    var contentPosition = reader.GetOrdinal("SCRIPT_CONTENT");

                    while (reader.Read())
                    {
                        var scriptId = reader.GetInt64(scriptIdPosition);
                        // Keys are TR_SCRIPT_ID values; Dictionary.Add throws if the same id comes
                        // back twice.
                        existingScripts.Add(
                            scriptId,
                            new TranscodingScript
                                {
                                    Content = reader.GetString(contentPosition),
                                    TranscodingId = reader.GetInt64(trIdPosition),
                                    ScriptId = scriptId,
                                    Title = reader.GetString(titlePosition)
                                });
                    }
                }
            }
        }

        /// <summary>
        /// Updates the scripts.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="toUpdate">The scripts to update.</param>
        private void UpdateScripts(DbConnection connection, DbTransaction transaction, IList<TranscodingScript> toUpdate)
        {
            string contentParameter = this.Database.BuildParameterName(ContentParameterName);
            string scriptIdParameter = this.Database.BuildParameterName(ScriptIdParameterName);
            // Only SCRIPT_CONTENT is changed; the title and transcoding id of an existing row stay
            // as stored.
            string sql = string.Format("update TRANSCODING_SCRIPT set SCRIPT_CONTENT = {0} where TR_SCRIPT_ID = {1} ", contentParameter, scriptIdParameter);
        
            using (var command = Sri.MappingStoreRetrieval.Helper.DbHelper.CreateCommand(connection, sql, transaction))
            {
                var scriptId = Sri.MappingStoreRetrieval.Helper.DbHelper.CreateParameter(command, ScriptIdParameterName, DbType.Int64);
                var content = Sri.MappingStoreRetrieval.Helper.DbHelper.CreateParameter(command, ContentParameterName, DbType.String);
                // The two parameters are created once and rebound for each script before each
                // execution.
                for (int i = 0; i < toUpdate.Count; i++)
                {
                    content.Value = toUpdate[i].Content;
                    scriptId.Value = toUpdate[i].ScriptId;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}

/*
 * Loads the stored scripts of one transcoding into the script collection of a table info. Fill
 * reads the transcoding id from the component mapping, queries TRANSCODING_SCRIPT with it as a
 * database-specific parameter and appends one TranscodingScript per row. The id must already be
 * set on the mapping, which TranscodingRetriever.Fill does; with an id below 1 nothing is read.
 * Scripts are appended to whatever the collection already holds, so calling Fill twice on the same
 * table info adds the same rows again.
 */
using System.Data;
using System.Globalization;

using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Retriever for scripts
    /// </summary>
    public class ScriptRetriever : MappingStoreBase, IFillTableEngine
    {
        /// <summary>
        /// The SQL for scripts
        /// </summary>
        private const string SqlForScripts = "SELECT TR_SCRIPT_ID, TR_ID, SCRIPT_TITLE, SCRIPT_CONTENT FROM TRANSCODING_SCRIPT WHERE TR_ID = {0}";

        /// <summary>
        /// The transcoding identifier name
        /// </summary>
        private const string TridParameterName = "trId";

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptRetriever"/> class.
        /// </summary>
        /// <param name="connectionStringSettings">The connection string settings.</param>
        public ScriptRetriever(System.Configuration.ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
        }

        /// <summary>
        /// Fills the specified table info.
        /// </summary>
        /// <param name="tableInfo">The table info.</param>
        public void Fill(TranscodingTableInfo tableInfo)
        {
            // The connection lives only for this call and is disposed on every exit path,
            // including the early return below.
            using (var connection = this.Database.CreateConnection())
            {
                connection.Open();
                var scripts = tableInfo.ScriptCollection;
                long transcodingId = tableInfo.ComponentMapping.TranscodingId;
                // Zero or a negative id means no transcoding is known for the mapping, so the
                // method returns and leaves the script collection untouched.
                if (transcodingId < 1)
                {
                    return;
                }

                // BuildParameterName gives the placeholder text for the database in use, which is
                // formatted into the SQL; the parameter itself is then added under the bare name
                // trId.
                var vendorSpecificParamName = this.Database.BuildParameterName(TridParameterName);
                var sqlForScript = string.Format(CultureInfo.InvariantCulture, SqlForScripts, vendorSpecificParamName);
                using (var getScriptsCommand = DbHelper.CreateCommand(connection, sqlForScript))
                {
                    this.Database.AddInParameter(getScriptsCommand, TridParameterName, DbType.Int64, transcodingId);

                    using (var reader = getScriptsCommand.ExecuteReader())
                    {
                        var trIdPosition = reader.GetOrdinal("TR_ID");
                        var trScriptIdPosition = reader.GetOrdinal("TR_SCRIPT_ID");
                        var titlePosition = reader.GetOrdinal("SCRIPT_TITLE");
                        var contentPosition = reader.GetOrdinal("SCRIPT_CONTENT");
                        // Each row becomes a new script object; the collection is neither cleared
                        // nor checked for an id it already contains.
                        while (reader.Read())
                        {
                            // ReSharper disable AssignNullToNotNullAttribute
                            scripts.Add(
                                new TranscodingScript
                                    {
                                        Content = reader.GetString(contentPosition),
                                        TranscodingId = reader.GetInt64(trIdPosition),
                                        ScriptId = reader.GetInt64(trScriptIdPosition),
                                        Title = reader.GetString(titlePosition)
                                    });

                            // ReSharper restore AssignNullToNotNullAttribute
                        }
                    }
                }
            }
        }
    }
}

/*
 * Looks up the transcoding attached to a component mapping and copies its id and expression onto
 * that mapping. Fill queries TRANSCODING by the mapping id and reads at most one row; any further
 * rows are ignored. ScriptRetriever and TranscodingRulesRetriever read the transcoding id from the
 * same mapping, so it must be set by this call before they run.
 */
using System.Data;
using System.Globalization;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Retrieves the transcoding from the MAPPING STORE DB.
    /// </summary>
    public class TranscodingRetriever : MappingStoreBase, IFillTableEngine
    {
        /// <summary>
        /// The SQL statement for transcoding
        /// </summary>
        private const string SqlForTranscoding = "select TR.TR_ID, TR.EXPRESSION from TRANSCODING TR where TR.MAP_ID = {0}";

        /// <summary>
        /// Initializes a new instance of the <see cref="TranscodingRetriever" /> class.
        /// </summary>
        /// <param name="connectionStringSettings">The connection string settings.</param>
        public TranscodingRetriever(System.Configuration.ConnectionStringSettings connectionStringSettings) : base(connectionStringSettings)
        {
        }

        /// <summary>
        /// Fill all transcoding.
        /// </summary>
        /// <param name="tableInfo">The table info.</param>
        public void Fill(TranscodingTableInfo tableInfo)
        {
            using (var connection = this.Database.CreateConnection())
            {
                connection.Open();

                // The SQL gets the database-specific placeholder, while the parameter is added
                // under the bare name p_map_id.
                var vendorName = this.Database.BuildParameterName("p_map_id");
                using (var selectCommand = connection.CreateCommand())
                {
                    selectCommand.CommandText = string.Format(CultureInfo.InvariantCulture, SqlForTranscoding, vendorName);
                    this.Database.AddInParameter(selectCommand, "p_map_id", DbType.Int64, tableInfo.ComponentMapping.MappingId);
                    using (var reader = selectCommand.ExecuteReader())
                    {
                        var transcodingIdIndex = reader.GetOrdinal("TR_ID");
                        var expressionIdIndex = reader.GetOrdinal("EXPRESSION");
                        // With no matching row the mapping keeps whatever TranscodingId and
                        // Expression it had.
                        if (reader.Read())
                        {
                            tableInfo.ComponentMapping.TranscodingId = reader.GetInt64(transcodingIdIndex);
                            // A database NULL expression becomes null instead of making GetString
                            // throw.
                            tableInfo.ComponentMapping.Expression = reader.IsDBNull(expressionIdIndex) ? null : reader.GetString(expressionIdIndex);
                        }
                    }
                }
            }
        }
    }
}

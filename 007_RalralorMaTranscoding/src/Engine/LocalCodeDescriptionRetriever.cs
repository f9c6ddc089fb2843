using System.Configuration;
using System.Data;
using System.Globalization;

using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Loads the stored local codes of the mapped columns, with their descriptions
    /// (LOCALISED_STRING of the code's ITEM), into the columns' code maps.
    /// </summary>
    public class LocalCodeDescriptionRetriever : MappingStoreBase, IFillTableEngine
    {
        /// <summary>
        /// One row per code and description; a code without descriptions gives one row with NULL
        /// LANGUAGE and TEXT.
        /// </summary>
        private const string SqlForDescriptions = "select LC.COLUMN_ID, I.ID as CODE, LC.LCD_ID, LS.LANGUAGE, LS.TEXT from LOCAL_CODE LC inner join ITEM I on I.ITEM_ID = LC.LCD_ID left outer join LOCALISED_STRING LS on LS.ITEM_ID = LC.LCD_ID where LC.COLUMN_ID in (select C.COL_ID from COM_COL_MAPPING_COLUMN C where C.MAP_ID = {0})";

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalCodeDescriptionRetriever"/> class.
        /// </summary>
        /// <param name="connectionStringSettings">The connection string settings.</param>
        public LocalCodeDescriptionRetriever(ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
        }

        /// <summary>
        /// Fills the code maps of <see cref="TranscodingTableInfo.Columns"/>.
        /// </summary>
        /// <param name="tableInfo">The table info.</param>
        public void Fill(TranscodingTableInfo tableInfo)
        {
            using (var connection = this.Database.CreateConnection())
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, SqlForDescriptions, this.Database.BuildParameterName("p_map_id"));
                    this.Database.AddInParameter(command, "p_map_id", DbType.Int64, tableInfo.ComponentMapping.MappingId);
                    using (var reader = command.ExecuteReader())
                    {
                        int columnOrdinal = reader.GetOrdinal("COLUMN_ID");
                        int codeOrdinal = reader.GetOrdinal("CODE");
                        int codeIdOrdinal = reader.GetOrdinal("LCD_ID");
                        int languageOrdinal = reader.GetOrdinal("LANGUAGE");
                        int textOrdinal = reader.GetOrdinal("TEXT");
                        while (reader.Read())
                        {
                            var columnId = reader.GetInt64(columnOrdinal);
                            var codeMap = tableInfo.Columns[columnId].CodeMap;
                            var code = reader.GetString(codeOrdinal);
                            LocalColumnCode localCode;
                            if (!codeMap.TryGetValue(code, out localCode))
                            {
                                localCode = new LocalColumnCode(columnId, code) { CodeId = reader.GetInt64(codeIdOrdinal) };
                                codeMap.Add(code, localCode);
                            }

                            if (!reader.IsDBNull(textOrdinal))
                            {
                                localCode.Descriptions.Add(
                                    new LocalisedDescription
                                        {
                                            Language = reader.IsDBNull(languageOrdinal) ? null : reader.GetString(languageOrdinal),
                                            Text = reader.GetString(textOrdinal)
                                        });
                            }
                        }
                    }
                }
            }
        }
    }
}

using System.Configuration;
using System.Data;
using System.Globalization;

using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Retrieves the dataset columns mapped by a mapping.
    /// </summary>
    public class DataSetColumnsRetriever : MappingStoreBase
    {
        /// <summary>
        /// {0} receives the provider-specific parameter name of the map id.
        /// </summary>
        private const string SqlForColumns = "select DC.COL_ID, DC.NAME from DATASET_COLUMN DC inner join COM_COL_MAPPING_COLUMN C on C.COL_ID = DC.COL_ID where C.MAP_ID = {0} order by DC.COL_ID";

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSetColumnsRetriever"/> class.
        /// </summary>
        /// <param name="connectionStringSettings">The connection string settings.</param>
        public DataSetColumnsRetriever(ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
        }

        /// <summary>
        /// Retrieves the columns of the specified <paramref name="mapping"/>, in COL_ID order.
        /// </summary>
        /// <param name="mapping">The mapping.</param>
        /// <returns>The columns; empty when none is mapped.</returns>
        public DataSetColumnCollection Retrieve(Mapping mapping)
        {
            var result = new DataSetColumnCollection();
            using (var connection = this.Database.CreateConnection())
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, SqlForColumns, this.Database.BuildParameterName("p_map_id"));
                    this.Database.AddInParameter(command, "p_map_id", DbType.Int64, mapping.MappingId);
                    using (var reader = command.ExecuteReader())
                    {
                        int idOrdinal = reader.GetOrdinal("COL_ID");
                        int nameOrdinal = reader.GetOrdinal("NAME");
                        while (reader.Read())
                        {
                            result.Add(new DataSetColumn(reader.GetInt64(idOrdinal), reader.GetString(nameOrdinal)));
                        }
                    }
                }
            }

            return result;
        }
    }
}

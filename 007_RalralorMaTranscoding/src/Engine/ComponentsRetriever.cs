/*
 * Reads the components linked to one mapping from the mapping store and returns them as a
 * DsdComponentCollection. A single query selects every component whose COMP_ID appears in the
 * mapping-component link table for the given map id, and each result row becomes one DsdComponent
 * built from its COMP_ID, CL_ID and ID.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;

using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Retrieve the components mapped to a mapping
    /// </summary>
    public class ComponentsRetriever : MappingStoreBase
    {
        /// <summary>
        /// The {0} placeholder takes the provider-specific parameter name, not the id itself, so
        /// the map id is always bound as a parameter value.
        /// </summary>
        private const string SqlForColumns = @"select DC.COMP_ID, DC.ID, DC.CL_ID from COMPONENT DC WHERE DC.COMP_ID in (select c.comp_id from COM_COL_MAPPING_COMPONENT c where c.map_id = {0})";

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentsRetriever"/> class.
        /// </summary>
        public ComponentsRetriever(ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
        }

        /// <summary>
        /// Retrieves the <see cref="DsdComponent"/>for the specified <paramref name="mapping" />.
        /// </summary>
        /// <param name="mapping">The map identifier.</param>
        /// <returns>The <see cref="DsdComponentCollection"/> </returns>
        public DsdComponentCollection Retrieve(Mapping mapping)
        {
            var result = new DsdComponentCollection();
            using (DbConnection connection = this.Database.CreateConnection())
            {
                connection.Open();
                // The name comes from the Database so that the placeholder syntax in the SQL
                // matches the provider, while AddInParameter below receives the bare name.
                string paraName = this.Database.BuildParameterName("p_map_id");
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, SqlForColumns, paraName);
                    this.Database.AddInParameter(command, "p_map_id", DbType.Int64, mapping.MappingId);
                    using (var reader = command.ExecuteReader())
                    {
                        // Column ordinals are looked up once, before the loop, and reused for
                        // every row.
                        int compId = reader.GetOrdinal("COMP_ID");
                        int idId = reader.GetOrdinal("ID");
                        int clId = reader.GetOrdinal("CL_ID");
                        while (reader.Read())
                        {
                            // A NULL CL_ID is turned into -1, so a component without one is still
                            // added.
                            var clClId = reader.IsDBNull(clId) ? -1 : reader.GetInt64(clId);
                            result.Add(new DsdComponent(reader.GetInt64(compId), clClId, reader.GetString(idId)));
                        }
                    }
                }
            }

            // When the mapping has no components, the collection is returned empty, not null.
            return result;
        }
    }
}

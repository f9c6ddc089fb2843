/*
 * Reads where a column's descriptions come from: the description table, the related field and the
 * description field stored in DESC_SOURCE for one column id. The result always carries the
 * requested column id, and the name fields are filled only when a matching row exists.
 */
using System.Data;
using Ralralor.Sri.MappingStoreRetrieval.Extensions;

namespace Ralralor.Ma.DataSet.Engine
{
    using Ralralor.Ma.Model;
    using Ralralor.Sri.MappingStoreRetrieval.Manager;

    public class DescriptionSourceRetriever : IDescriptionSourceRetriever
    {
        /// <summary>
        /// Supplied by the caller and used for every lookup; this class neither creates nor
        /// disposes it.
        /// </summary>
        private readonly Database _mappingStoreDatabase;

        public DescriptionSourceRetriever(Database mappingStoreDatabase)
        {
            _mappingStoreDatabase = mappingStoreDatabase;
        }

        public IDescriptionSource GetDescriptionSource(long columnId)
        {
            using (var cmd = _mappingStoreDatabase.GetSqlStringCommandFormat("SELECT DESC_TABLE, RELATED_FIELD, DESC_FIELD, COL_ID  FROM DESC_SOURCE WHERE COL_ID = {0}", _mappingStoreDatabase.CreateInParameter("p_col_id", DbType.Int64, columnId)))
            {
                using (var reader = _mappingStoreDatabase.ExecuteReader(cmd))
                {
                    var descTableOrdinal = reader.GetOrdinal("DESC_TABLE");
                    var relatedFieldOrdinal = reader.GetOrdinal("RELATED_FIELD");
                    var descFieldOrdinal = reader.GetOrdinal("DESC_FIELD");

                    // When no DESC_SOURCE row exists, the returned object carries only ColumnId,
                    // and its name properties keep whatever DescriptionSource defaults to.
                    IDescriptionSource descriptionSource = new DescriptionSource { ColumnId = columnId };
					// Only the first row is read, and any NULL field becomes an empty string.
					if (reader.Read())
                    {
						descriptionSource.DescriptionTableName = !reader.IsDBNull(descTableOrdinal) ? reader.GetString(descTableOrdinal) : string.Empty;
						descriptionSource.RelatedFieldName = !reader.IsDBNull(relatedFieldOrdinal) ? reader.GetString(relatedFieldOrdinal) : string.Empty;
						descriptionSource.DescriptionFieldName = !reader.IsDBNull(descFieldOrdinal) ? reader.GetString(descFieldOrdinal) : string.Empty;
                    }

                    cmd.SafeCancel();
                    return descriptionSource;
                }
            }
        }
    }
}

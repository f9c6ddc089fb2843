using Ralralor.Ma.Model;

namespace Ralralor.Ma.PluginAPI.Builder
{
    /// <summary>
    /// Builds the SQL that lists the distinct codes of a dissemination-database column.
    /// </summary>
    public interface IDdbSqlBuilder
    {
        /// <summary>
        /// Builds the SQL query.
        /// </summary>
        /// <param name="buildFrom">The table or query and the column.</param>
        /// <returns>The SQL query.</returns>
        string Build(IDatasetColumnInfo buildFrom);
    }
}

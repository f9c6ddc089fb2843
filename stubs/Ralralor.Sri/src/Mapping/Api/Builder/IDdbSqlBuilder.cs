// Stand-in for the maker's mapping API library: builds the SQL that lists the distinct values of a column.
namespace Ralralor.Sri.Mapping.Api.Builder
{
    public interface IDdbSqlBuilder
    {
        /// <summary>The SQL for the column of the table or query.</summary>
        string Build(string query, string columnName);
    }
}

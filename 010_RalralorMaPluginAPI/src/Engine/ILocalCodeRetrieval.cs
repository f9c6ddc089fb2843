using System.Collections.Generic;

namespace Ralralor.Ma.PluginAPI.Engine
{
    /// <summary>
    /// Interface to transform plugins that do not read well with the <see cref="System.Data.DataTable"/>
    /// </summary>
    public interface ILocalCodeRetrieval
    {
        /// <summary>
        /// Gets the list of available local codes
        /// </summary>
        /// <param name="query">The custom query to use to retrieve a single column</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>A list of local codes as <see cref="object"/></returns>
        IEnumerable<object> GetLocalCodeList(string query, string columnName);

        /// <summary>
        /// Gets the list of available local codes
        /// </summary>
        /// <param name="query">The custom query to use to retrieve a single column</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="limit">The counted number of codes allowed. Provide 0 for no limit.</param>
        /// <returns>A list of local codes as <see cref="object"/></returns>
        IEnumerable<object> GetLocalCodeList(string query, string columnName, int limit);

        /// <summary>
        /// Gets the list of available local codes from multiple columns.
        /// The returned data table can return multiple rows per column.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="columns">The columns.</param>
        /// <returns>A list of list (columns and rows) of local codes as <see cref="object"/></returns>
        IEnumerable<object[]> GetLocalCodeList(string query, IList<string> columns);

        /// <summary>
        /// Gets the list of available local codes, ordered by the first column ascending
        /// </summary>
        /// <param name="query">The custom query to use to retrieve a single column</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>an enumeration of ordered local codes</returns>
        IEnumerable<object> GetLocalCodeListOrdered(string query, string columnName);

        /// <summary>
        /// Gets the list of available local codes, ordered by the first column ascending
        /// </summary>
        /// <param name="query">The custom query to use to retrieve a single column</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="limit">The counted number of codes allowed. Provide 0 for no limit.</param>
        /// <returns>a list of local codes.</returns>
        IEnumerable<object> GetLocalCodeListOrdered(string query, string columnName, int limit);
    }
}

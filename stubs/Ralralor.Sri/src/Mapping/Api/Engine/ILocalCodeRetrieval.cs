// Stand-in for the maker's mapping API library: reads the local codes of a dissemination-database column.
using System.Collections.Generic;
using System.Configuration;

namespace Ralralor.Sri.Mapping.Api.Engine
{
    public interface ILocalCodeRetrieval
    {
        /// <summary>The distinct values of the column of the table or query.</summary>
        IEnumerable<object> GetLocalCodeList(ConnectionStringSettings settings, string query, string columnName);

        /// <summary>The distinct values of the column of the table or query, in ascending order.</summary>
        IEnumerable<object> GetLocalCodeListOrdered(ConnectionStringSettings settings, string query, string columnName);
    }
}

// Stand-in for the maker's mapping-store library: the builders of the local-code SQL.
using System.Globalization;
using Ralralor.Sri.Mapping.Api.Builder;
using Ralralor.Sri.Mapping.Api.Factory;
using Ralralor.Sri.MappingStoreRetrieval.Helper;

namespace Ralralor.Sri.Mapping.MappingStore.Factory
{
    /// <summary>
    /// Builds "select distinct c from t", plus " order by c" if ordered. Part 010 has the same builders
    /// for its own plug-in API, but it references this library, so this one cannot use them.
    /// </summary>
    public class DdbSqlBuilderFactory : IDdbSqlBuilderFactory
    {
        public IDdbSqlBuilder CreateBuilder(bool ordered)
        {
            return new DdbSqlBuilder(ordered);
        }

        private sealed class DdbSqlBuilder : IDdbSqlBuilder
        {
            private readonly bool _ordered;

            public DdbSqlBuilder(bool ordered)
            {
                this._ordered = ordered;
            }

            public string Build(string query, string columnName)
            {
                var sql = string.Format(CultureInfo.InvariantCulture, "select distinct {0} from {1}", columnName, DbHelper.NormaliseFromValue(query));
                return this._ordered ? sql + " order by " + columnName : sql;
            }
        }
    }
}

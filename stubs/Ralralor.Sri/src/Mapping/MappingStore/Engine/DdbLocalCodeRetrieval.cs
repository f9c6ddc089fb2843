// Stand-in for the maker's mapping-store library: reads the local codes of a dissemination-database column.
using System.Collections.Generic;
using System.Configuration;
using Ralralor.Sri.Mapping.Api.Engine;
using Ralralor.Sri.Mapping.Api.Factory;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.Mapping.MappingStore.Engine
{
    /// <summary>
    /// Runs the SQL of the builder factory against the dissemination database.
    /// </summary>
    public class DdbLocalCodeRetrieval : ILocalCodeRetrieval
    {
        private readonly IDdbSqlBuilderFactory _builderFactory;

        public DdbLocalCodeRetrieval(IDdbSqlBuilderFactory builderFactory)
        {
            this._builderFactory = builderFactory;
        }

        public IEnumerable<object> GetLocalCodeList(ConnectionStringSettings settings, string query, string columnName)
        {
            return Read(settings, this._builderFactory.CreateBuilder(false).Build(query, columnName));
        }

        public IEnumerable<object> GetLocalCodeListOrdered(ConnectionStringSettings settings, string query, string columnName)
        {
            return Read(settings, this._builderFactory.CreateBuilder(true).Build(query, columnName));
        }

        private static List<object> Read(ConnectionStringSettings settings, string sql)
        {
            var database = new Database(settings);
            var codes = new List<object>();
            using (var command = database.GetSqlStringCommandFormat(sql))
            using (var reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    codes.Add(reader.GetValue(0));
                }
            }

            return codes;
        }
    }
}

using System.Data.Common;
using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;

namespace Ralralor.Ma.OracleDdbPlugin.Extension
{
    public static class ConnectionEntityExtension
    {
        /// <summary>
        /// Gets the DATA SOURCE of the entity's ADO.NET connection string, or null when it has none.
        /// </summary>
        public static string GetDataSource(this ConnectionEntity connectionEntity)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionEntity.AdoConnectionString };
            object dataSource;
            return builder.TryGetValue("DATA SOURCE", out dataSource) ? (string)dataSource : null;
        }
    }
}

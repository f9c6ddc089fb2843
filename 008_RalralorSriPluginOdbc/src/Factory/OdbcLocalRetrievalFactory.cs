using Ralralor.Sri.Mapping.Api.Engine;
using Ralralor.Sri.Mapping.Api.Factory;
using Ralralor.Sri.Mapping.MappingStore.Engine;
using Ralralor.Sri.Mapping.MappingStore.Factory;

namespace Ralralor.Sri.Plugin.Odbc.Factory
{
    /// <summary>
    /// The odbc local code retrieval factory.
    /// </summary>
    public class OdbcLocalRetrievalFactory : ILocalCodeRetrievalFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OdbcLocalRetrievalFactory"/> class.
        /// </summary>
        public OdbcLocalRetrievalFactory(IDdbSqlBuilderFactory ddbSqlBuilderFactory)
        {
            // The injected factory is stored as given and shared by every engine this instance
            // returns.
            this._ddbSqlBuilderFactory = ddbSqlBuilderFactory;
        }

        /// <summary>
        /// The _ddb sql builder factory.
        /// </summary>
        private readonly IDdbSqlBuilderFactory _ddbSqlBuilderFactory;

        /// <summary>
        /// Gets the code retrieval engine.
        /// </summary>
        /// <param name="databaseType">
        /// Type of the database.
        /// </param>
        /// <returns>
        /// The <see cref="ILocalCodeRetrieval"/>.
        /// </returns>
        public ILocalCodeRetrieval GetEngine(string databaseType)
        {
            // The match on "odbc" ignores case. Any other type falls through to null, so callers
            // must check the result.
            if ("odbc".Equals(databaseType, System.StringComparison.OrdinalIgnoreCase))
            {
                return new DdbLocalCodeRetrieval(this._ddbSqlBuilderFactory);
            }

            return null;
        }
    }
}

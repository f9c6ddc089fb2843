using Ralralor.Sri.Mapping.Api.Engine;
using Ralralor.Sri.Mapping.Api.Factory;
using Ralralor.Sri.Mapping.MappingStore.Engine;
using Ralralor.Sri.Mapping.MappingStore.Factory;

namespace Ralralor.Sri.Plugin.Odbc.Factory
{
    /// <summary>
    /// The odbc local code retrieval factory.
    /// </summary>
    public class OdbcLocalCodeRetrievalFactory : ILocalCodeRetrievalFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OdbcLocalCodeRetrievalFactory"/> class.
        /// </summary>
        public OdbcLocalCodeRetrievalFactory()
        {
            // A single builder factory is created here and shared by every engine that GetEngine
            // returns.
            this._ddbSqlBuilderFactory = new DdbSqlBuilderFactory();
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
            // The match on "odbc" ignores case, so "ODBC" and "Odbc" select this engine too.
            if ("odbc".Equals(databaseType, System.StringComparison.OrdinalIgnoreCase))
            {
                return new DdbLocalCodeRetrieval(this._ddbSqlBuilderFactory);
            }

            // Any other database type yields null, so the caller has to check for null and try
            // another factory.
            return null;
        }
    }
}

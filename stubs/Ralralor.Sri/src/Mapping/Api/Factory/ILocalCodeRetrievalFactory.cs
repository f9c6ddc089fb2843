// Stand-in for the maker's mapping API library: gives the local-code reader of a database type.
using Ralralor.Sri.Mapping.Api.Engine;

namespace Ralralor.Sri.Mapping.Api.Factory
{
    public interface ILocalCodeRetrievalFactory
    {
        /// <summary>The reader for the database type (e.g. "Odbc"), or null if this factory has none.</summary>
        ILocalCodeRetrieval GetEngine(string databaseType);
    }
}

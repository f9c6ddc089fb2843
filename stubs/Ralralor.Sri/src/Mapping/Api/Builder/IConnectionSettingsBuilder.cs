// Stand-in for the maker's mapping API library: turns connection forms, stored connections and connection strings into each other.
using System.Configuration;
using Ralralor.Sri.Mapping.Api.Model;

namespace Ralralor.Sri.Mapping.Api.Builder
{
    public interface IConnectionSettingsBuilder
    {
        /// <summary>An empty form.</summary>
        IConnectionEntity CreateConnectionEntity();

        IConnectionEntity CreateConnectionEntity(ConnectionStringSettings settings);

        IConnectionEntity CreateConnectionEntity(DdbConnectionEntity ddbConnection);

        ConnectionStringSettings CreateConnectionString(IConnectionEntity connection);

        ConnectionStringSettings CreateConnectionString(DdbConnectionEntity connection);

        DdbConnectionEntity CreateDdbConnectionEntity(IConnectionEntity connection);
    }
}

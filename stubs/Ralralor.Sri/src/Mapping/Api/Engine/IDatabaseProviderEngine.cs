// Stand-in for the maker's mapping API library: what a database provider plug-in offers.
using Ralralor.Sri.Mapping.Api.Builder;

namespace Ralralor.Sri.Mapping.Api.Engine
{
    public interface IDatabaseProviderEngine
    {
        /// <summary>The database type, e.g. "Odbc".</summary>
        string Name { get; }

        /// <summary>The ADO.NET provider invariant name, e.g. "System.Data.Odbc".</summary>
        string ProviderName { get; }

        bool ParametersAreReadOnly { get; }

        bool ShowDescriptionAssociation { get; }

        IDatabaseSchemaBrowser Browser { get; }

        IConnectionSettingsBuilder SettingsBuilder { get; }
    }
}

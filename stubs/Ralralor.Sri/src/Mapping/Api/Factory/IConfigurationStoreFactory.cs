// Stand-in for the maker's mapping API: a source of settings stores.
using Ralralor.Sri.Mapping.Api.Engine;

namespace Ralralor.Sri.Mapping.Api.Factory
{
    /// <summary>
    /// Gives the settings store for a settings type, or null if it has none. Implementations in
    /// loaded assemblies are found by the mapping-store engine.
    /// </summary>
    public interface IConfigurationStoreFactory
    {
        IConfigurationStoreEngine<TSettings> GetEngine<TSettings>();
    }
}

// Stand-in for the maker's mapping API: a store of settings (e.g. connection strings).
using System.Collections.Generic;

namespace Ralralor.Sri.Mapping.Api.Engine
{
    /// <summary>
    /// Reads and writes settings of one type.
    /// </summary>
    public interface IConfigurationStoreEngine<TSettings>
    {
        IEnumerable<TSettings> GetSettings();

        void SaveSettings(TSettings settings);

        void DeleteSettings(string name);
    }
}

// Stand-in for the maker's mapping-store library: its configuration.
using System.Configuration;

namespace Ralralor.Sri.MappingStoreRetrieval.Config
{
    /// <summary>
    /// The library's settings, read once from appSettings.
    /// </summary>
    public static class ConfigManager
    {
        private static readonly MappingStoreConfig _config = new MappingStoreConfig(ConfigurationManager.AppSettings["DefaultHashAlgorithm"] ?? "SHA256");

        public static MappingStoreConfig Config
        {
            get { return _config; }
        }
    }

    /// <summary>
    /// The library's settings.
    /// </summary>
    public class MappingStoreConfig
    {
        internal MappingStoreConfig(string defaultHashAlgorithm)
        {
            this.DefaultHashAlgorithm = defaultHashAlgorithm;
        }

        /// <summary>The hash algorithm of new passwords (appSettings "DefaultHashAlgorithm", default SHA256).</summary>
        public string DefaultHashAlgorithm { get; private set; }
    }
}

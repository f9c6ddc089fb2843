using System.Collections.Generic;
using System.Linq;
using Ralralor.Ma.PluginAPI.Manager;

namespace org.ralralor.ma.Manager
{
    /// <summary>
    /// DDB provider manager
    /// </summary>
    public class DdbProviderManager : IDdbManager<IDdbProvider>
    {
        /// <summary>
        /// The _plugin manager
        /// </summary>
        private readonly PluginManager _pluginManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="DdbProviderManager"/> class.
        /// </summary>
        public DdbProviderManager()
        {
            this._pluginManager = new PluginManager();
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="databaseVendor">The database vendor.</param>
        /// <returns>The <see cref="IDdbProvider"/>.</returns>
        public IDdbProvider GetInstance(string databaseVendor)
        {
            // Returns null when no provider has this name. The string comparison is ordinal and
            // case-sensitive, and if several providers share a name, the first one resolved wins.
            return this.GetInstances().FirstOrDefault(provider => provider.Name == databaseVendor);
        }

        /// <summary>
        /// Gets the instances.
        /// </summary>
        /// <returns>The <see cref="IEnumerable{T}" />.</returns>
        public IEnumerable<IDdbProvider> GetInstances()
        {
            // Only the exact DefaultDdbProvider type is left out; subclasses of it are still
            // returned. Each call resolves the providers again.
            return this._pluginManager.GetInstanceAll<IDdbProvider>().Where(provider => provider.GetType() != typeof(DefaultDdbProvider));
        }
    }
}

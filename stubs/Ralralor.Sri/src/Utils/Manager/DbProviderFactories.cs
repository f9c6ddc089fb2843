// Stand-in for the maker's utility library: DbProviderFactories, forwarding to the framework's registry.
using System.Data.Common;

namespace Ralralor.Sri.Utils.Manager
{
    /// <summary>
    /// Looks up ADO.NET provider factories by invariant name.
    /// </summary>
    public static class DbProviderFactories
    {
        public static DbProviderFactory GetFactory(string providerInvariantName)
        {
            return System.Data.Common.DbProviderFactories.GetFactory(providerInvariantName);
        }
    }
}

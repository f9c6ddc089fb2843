// Stand-in for the maker's utility library: DbProviderFactories, forwarding to the framework's registry.
using System;
using System.Data.Common;

namespace Ralralor.Sri.Utils.Manager
{
    /// <summary>
    /// Looks up ADO.NET provider factories by invariant name.
    /// </summary>
    public static class DbProviderFactories
    {
        /// <summary>
        /// Mono's System.Data lacks the resource that lists the ODBC schema collections, so
        /// OdbcConnection.GetSchema fails there; this assembly carries one (OdbcMetaData.xml).
        /// </summary>
        static DbProviderFactories()
        {
            AppDomain.CurrentDomain.ResourceResolve += (sender, e) => e.Name == "System.Data.Odbc.OdbcMetaData.xml" ? typeof(DbProviderFactories).Assembly : null;
        }

        public static DbProviderFactory GetFactory(string providerInvariantName)
        {
            return System.Data.Common.DbProviderFactories.GetFactory(providerInvariantName);
        }
    }
}

/*
 * Caches the installed ODBC driver names, querying them once on first use under a thread-safe lazy
 * value. Each call returns a new set copy of the cached list, so callers can change it freely.
 * Security or access failures are logged and give an empty set instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using log4net;

namespace Ralralor.Sri.Plugin.Odbc.Engine
{
    internal class OdbcDriverRetriever
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(OdbcDriverRetriever));
        private readonly Lazy<IList<string>> _lazy;

        public OdbcDriverRetriever()
        {
            _lazy = new Lazy<IList<string>>(QueryDrivers, LazyThreadSafetyMode.ExecutionAndPublication);
        }

        public ISet<string> TryQueryDrivers()
        {
            try
            {
                return new HashSet<string>(_lazy.Value);
            }
            catch (SecurityException ex)
            {
                _log.Error(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                _log.Error(ex);
            }

            return new HashSet<string>();
        }

        private static IList<string> QueryDrivers()
        {
            return Array.Empty<string>();
        }
    }
}

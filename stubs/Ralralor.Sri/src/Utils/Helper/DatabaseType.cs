// Stand-in for the maker's utility library: DDB database types, their ADO.NET providers and settings.
using System;
using System.Collections.Generic;
using System.Configuration;

namespace Ralralor.Sri.Utils.Helper
{
    /// <summary>
    /// Maps a DDB type name (DB_CONNECTION.DB_TYPE, the DDB provider's Name) to its settings. The
    /// provider of a type can be changed with an appSettings entry "&lt;type&gt;Provider", e.g. "OracleProvider".
    /// </summary>
    public static class DatabaseType
    {
        private static readonly IDictionary<string, DatabaseSetting> _settings = new Dictionary<string, DatabaseSetting>(StringComparer.OrdinalIgnoreCase)
        {
            { "SqlServer", new DatabaseSetting("System.Data.SqlClient", false) },
            { "Oracle", new DatabaseSetting("Oracle.ManagedDataAccess.Client", true) },
            { "MySQL", new DatabaseSetting("MySql.Data.MySqlClient", true) },
            { "Odbc", new DatabaseSetting("System.Data.Odbc", true) }
        };

        static DatabaseType()
        {
            foreach (var pair in _settings)
            {
                pair.Value.Provider = ConfigurationManager.AppSettings[pair.Key + "Provider"] ?? pair.Value.Provider;
            }
        }

        /// <summary>The settings per database type, compared case-insensitively.</summary>
        public static IDictionary<string, DatabaseSetting> DatabaseSettings
        {
            get { return _settings; }
        }

        /// <summary>The ADO.NET provider invariant name of the type, or null for an unknown type.</summary>
        public static string GetProviderName(string dbType)
        {
            DatabaseSetting setting;
            return dbType != null && _settings.TryGetValue(dbType, out setting) ? setting.Provider : null;
        }
    }

    /// <summary>
    /// The settings of one database type.
    /// </summary>
    public class DatabaseSetting
    {
        internal DatabaseSetting(string provider, bool subQueryOrderByAllowed)
        {
            this.Provider = provider;
            this.SubQueryOrderByAllowed = subQueryOrderByAllowed;
        }

        internal string Provider { get; set; }

        /// <summary>Whether a sub-query (a dataset query) may hold ORDER BY.</summary>
        public bool SubQueryOrderByAllowed { get; private set; }
    }
}

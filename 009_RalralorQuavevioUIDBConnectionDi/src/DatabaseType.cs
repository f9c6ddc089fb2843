using System;
using System.Collections.Generic;
using Ralralor.Quavevio.UI.DBConnectionDialog.Properties;

namespace Ralralor.Quavevio.UI.DBConnectionDialog
{
    /// <summary>
    /// The database type.
    /// </summary>
    public class DatabaseType
    {
        /// <summary>
        /// The _instance.
        /// </summary>
        private static readonly DatabaseType _instance = new DatabaseType();

        /// <summary>
        /// The _providers.
        /// </summary>
        private readonly Dictionary<Provider, string> _providers = new Dictionary<Provider, string>();

        /// <summary>
        /// The _my sql provider.
        /// </summary>
        private string _mySqlProvider = Settings.Default.MySQLProvider;

        /// <summary>
        /// The _oracle provider.
        /// </summary>
        private string _oracleProvider = Settings.Default.OracleProvider;

        /// <summary>
        /// The _sqlite provider.
        /// </summary>
        private string _sqliteProvider = Settings.Default.SqliteProvider;

        /// <summary>
        /// The _sql server provider.
        /// </summary>
        private string _sqlServerProvider = Settings.Default.SqlServerProvider;

        /// <summary>
        /// Prevents a default instance of the <see cref="DatabaseType"/> class from being created. 
        /// </summary>
        private DatabaseType()
        {
            // The initial map is read from application settings. SQLite is not added here, and its
            // setter does not add it either, so lookups never return it.
            this._providers.Add(Provider.SqlServer, this._sqlServerProvider);
            this._providers.Add(Provider.Oracle, this._oracleProvider);
            this._providers.Add(Provider.MySql, this._mySqlProvider);
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value> The instance. </value>
        public static DatabaseType Instance
        {
            get
            {
                // A single instance is built when the type is initialized, so settings are read
                // once per process unless a setter replaces them.
                return _instance;
            }
        }

        /// <summary>
        /// Gets or sets MySQLProvider.
        /// </summary>
        /// <value> The my sql provider. </value>
        public string MySqlProvider
        {
            get
            {
                return this._mySqlProvider;
            }

            set
            {
                this._mySqlProvider = value;
                // Updates the map as well as the field, so GetProvider and GetProviderName follow
                // the new name.
                this.AddDB(Provider.MySql, this._mySqlProvider);
            }
        }

        /// <summary>
        /// Gets or sets Oracle Provider.
        /// </summary>
        /// <value> The oracle provider. </value>
        public string OracleProvider
        {
            get
            {
                return this._oracleProvider;
            }

            set
            {
                this._oracleProvider = value;
                this.AddDB(Provider.Oracle, this._oracleProvider);
            }
        }

        /// <summary>
        /// Gets or sets SQLiteProvider.
        /// </summary>
        /// <value> The sqlite provider. </value>
        public string SqliteProvider
        {
            get
            {
                return this._sqliteProvider;
            }

            set
            {
                this._sqliteProvider = value;
            }
        }

        /// <summary>
        /// Gets or sets SQLServerProvider.
        /// </summary>
        /// <value> The sql server provider. </value>
        public string SqlServerProvider
        {
            get
            {
                return this._sqlServerProvider;
            }

            set
            {
                this._sqlServerProvider = value;
                this.AddDB(Provider.SqlServer, this._sqlServerProvider);
            }
        }

        /// <summary>
        /// Finds the Provider from a providerName
        /// </summary>
        /// <param name="providerName">Name of the ADO.NET provider.</param>
        /// <returns> the Provider. </returns>
        public static Provider GetProvider(string providerName)
        {
            Provider type = Provider.None;

            // Linear scan with an ordinal, case-sensitive match. If two types share a name,
            // dictionary enumeration order decides which is returned.
            foreach (var provider in _instance._providers)
            {
                if (provider.Value.Equals(providerName))
                {
                    type = provider.Key;
                    break;
                }
            }

            // Provider.None when no entry matches.
            return type;
        }

        /// <summary>
        /// Finds the ProviderName
        /// </summary>
        /// <param name="dbType">
        /// The db type.
        /// </param>
        /// <returns> the ADO.NET provider name. </returns>
        /// <exception cref="System.ArgumentException">If Database type is unknown or set to none</exception>
        public static string GetProviderName(Provider dbType)
        {
            // None is rejected separately from unknown values to give a distinct message.
            if (dbType == Provider.None)
            {
                throw new ArgumentException("DBType set to none");
            }

            string type;

            // Any value not in the map lands here, for example an integer cast to Provider.
            if (!_instance._providers.TryGetValue(dbType, out type))
            {
                throw new ArgumentException("Unknown Database type");
            }

            return type;
        }

        /// <summary>
        /// Adds the DB.
        /// </summary>
        /// <param name="dbType">
        /// The db type.
        /// </param>
        /// <param name="dbProvider">
        /// The db provider.
        /// </param>
        private void AddDB(Provider dbType, string dbProvider)
        {
            // The indexer adds a missing key and overwrites an existing one, where Add would
            // throw.
            this._providers[dbType] = dbProvider;
        }
    }
}

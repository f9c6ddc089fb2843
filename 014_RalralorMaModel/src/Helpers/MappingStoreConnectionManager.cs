namespace Ralralor.Ma.Helpers
{
    using System.Configuration;

    using Ralralor.Sri.MappingStoreRetrieval.Manager;

    /// <summary>
    /// Reads and saves the mapping store connection, the connection string that the first-run
    /// dialog saves in the application configuration.
    /// </summary>
    public class MappingStoreConnectionManager
    {
        /// <summary>
        /// The name of the connection string entry.
        /// </summary>
        private const string ConnectionStringName = "org.ralralor.ma.Properties.Settings.maConnectionString";

        /// <summary>
        /// Gets the saved connection, read anew each time so a saved change is seen; null when
        /// none is saved.
        /// </summary>
        public ConnectionStringSettings MappingStoreConnectionStringSettings
        {
            get
            {
                var settings = ConfigurationManager.ConnectionStrings[ConnectionStringName];
                return settings == null || string.IsNullOrEmpty(settings.ConnectionString) ? null : settings;
            }
        }

        /// <summary>
        /// Gets a database on the saved connection.
        /// </summary>
        public Database MappingStoreDatabase
        {
            get { return new Database(this.MappingStoreConnectionStringSettings); }
        }

        /// <summary>
        /// Saves the connection in a configuration file and reloads the connection strings.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">The ADO.NET provider invariant name.</param>
        /// <param name="configFile">The configuration file to write.</param>
        public void Save(string connectionString, string providerName, string configFile)
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = configFile };
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            var connectionStrings = configuration.ConnectionStrings.ConnectionStrings;
            connectionStrings.Remove(ConnectionStringName);
            connectionStrings.Add(new ConnectionStringSettings(ConnectionStringName, connectionString, providerName));
            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("connectionStrings");
        }
    }
}

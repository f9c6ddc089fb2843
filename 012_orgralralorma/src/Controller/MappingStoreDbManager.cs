using System.Data;
using System.Data.Common;
using Ralralor.Ma.Helpers;
using org.ralralor.ma.store.maTableAdapters;

namespace org.ralralor.ma.Controller
{
    /// <summary>
    /// The one connection to the mapping store that the program shares, built from the saved
    /// connection string. Setting <see cref="Connection"/> or <see cref="Factory"/> to null makes
    /// the next read build them again from the saved settings.
    /// </summary>
    public static class MappingStoreDbManager
    {
        private static DbConnection _connection;

        private static DbProviderFactory _factory;

        /// <summary>
        /// Gets the shared connection, or null when no store connection is saved. A new connection
        /// is registered with <see cref="MaGuiDataAdapterFactory"/>, so the adapters use it too.
        /// </summary>
        public static DbConnection Connection
        {
            get
            {
                var settings = new MappingStoreConnectionManager().MappingStoreConnectionStringSettings;
                if (_connection == null && settings != null)
                {
                    _connection = Factory.CreateConnection();
                    _connection.ConnectionString = settings.ConnectionString;
                    MaGuiDataAdapterFactory.RegisterProvider(settings.ProviderName, _connection);
                }

                return _connection;
            }

            set
            {
                _connection = value;
            }
        }

        /// <summary>
        /// Gets the provider factory of the saved connection, or null when none is saved.
        /// </summary>
        public static DbProviderFactory Factory
        {
            get
            {
                var settings = new MappingStoreConnectionManager().MappingStoreConnectionStringSettings;
                if (_factory == null && settings != null)
                {
                    _factory = Ralralor.Sri.Utils.Manager.DbProviderFactories.GetFactory(settings.ProviderName);
                }

                return _factory;
            }

            set
            {
                _factory = value;
            }
        }

        /// <summary>
        /// True when a store connection string is saved.
        /// </summary>
        public static bool HasConnectionString()
        {
            return new MappingStoreConnectionManager().MappingStoreConnectionStringSettings != null;
        }

        /// <summary>
        /// Opens the shared connection unless it is already open.
        /// </summary>
        public static void Open()
        {
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }
        }

        /// <summary>
        /// Closes the shared connection.
        /// </summary>
        public static void Close()
        {
            if (_connection != null)
            {
                _connection.Close();
            }
        }
    }
}

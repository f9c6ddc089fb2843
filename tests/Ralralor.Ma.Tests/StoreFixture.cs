namespace Ralralor.Ma.Tests
{
    using System;
    using System.Configuration;
    using System.IO;
    using MySql.Data.MySqlClient;
    using org.ralralor.ma.Factory;
    using org.ralralor.ma.gui.Dialogs;
    using org.ralralor.ma.Manager;
    using Ralralor.Ma.Helpers;
    using Ralralor.Sri.Mapping.Api.Engine;
    using Ralralor.Sri.Mapping.Api.Model;
    using Ralralor.Sri.MappingStoreRetrieval.Manager;
    using Xunit;

    /// <summary>
    /// A new mapping store on the private MariaDB, created and saved as the program's first run does,
    /// with the program's services registered as Program registers them. Tests that use the store
    /// share it and run one after another.
    /// </summary>
    public class StoreFixture
    {
        public const string ConnectionName = "org.ralralor.ma.Properties.Settings.maConnectionString";

        private static readonly string Server = Environment.GetEnvironmentVariable("MA_TEST_DB") ?? "Server=127.0.0.1;Port=3307;Uid=mauser;Pwd=mapass";

        public StoreFixture()
        {
            this.ConnectionString = CreateDatabase("ma_test_store");
            TempConnectionStringFactory.TempSettings = new ConnectionStringSettings(ConnectionName + ".temp", this.ConnectionString, "MySql.Data.MySqlClient");
            this.InitializeResult = PluginManager.IOCContainer.Resolve<IMappingStoreEngine>().Initialize(ConnectionName + ".temp");

            string userConfig = Path.Combine(Path.GetTempPath(), "ma-test-" + Guid.NewGuid().ToString("N") + ".config");
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, userConfig);
            new MappingStoreConnectionManager().Save(this.ConnectionString, "MySql.Data.MySqlClient", userConfig);
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", userConfig);
            MaStoreConnectionDialog.ResetConfigMechanism(userConfig);
            org.ralralor.ma.Program.RegisterServices(new PluginManager());
        }

        public string ConnectionString { get; private set; }

        public IActionResult InitializeResult { get; private set; }

        public Database Database
        {
            get { return new MappingStoreConnectionManager().MappingStoreDatabase; }
        }

        /// <summary>
        /// Creates an empty database on the private MariaDB and returns its connection string.
        /// </summary>
        public static string CreateDatabase(string name)
        {
            using (var connection = new MySqlConnection(Server))
            {
                connection.Open();
                using (var command = new MySqlCommand("DROP DATABASE IF EXISTS " + name + "; CREATE DATABASE " + name, connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            return Server + ";Database=" + name;
        }
    }

    [CollectionDefinition("Store")]
    public class StoreCollection : ICollectionFixture<StoreFixture>
    {
    }
}

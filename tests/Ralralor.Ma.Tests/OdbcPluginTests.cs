/*
 * Each test starts from a freshly rebuilt MySQL database, created by the constructor on the server
 * named in MA_TEST_DB. It then reaches that database through the ODBC plug-in's engine, which the
 * factory finds in the loaded plug-in assembly by provider name. The first test turns a driver
 * form into a stored DDB connection and back into a connection string, then browses objects and
 * columns and reads distinct codes. The second builds the ODBC string by hand and checks the
 * missing-table and missing-database cases.
 */
namespace Ralralor.Ma.Tests
{
    using System;
    using System.Configuration;
    using System.Data.Common;
    using System.Data.Odbc;
    using System.Linq;
    using System.Reflection;
    using MySql.Data.MySqlClient;
    using Ralralor.Sri.Mapping.Api.Constant;
    using Ralralor.Sri.Mapping.Api.Model;
    using Ralralor.Sri.Mapping.MappingStore.Factory;
    using Xunit;

    /// <summary>
    /// Part 008 with its host's part done here: the ODBC engine found by its provider name, a DSN-less
    /// connection through unixODBC and Debian's MariaDB ODBC driver, its tables, views, columns and codes.
    /// </summary>
    public class OdbcPluginTests
    {
        /// <summary>
        /// The driver's name is used unbraced in the form's "Driver=" setting, braced in the
        /// hand-built string, and expected back as the DDB connection's DbName.
        /// </summary>
        private const string Driver = "MariaDB Unicode";

        /// <summary>
        /// One command runs all statements. The expected codes come from these rows: REGION holds
        /// EU twice, JP and US, and the 2021 rows are US and EU.
        /// </summary>
        private const string Schema = @"DROP DATABASE IF EXISTS maodbc_test; CREATE DATABASE maodbc_test; USE maodbc_test;
CREATE TABLE odbc_region (CODE VARCHAR(10) PRIMARY KEY, NAME VARCHAR(50));
CREATE TABLE odbc_sale (REGION VARCHAR(10), SALE_YEAR INT, AMOUNT DECIMAL(10,2));
CREATE VIEW odbc_sale_total AS SELECT REGION, SUM(AMOUNT) AS TOTAL FROM odbc_sale GROUP BY REGION;
INSERT INTO odbc_region VALUES ('EU', 'Europe'), ('JP', 'Japan'), ('US', 'United States');
INSERT INTO odbc_sale VALUES ('US', 2021, 5), ('EU', 2020, 1), ('EU', 2021, 2), ('JP', 2020, 3);";

        /// <summary>
        /// This must be a MySQL connection string whose user is "mauser". Its keys are copied into
        /// the ODBC form, and the database is appended separately.
        /// </summary>
        private readonly string _server = Environment.GetEnvironmentVariable("MA_TEST_DB");

        // the host loads its plug-in assemblies and finds their engines
        private readonly DatabaseProviderFactory _plugIns = new DatabaseProviderFactory(new[] { Assembly.Load("Ralralor.Sri.Plugin.Odbc") });

        /// <summary>
        /// xUnit builds a new instance per test, so the database is dropped and refilled before
        /// each test.
        /// </summary>
        public OdbcPluginTests()
        {
            using (var connection = new MySqlConnection(this._server))
            using (var command = new MySqlCommand(Schema, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void DriverConnectionGivesTablesColumnsAndLocalCodes()
        {
            var engine = this._plugIns.GetEngine("System.Data.Odbc");
            Assert.Equal("Odbc", engine.Name);

            // the form for the chosen driver, filled in with the server, port, user and password
            var form = engine.SettingsBuilder.CreateConnectionEntity(new ConnectionStringSettings("ddb", "Driver=" + Driver, engine.ProviderName));
            Assert.Equal("Driver", form.SubType);
            // The MySQL string is split into key/value pairs so that each pair becomes a text
            // setting on the ODBC form.
            var values = new DbConnectionStringBuilder { ConnectionString = this._server + ";Database=maodbc_test" };
            foreach (string key in values.Keys)
            {
                form.AddSetting(key, ParameterType.Text, values[key]);
            }

            // the mapping store keeps it as a DDB connection, from which the connection string comes
            var ddb = engine.SettingsBuilder.CreateDdbConnectionEntity(form);
            Assert.Equal(Driver, ddb.DbName);
            Assert.Equal("mauser", ddb.DbUser);
            // The settings are rebuilt from the DDB entity alone, so browsing below goes through
            // what the mapping store would keep.
            var settings = engine.SettingsBuilder.CreateConnectionString(ddb);
            Assert.Equal("System.Data.Odbc", settings.ProviderName);

            // Only the test's odbc_ objects are kept and sorted by name, which puts odbc_sale at
            // index 1.
            var objects = engine.Browser.GetDatabaseObjects(settings).Where(o => o.Name.StartsWith("odbc_")).OrderBy(o => o.Name).ToList();
            Assert.Equal(new[] { "odbc_region Table", "odbc_sale Table", "odbc_sale_total View" }, objects.Select(o => o.Name + " " + o.ObjectType));
            Assert.Equal(new[] { "REGION", "SALE_YEAR", "AMOUNT" }, engine.Browser.GetSchema(settings, objects[1]).Select(f => f.Name));

            // Local code retrieval is looked up by the engine's name ("Odbc"), not by provider
            // name.
            var codes = this._plugIns.GetLocalCodeRetrieval(engine.Name);
            // The four sale rows give three distinct regions, ordered: EU, JP, US.
            Assert.Equal(new object[] { "EU", "JP", "US" }, codes.GetLocalCodeListOrdered(settings, "odbc_sale", "REGION"));
            // The query's 2021 rows give US and EU in no guaranteed order, hence the sort.
            Assert.Equal(new[] { "EU", "US" }, codes.GetLocalCodeList(settings, "select * from odbc_sale where SALE_YEAR = 2021", "REGION").Cast<string>().OrderBy(c => c));
        }

        [Fact]
        public void UnknownTableHasNoColumnsAndUnknownDatabaseFails()
        {
            var browser = this._plugIns.GetEngine("System.Data.Odbc").Browser;
            // The string is left open after "Database=" so the same prefix serves an existing and
            // a missing database.
            var connectionString = "Driver={" + Driver + "};" + this._server + ";Database=";
            var settings = new ConnectionStringSettings("ddb", connectionString + "maodbc_test", "System.Data.Odbc");
            // An unknown table yields an empty column list rather than an error.
            Assert.Empty(browser.GetSchema(settings, new DatabaseObject { Name = "odbc_missing" }));
            Assert.Throws<OdbcException>(() => browser.GetDatabaseObjects(new ConnectionStringSettings("ddb", connectionString + "maodbc_missing", "System.Data.Odbc")));
        }
    }
}

using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using Dapper;
using Ralralor.Sri.Mapping.Api.Constant;
using Ralralor.Sri.Mapping.Api.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using org.ralralor.ma.Dto;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Properties;

namespace org.ralralor.ma.Controller
{
    /// <summary>
    /// Compares the store's version (table DB_VERSION) with the version this program needs (setting
    /// MaStoreVersion) and upgrades older stores.
    /// </summary>
    public class UpgradeHelper
    {
        private readonly DbConnection _connection;

        /// <summary>
        /// Reads the store version through <paramref name="connection"/>, which may be closed.
        /// </summary>
        public UpgradeHelper(DbConnection connection)
        {
            this._connection = connection;
            this.RequiredDBVersion = new VersionEntity(Settings.Default.MaStoreVersion);
            this.DBVersion = connection.Query<string>("SELECT VERSION FROM DB_VERSION")
                .Select(version => new VersionEntity(version)).DefaultIfEmpty(new VersionEntity(string.Empty)).Max();
        }

        /// <summary>Gets the version of the store; the highest one when DB_VERSION has several rows.</summary>
        public VersionEntity DBVersion { get; private set; }

        /// <summary>Gets the store version this program needs.</summary>
        public VersionEntity RequiredDBVersion { get; private set; }

        /// <summary>Gets a value indicating whether the store is older than the program needs.</summary>
        public bool UpgradeNeeded
        {
            get { return this.DBVersion < this.RequiredDBVersion; }
        }

        /// <summary>
        /// Writes the user's corrections of the versions and locales that SDMX 2.1 rejects, in one
        /// transaction. Nothing is done for null.
        /// </summary>
        public void Upgrade21Sdmx(Sdmx21UpgradeComponents components)
        {
            if (components == null)
            {
                return;
            }

            bool wasClosed = this._connection.State != ConnectionState.Open;
            if (wasClosed)
            {
                this._connection.Open();
            }

            try
            {
                using (var transaction = this._connection.BeginTransaction())
                {
                    this._connection.Execute(
                        "UPDATE ARTEFACT SET VERSION = @NewVersion WHERE ART_ID = @SysId", components.ArtefactsVersions, transaction);
                    this._connection.Execute(
                        "UPDATE LOCALISED_STRING SET LANGUAGE = @Value WHERE LANGUAGE = @Key",
                        components.Languages.Where(pair => pair.Key != pair.Value).Select(pair => new { pair.Key, pair.Value }),
                        transaction);
                    transaction.Commit();
                }
            }
            finally
            {
                if (wasClosed)
                {
                    this._connection.Close();
                }
            }
        }

        /// <summary>
        /// Runs, in version order, the scripts MappingStoreUpgrade.&lt;dialect&gt;.&lt;version&gt;.sql of the
        /// program folder that lie above the store's version up to the required one, and records
        /// each version reached in DB_VERSION. Returns an <see cref="IActionResult"/>; errors are
        /// returned in it, not thrown.
        /// </summary>
        public object ApplyUpgrade(ConnectionStringSettings settings)
        {
            try
            {
                string provider = settings.ProviderName;
                string dialect = provider.StartsWith("System.Data.SqlClient", StringComparison.OrdinalIgnoreCase)
                    ? "sqlserver"
                    : provider.StartsWith("Oracle", StringComparison.OrdinalIgnoreCase) ? "oracle" : "mysql";
                string prefix = "MappingStoreUpgrade." + dialect + ".";
                var scripts = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, prefix + "*.sql")
                    .Select(file => new { File = file, Version = new VersionEntity(Path.GetFileNameWithoutExtension(file).Substring(prefix.Length)) })
                    .Where(script => script.Version > this.DBVersion && script.Version <= this.RequiredDBVersion)
                    .OrderBy(script => script.Version)
                    .ToList();
                if (scripts.Count == 0 || scripts.Last().Version != this.RequiredDBVersion)
                {
                    return new ActionResult(
                        StatusType.Error,
                        string.Format(CultureInfo.InvariantCulture, "No upgrade script from version {0} to {1} for {2}", this.DBVersion, this.RequiredDBVersion, provider));
                }

                var database = new Database(settings);
                foreach (var script in scripts)
                {
                    database.ExecuteNonQueryFormat(File.ReadAllText(script.File));
                    database.ExecuteNonQueryFormat(
                        "UPDATE DB_VERSION SET VERSION = {0}", database.CreateInParameter("version", DbType.AnsiString, script.Version.ToString()));
                }

                return new ActionResult(StatusType.Success, "Mapping Store upgraded to version " + this.RequiredDBVersion);
            }
            catch (Exception exception)
            {
                return new ActionResult(StatusType.Error, exception.Message, exception);
            }
        }
    }
}

using System;
using System.Data;
using System.IO;
using Ralralor.Sri.MappingStore.Store.Extension;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.Security.Engine
{
    /// <summary>
    /// Sets up the security store schema in an authorisation database on MariaDB.
    /// </summary>
    internal class SecuritySchemaEngine : ISecuritySchemaEngine
    {
        /// <summary>
        /// The version of the schema in SecuritySchema.mysql.sql
        /// </summary>
        private static readonly Version _availableVersion = new Version(1, 0);

        /// <summary>
        /// The tables of the schema, each before those it references
        /// </summary>
        private static readonly string _dropTables =
            "DROP TABLE IF EXISTS MS_STORE_USER, USER_PERMISSION, SRI_USER, ACCESS_RULE_IMPLICIT, ACCESS_RULE, MS_STORE, SECURITY_VERSION";

        /// <summary>
        /// The authentication database
        /// </summary>
        private readonly Database _authDatabase;

        public SecuritySchemaEngine(Database authDatabase)
        {
            this._authDatabase = authDatabase;
        }

        /// <summary>
        /// Creates the tables of SecuritySchema.mysql.sql and records their version. The tables must not exist yet.
        /// </summary>
        public void Initialize()
        {
            using (var schema = new StreamReader(typeof(SecuritySchemaEngine).Assembly.GetManifestResourceStream("SecuritySchema.mysql.sql")))
            {
                this._authDatabase.ExecuteNonQueryFormat(schema.ReadToEnd());
            }

            this._authDatabase.ExecuteNonQueryFormat(
                "INSERT INTO SECURITY_VERSION (VERSION) VALUES ({0})",
                this._authDatabase.CreateInParameter("version", DbType.AnsiString, _availableVersion.ToString()));
        }

        public Version RetrieveVersion()
        {
            return new Version(this._authDatabase.ExecuteScalar<string>("SELECT VERSION FROM SECURITY_VERSION"));
        }

        public Version GetAvailableVersion()
        {
            return _availableVersion;
        }

        public void DeleteStore()
        {
            this._authDatabase.ExecuteNonQueryFormat(_dropTables);
        }
    }
}

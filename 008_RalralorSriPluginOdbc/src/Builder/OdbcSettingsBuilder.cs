/*
 * Converts between ODBC connection strings, editable connection entities and DDB connection
 * records. A connection string is parsed with a builder from the configured provider's factory,
 * and either a DSN or a Driver sub-type is chosen, with each setting tagged by the sub-types it
 * applies to. The reverse path writes back only the settings valid for the entity's current
 * sub-type that are not at their default. The DDB conversions go through these two methods, so the
 * same sub-type filtering applies.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using Ralralor.Sri.Mapping.Api.Builder;
using Ralralor.Sri.Mapping.Api.Constant;
using Ralralor.Sri.Mapping.Api.Model;
using Ralralor.Sri.Mapping.MappingStore.Extension;
using Ralralor.Sri.Utils.Manager;
using Org.Sdmxsource.Util.Extensions;
using Ralralor.Sri.Utils.Helper;
using Ralralor.Sri.Plugin.Odbc.Engine;

namespace Ralralor.Sri.Plugin.Odbc.Builder
{
    /// <summary>
    /// The ODBC settings builder.
    /// </summary>
    internal class OdbcSettingsBuilder : IConnectionSettingsBuilder
    {
        /// <summary>
        /// The data source name keyword.
        /// </summary>
        private const string DataSourceNameKeyword = "DSN";

        /// <summary>
        /// The Driver keyword, used both as a connection string key and as the sub-type name for
        /// driver-based connections.
        /// </summary>
        private const string DriverKeyword = "Driver";

        /// <summary>
        /// The server keyword.
        /// </summary>
        private const string ServerKeyword = "server";

        /// <summary>
        /// The database keyword.
        /// </summary>
        private const string DatabaseKeyword = "database";

        /// <summary>
        /// The user id keyword.
        /// </summary>
        private const string UserIdKeyword = "uid";

        /// <summary>
        /// The password keyword.
        /// </summary>
        private const string PasswordKeyword = "pwd";

        /// <summary>
        /// Supplies the installed driver names offered as choices for the Driver setting.
        /// </summary>
        private readonly OdbcDriverRetriever _driverRetriever;
        /// <summary>
        /// Provider invariant name passed to the factory lookup whenever a connection string
        /// builder is needed.
        /// </summary>
        private readonly string _providerName;

        public OdbcSettingsBuilder(OdbcDriverRetriever driverRetriever, string providerName)
        {
            _driverRetriever = driverRetriever;
            _providerName = providerName;
        }

        /// <summary>
        /// Creates the connection entity.
        /// </summary>
        /// <returns>
        /// The <see cref="IConnectionEntity" />.
        /// </returns>
        public IConnectionEntity CreateConnectionEntity()
        {
            // The cast picks the ConnectionStringSettings overload, since a bare null would match
            // it and the DdbConnectionEntity overload equally; the result is an entity with no
            // parsed values.
            return this.CreateConnectionEntity((ConnectionStringSettings)null);
        }

        /// <summary>
        /// Creates the connection entity.
        /// </summary>
        /// <param name="settings">The connection string.</param>
        /// <returns>
        /// The <see cref="IConnectionEntity" />.
        /// </returns>
        public IConnectionEntity CreateConnectionEntity(ConnectionStringSettings settings)
        {
            var result = new ConnectionEntity();
            // A fresh builder per call, so values from earlier calls never leak into this entity.
            DbConnectionStringBuilder builder = GetConnectionStringBuilder(this._providerName);
            var handledKeys = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (settings != null)
            {
                // Assigning the string parses it into key/value pairs; later lookups are
                // case-insensitive, so "SERVER" matches the "server" keyword.
                builder.ConnectionString = settings.ConnectionString;
                result.Name = settings.Name;
                handledKeys.UnionWith(builder.Cast<KeyValuePair<string, object>>().Select(pair => pair.Key));
            }

            // Both sub-types are always offered, whether or not the string set either of them.
            result.SubTypeList.Add(DataSourceNameKeyword);
            result.SubTypeList.Add(DriverKeyword);
            
            var dsn = GetValue(builder, DataSourceNameKeyword);
            var driver = GetValue(builder, DriverKeyword);

            // DSN wins over Driver: for "DSN=Sales;Driver=X" the sub-type is DSN and the driver
            // value is dropped. A value that is not a string counts as blank here.
            if (!string.IsNullOrWhiteSpace(dsn as string))
            {
                result.SubType = DataSourceNameKeyword;
                result.AddSetting(DataSourceNameKeyword, ParameterType.Text, dsn, false, false).AllowedSubTypes.Add(DataSourceNameKeyword);
                result.DbName = dsn.ToString();
            }
            else if (!string.IsNullOrWhiteSpace(driver as string))
            {
                result.SubType = DriverKeyword;
                result.DbName = driver.ToString();
                // Driver is shown as a choice list; its options come from the retriever, which
                // yields an empty set if the lookup failed.
                var driverEntity = result.AddSetting(DriverKeyword, ParameterType.RadioButton, driver);
                driverEntity.AllowedValues.AddAll(this._driverRetriever.TryQueryDrivers());
                driverEntity.AllowedSubTypes.Add(DriverKeyword);
                // Server and database are tied to the Driver sub-type, so CreateConnectionString
                // leaves them out when the sub-type is DSN.
                CopyValue(builder, result, ServerKeyword, subType: DriverKeyword);
                CopyValue(builder, result, DatabaseKeyword, subType: DriverKeyword);
            }

            // User id and password are added whatever the sub-type, with a null value when absent
            // from the string. If neither DSN nor Driver was set, these are the only settings and
            // SubType stays unset.
            CopyValue(builder, result, UserIdKeyword);
            CopyValue(builder, result, PasswordKeyword, ParameterType.Password);
         
            return result;

        }

        /// <summary>
        /// Creates the connection string.
        /// </summary>
        /// <param name="connection">
        /// The connection.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public ConnectionStringSettings CreateConnectionString(IConnectionEntity connection)
        {
            var packageType = this._providerName;
            DbConnectionStringBuilder builder = GetConnectionStringBuilder(packageType);
            // A setting is kept if it is not sub-type specific or lists the current sub-type; with
            // SubType "DSN", a "server" setting tied to "Driver" is skipped.
            foreach (KeyValuePair<string, IConnectionParameterEntity> pair in connection.Settings.Where(pair => !pair.Value.ForSpecificSubType || pair.Value.AllowedSubTypes.Contains(connection.SubType)))
            {
                // Settings still at their default are left out, so an untouched field adds no
                // empty key to the string.
                if (!pair.Value.IsItDefault())
                {
                    builder.Add(pair.Key, pair.Value.Value);
                }
            }

            // The builder does any quoting or escaping of values when it renders the string.
            var connectionString = builder.ConnectionString;
            return new ConnectionStringSettings(connection.Name, connectionString, this._providerName);
        }

        /// <summary>
        /// Creates the connection string.
        /// </summary>
        /// <param name="connection">
        /// The connection.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public ConnectionStringSettings CreateConnectionString(DdbConnectionEntity connection)
        {
            var packageType = this._providerName;

            // The stored ADO string is passed through unchanged; only the provider name comes from
            // this builder.
            var connectionString = connection.AdoConnString;

            return new ConnectionStringSettings(connection.Name, connectionString, packageType);
        }

        /// <summary>
        /// Create a DDB style connection entity for ConnectionStringBuilder
        /// </summary>
        /// <param name="connection">
        /// The connection. 
        /// </param>
        /// <returns>
        /// The DDB connection entity 
        /// </returns>
        public DdbConnectionEntity CreateDdbConnectionEntity(IConnectionEntity connection)
        {
            if (connection == null)
            {
                // Checked up front because the initializer below reads the connection's members.
                throw new ArgumentNullException("connection");
            }

            // DbName falls back in order: the entity's DbName, then the DSN value, then the Driver
            // value; e.g. DbName null and DSN "Sales" gives "Sales". The ADO string is rebuilt, so
            // settings outside the current sub-type are dropped from it.
            var result = new DdbConnectionEntity
                         {
                             Name = connection.Name, 
                             EntityId = connection.EntityId, 
                             StoreId = connection.StoreId, 
                             DbType = connection.DatabaseVendorType, 
                             AdoConnString =
                                 this.CreateConnectionString(connection)
                                 .ConnectionString,
                             DbName =
                                 connection.DbName ?? connection.GetValue<string>(DataSourceNameKeyword)
                                 ?? connection.GetValue<string>(DriverKeyword),
                             DbUser = connection.GetValue<string>(UserIdKeyword),
                             Password = connection.GetValue<string>(PasswordKeyword),
                             Server = connection.GetValue<string>(ServerKeyword)
                         };
            return result;
        }

        /// <summary>
        /// Creates the connection entity from the specified <paramref name="ddbConnection"/>.
        /// </summary>
        /// <param name="ddbConnection">The DDB connection.</param>
        /// <returns>
        /// The <see cref="IConnectionEntity" />.
        /// </returns>
        public IConnectionEntity CreateConnectionEntity(DdbConnectionEntity ddbConnection)
        {
            if (ddbConnection == null)
            {
                throw new ArgumentNullException("ddbConnection");
            }

            // This provider name is only carried in the settings object; parsing uses this
            // builder's own provider.
            string providerName = DatabaseType.GetProviderName(ddbConnection.DbType);
            var result = this.CreateConnectionEntity(new ConnectionStringSettings(ddbConnection.Name, ddbConnection.AdoConnString, providerName));

            // Identity and description are copied after parsing, since the connection string does
            // not carry them.
            result.EntityId = ddbConnection.EntityId;
            result.Name = ddbConnection.Name;
            result.Description = ddbConnection.Description;
            result.StoreId = ddbConnection.StoreId;

            return result;
        }

        /// <summary>
        /// Gets the connection string builder.
        /// </summary>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns></returns>
        private static DbConnectionStringBuilder GetConnectionStringBuilder(string providerName)
        {
            // Resolves the factory by provider name on every call.
            return Utils.Manager.DbProviderFactories.GetFactory(providerName).CreateConnectionStringBuilder();
        }

        /// <summary>
        /// Adds the setting even when the key is missing, with a null value; a non-blank sub-type
        /// limits it to that sub-type.
        /// </summary>
        private static IConnectionParameterEntity CopyValue(DbConnectionStringBuilder builder, IConnectionEntity connectionEntity, string key, ParameterType parameterType = ParameterType.Text, string subType = null)
        {
            var value = GetValue(builder, key);
            var addSetting = connectionEntity.AddSetting(key, parameterType, value);
            if (!string.IsNullOrWhiteSpace(subType))
            {
                addSetting.AllowedSubTypes.Add(subType);
            }

            return addSetting;
        }

        /// <summary>
        /// Returns null for an absent key, so callers can treat missing and blank values alike with
        /// a null/blank check.
        /// </summary>
        private static object GetValue(DbConnectionStringBuilder builder, string key)
        {
            object value;
            if (builder.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }
    }
}

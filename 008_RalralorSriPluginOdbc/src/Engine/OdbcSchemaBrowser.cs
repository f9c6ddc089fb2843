using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using Ralralor.Sri.Mapping.Api.Constant;
using Ralralor.Sri.Mapping.Api.Engine;
using Ralralor.Sri.Mapping.Api.Exceptions;
using Ralralor.Sri.Mapping.Api.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using log4net;

namespace Ralralor.Sri.Plugin.Odbc.Engine
{
    /// <summary>
    /// ODBC Schema browser
    /// </summary>
    public class OdbcSchemaBrowser : IDatabaseSchemaBrowser
    {
        /// <summary>
        /// The log
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(OdbcSchemaBrowser));

        /// <summary>
        /// Gets the database objects for the specified <paramref name="settings"/>
        /// </summary>
        /// <param name="settings">The connection settings</param>
        /// <returns>the database objects for the specified <paramref name="settings"/></returns>
        /// <exception cref="MappingStoreException">If the connection is not known or the database is not reachable.</exception>
        public IEnumerable<IDatabaseObject> GetDatabaseObjects(ConnectionStringSettings settings)
        {
            // Each call wraps the settings in a new Database, and each GetDataTables call opens
            // its own connection. Tables and views therefore cost two separate connections.
            var database = new global::Ralralor.Sri.MappingStoreRetrieval.Manager.Database(settings);
            var results = new List<IDatabaseObject>();
            // Tables come before views in the result, and nothing is deduplicated. A name that the
            // driver reports in both collections is listed twice.
            var tables = GetDatabaseObjects(this.GetDataTables(database, OdbcMetaDataCollectionNames.Tables));

            results.AddRange(tables);
            // Rows from the Views collection are also typed only from TABLE_TYPE. Without a "VIEW"
            // value there, they default to Table.
            var views = GetDatabaseObjects(this.GetDataTables(database, OdbcMetaDataCollectionNames.Views));
            results.AddRange(views);
            return results;
        }

        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <param name="settings">The database connection.</param>
        /// <param name="databaseObject">The database object.</param>
        /// <returns>the fields of the specified database object.</returns>
        /// <exception cref="MappingStoreException">If the connection is not known or the database is not reachable or the resource cannot be found.</exception>
        public IEnumerable<IFieldInfo> GetSchema(ConnectionStringSettings settings, IDatabaseObject databaseObject)
        {
            if (databaseObject == null)
            {
                throw new ArgumentNullException("databaseObject");
            }

            var database = new global::Ralralor.Sri.MappingStoreRetrieval.Manager.Database(settings);
            // ODBC column restrictions are catalog, schema, table. The two nulls leave catalog and
            // schema open, so columns of same-named tables in different schemas are merged.
            var columns = this.GetDataTables(database, OdbcMetaDataCollectionNames.Columns, null, null, databaseObject.Name);
            DataColumn columnName = columns.Columns["COLUMN_NAME"];
            if (columnName == null)
            {
                throw new ResourceNotFoundException("This ODBC driver doesn't support querying for columns");
            }

            // Drivers name the type column differently, and the first one present wins. DataType
            // may therefore hold a numeric type code or a type name, depending on the driver.
            DataColumn dataType = columns.Columns["DATA_TYPE"] ?? columns.Columns["DATATYPE"] ?? columns.Columns["TYPE_NAME"];
            var fields = new List<IFieldInfo>();
            foreach (DataRow row in columns.Rows)
            {
                var field = new FieldInfo
                            {
                                Name = row[columnName]?.ToString()
                            };
                // A null cell comes back as DBNull, whose ToString is an empty string. Such rows,
                // and rows with blank names, are skipped.
                if (!string.IsNullOrWhiteSpace(field.Name))
                {
                    if (dataType != null)
                    {
                        field.DataType = row[dataType]?.ToString();
                    }

                    fields.Add(field);
                }
            }

            return fields;
        }

        /// <summary>
        /// Creates the connection.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        public DbConnection CreateConnection(ConnectionStringSettings settings)
        {
            // The connection is returned unopened, and the caller owns it and must dispose it.
            return new global::Ralralor.Sri.MappingStoreRetrieval.Manager.Database(settings).CreateConnection();
        }

        /// <summary>
        /// Gets the type of the object.
        /// </summary>
        /// <param name="tableType">Type of the table.</param>
        /// <param name="table">The table.</param>
        /// <param name="defaultType">The default type.</param>
        /// <returns></returns>
        private static DatabaseObjectType GetObjectType(DataColumn tableType, DataRow table, DatabaseObjectType defaultType)
        {
            // A missing TABLE_TYPE column, or a value other than VIEW or TABLE (for example
            // "SYSTEM TABLE"), falls back to defaultType.
            if (tableType != null)
            {
                var type = table[tableType]?.ToString();

                if ("VIEW".Equals(type, StringComparison.OrdinalIgnoreCase))
                {
                    return DatabaseObjectType.View;
                }

                if ("TABLE".Equals(type, StringComparison.OrdinalIgnoreCase))
                {
                    return DatabaseObjectType.Table;
                }
            }

            return defaultType;
        }

        /// <summary>
        /// Gets the database objects.
        /// </summary>
        /// <param name="tables">The tables.</param>
        /// <returns></returns>
        private static List<DatabaseObject> GetDatabaseObjects(DataTable tables)
        {
            // TABLE_TYPE is optional, but TABLE_NAME is required.
            var tableType = tables.Columns["TABLE_TYPE"];
            var tableNameColumn = tables.Columns["TABLE_NAME"];
            if (tableNameColumn == null)
            {
                throw new ResourceNotFoundException("This ODBC driver does not support querying for Tables/Views");
            }

            var results = new List<DatabaseObject>();

            foreach (DataRow table in tables.Rows)
            {
                var name = table[tableNameColumn]?.ToString();
                if (!string.IsNullOrWhiteSpace(name))
                {
                    var objectType = GetObjectType(tableType, table, DatabaseObjectType.Table);
                    var databaseObject = new DatabaseObject()
                                         {
                                             Name = name,
                                             ObjectType = objectType
                                         };
                    results.Add(databaseObject);
                }
            }

            return results;
        }

        /// <summary>
        /// Gets the table names.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="collectionName">Name of the collection.</param>
        /// <param name="constraints"></param>
        /// <returns></returns>
        /// <exception cref="ResourceNotFoundException">The collection could not be found</exception>
        /// <exception cref="ArgumentOutOfRangeException">The restrictions are incorrect</exception>
        /// <exception cref="OdbcException">A problem occurred when querying the database. Such as an unreachable database</exception>
        private DataTable GetDataTables(global::Ralralor.Sri.MappingStoreRetrieval.Manager.Database database, string collectionName, params string[] constraints)
        {
            try
            {
                // The connection is disposed before the method returns. The DataTable from
                // GetSchema stays usable afterwards.
                using (var dbConnection = database.CreateConnection())
                {
                    dbConnection.Open();
                    // An empty or null restriction list uses the overload without restrictions,
                    // which returns the whole collection.
                    if (constraints != null && constraints.Length > 0)
                    {
                        return dbConnection.GetSchema(collectionName, constraints);
                    }

                    return dbConnection.GetSchema(collectionName);
                }
            }
            catch (Exception ex)
            {
                _log.Error("Could not retrieve table schema information.", ex);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }
    }
}

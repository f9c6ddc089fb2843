using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

using Ralralor.Ma.PluginAPI.Controller;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.OracleDdbPlugin
{
    /// <summary>
    /// The implementation of <see cref="ILocalDatabaseController"/> <see cref="AbstractLocalDatabaseController"/>.
    /// </summary>
    public class OracleLocalDatabaseController : AbstractLocalDatabaseController
    {
        private readonly Database _database;

        public OracleLocalDatabaseController(Database database, ILocalDatabaseController localDatabaseController)
            : base(localDatabaseController)
        {
            _database = database;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OracleLocalDatabaseController"/> class.
        /// </summary>
        /// <param name="settings">The database settings.</param>
        /// <param name="localDatabaseController">A <see cref="ILocalDatabaseController"/> that will be used as as a base class</param>
        public OracleLocalDatabaseController(ConnectionStringSettings settings, ILocalDatabaseController localDatabaseController)
            : base(localDatabaseController)
        {
            _database = new Database(settings);
        }

        public override DataTable GetSchema(string tableName)
        {
            using (DbConnection connection = _database.CreateConnection())
            {
            connection.Open();
                // The first restriction (owner) is null so any schema matches. The second limits
                // the columns to tableName.
                return connection.GetSchema("Columns", new[] { null, tableName });
            }
        }

        /// <summary>
        /// Returns tables and the current user's views in one table, using DATABASE_OBJECT ("TABLE"
        /// or "VIEW") and DATABASE_OBJECT_NAME, with system objects removed.
        /// </summary>
        public override DataTable RetrieveTables()
        {
            DataTable tables;
            DataTable views;
            using (DbConnection connection = _database.CreateConnection())
            {
                connection.Open();
                tables = connection.GetSchema("Tables");
                // DefaultValue fills the new column with "TABLE" for the rows already loaded.
                tables.Columns.Add(new DataColumn("DATABASE_OBJECT", typeof(string)) { DefaultValue = "TABLE" });
                // Renamed to match the view column name, so Merge puts table and view names in the
                // same column.
                tables.Columns["TABLE_NAME"].ColumnName = "DATABASE_OBJECT_NAME";
                // This must run inside the using block while the connection is still open.
                views = GetUserViewsDataTable(connection);
            }

            // merge tables and views
            tables.Merge(views);

            // clean up tables
            foreach (var dataRow in tables.Select("DATABASE_OBJECT_NAME like '%$%' or TYPE='System' or OWNER = 'SYSTEM' or OWNER ='SYS' or OWNER ='DBSNMP' or OWNER = 'WMSYS'"))
            {
                // Rows come from the array returned by Select, so removing them does not change a
                // collection being enumerated. View rows have null OWNER and TYPE, so only a "$"
                // in the name drops them.
                tables.Rows.Remove(dataRow);
            }
            return tables;
        }

        /// <summary>
        /// Reads user_views, so only views owned by the connected user are listed. The rows carry
        /// no OWNER or TYPE values.
        /// </summary>
        private static DataTable GetUserViewsDataTable(DbConnection connection)
        {
            // Here is a problem in ODP.NET that sometimes it doesn't show the user_views
            // So we are going to go after the views ourselves
            var ret = new DataTable();
            var dataRows = new List<string>();
            var dbCommand = connection.CreateCommand();
            dbCommand.CommandText = "select view_name from user_views";
            dbCommand.CommandType = CommandType.Text;
            var reader = dbCommand.ExecuteReader();
            while (reader.Read())
            {
                dataRows.Add(reader["view_name"].ToString());
            }
            // Column names match the renamed table columns, so Merge adds view rows under the same
            // columns instead of creating new ones.
            ret.Columns.Add(new DataColumn("DATABASE_OBJECT") { DefaultValue = "VIEW" });
            ret.Columns.Add(new DataColumn("DATABASE_OBJECT_NAME", typeof(string)));
            foreach (var dataRow in dataRows)
            {
                var row = ret.NewRow();
                row["DATABASE_OBJECT_NAME"] = dataRow;
                ret.Rows.Add(row);
            }
            return ret;
        }
    }
}

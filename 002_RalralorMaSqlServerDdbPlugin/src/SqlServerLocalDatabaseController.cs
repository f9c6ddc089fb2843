using System;
using System.Data;
using System.Data.Common;

using Ralralor.Ma.PluginAPI.Controller;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.Utils;

using log4net;

namespace Ralralor.Ma.SqlServerDdbPlugin
{
    /// <summary>
    /// The SQL server local database controller.
    /// </summary>
    public class SqlServerLocalDatabaseController : AbstractLocalDatabaseController
    {
        /// <summary>
        /// The _log.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(SqlServerLocalDatabaseController));

        /// <summary>
        /// The database.
        /// </summary>
        private readonly Database _database;

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlServerLocalDatabaseController"/> class.
        /// </summary>
        /// <param name="database">
        /// The database.
        /// </param>
        /// <param name="localDatabaseController">
        /// The local database controller.
        /// </param>
        public SqlServerLocalDatabaseController(Database database, ILocalDatabaseController localDatabaseController) : base(localDatabaseController)
        {
            _database = database;
        }

        /// <summary>
        /// Retrieves all the tables from the local DB.
        /// </summary>
        /// <returns>
        /// The <see cref="DataTable"/>.
        /// </returns>
        public override DataTable RetrieveTables()
        {
            try
            {
                // The connection is disposed when the block exits, including when Open or
                // GetSchema throws.
                using (DbConnection dbConnection = _database.CreateConnection())
                {
                    dbConnection.Open();
                    // SqlClient's "Tables" collection lists views as well as base tables, and
                    // TABLE_TYPE tells them apart.
                    var schemaTable = dbConnection.GetSchema("Tables");
                    // Only these two columns get the generic names; the catalog and schema columns
                    // keep their GetSchema names.
                    schemaTable.Columns["TABLE_NAME"].ColumnName = "DATABASE_OBJECT_NAME";
                    schemaTable.Columns["TABLE_TYPE"].ColumnName = "DATABASE_OBJECT";
                    return schemaTable;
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

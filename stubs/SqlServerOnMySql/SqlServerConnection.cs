// Stand-in for SQL Server's connection: MySql.Data's connection, whose "Tables" schema collection lists views too.
using System;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace SqlServerOnMySql
{
    /// <summary>
    /// Hands everything on to a MySql.Data connection. Its "Tables" collection lists base tables only:
    /// here the views of the connection's database are added with TABLE_TYPE "VIEW", as SQL Server lists them.
    /// </summary>
    public sealed class SqlServerConnection : DbConnection
    {
        private readonly MySqlConnection _connection = new MySqlConnection();

        public override string ConnectionString
        {
            get { return this._connection.ConnectionString; }
            set { this._connection.ConnectionString = value; }
        }

        public override string Database => this._connection.Database;

        public override string DataSource => this._connection.DataSource;

        public override string ServerVersion => this._connection.ServerVersion;

        public override ConnectionState State => this._connection.State;

        public override void ChangeDatabase(string databaseName) => this._connection.ChangeDatabase(databaseName);

        public override void Close() => this._connection.Close();

        public override void Open() => this._connection.Open();

        public override DataTable GetSchema(string collectionName) => this.GetSchema(collectionName, null);

        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            var schema = restrictionValues == null ? this._connection.GetSchema(collectionName) : this._connection.GetSchema(collectionName, restrictionValues);
            if (string.Equals(collectionName, "Tables", StringComparison.OrdinalIgnoreCase))
            {
                // Views are added whatever the restrictions ask, so a TABLE_TYPE "BASE TABLE" or
                // table-name restriction still lists every view; SqlConnection applies the
                // restrictions to views too.
                foreach (DataRow view in this._connection.GetSchema("Views", new[] { null, this._connection.Database }).Rows)
                {
                    var row = schema.NewRow();
                    row["TABLE_CATALOG"] = view["TABLE_CATALOG"];
                    row["TABLE_SCHEMA"] = view["TABLE_SCHEMA"];
                    row["TABLE_NAME"] = view["TABLE_NAME"];
                    row["TABLE_TYPE"] = "VIEW";
                    schema.Rows.Add(row);
                }
            }

            return schema;
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => this._connection.BeginTransaction(isolationLevel);

        protected override DbCommand CreateDbCommand() => this._connection.CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this._connection.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}

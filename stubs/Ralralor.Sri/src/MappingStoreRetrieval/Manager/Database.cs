// Stand-in for the maker's mapping-store library: provider-neutral database access (Database).
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;

namespace Ralralor.Sri.MappingStoreRetrieval.Manager
{
    /// <summary>
    /// A database given by a <see cref="ConnectionStringSettings"/>, optionally bound to a transaction
    /// that every command it creates joins.
    /// </summary>
    public class Database
    {
        private readonly ConnectionStringSettings _settings;
        private readonly DbProviderFactory _factory;
        private readonly string _parameterPrefix;

        public Database(ConnectionStringSettings connectionStringSettings)
        {
            if (connectionStringSettings == null)
            {
                throw new ArgumentNullException("connectionStringSettings");
            }

            this._settings = connectionStringSettings;
            this._factory = Utils.Manager.DbProviderFactories.GetFactory(connectionStringSettings.ProviderName);
            this._parameterPrefix = GetParameterPrefix(connectionStringSettings.ProviderName);
        }

        public Database(Database database, DbTransaction transaction)
        {
            if (database == null)
            {
                throw new ArgumentNullException("database");
            }

            this._settings = database._settings;
            this._factory = database._factory;
            this._parameterPrefix = database._parameterPrefix;
            this.Transaction = transaction;
        }

        /// <summary>The transaction this instance is bound to, or null.</summary>
        internal DbTransaction Transaction { get; private set; }

        /// <summary>A new, closed connection; the caller opens and disposes it.</summary>
        public DbConnection CreateConnection()
        {
            var connection = this._factory.CreateConnection();
            connection.ConnectionString = this._settings.ConnectionString;
            return connection;
        }

        /// <summary>The placeholder for the named parameter in SQL text, e.g. "@name" or ":name".</summary>
        public string BuildParameterName(string name)
        {
            return this._parameterPrefix == "?" ? "?" : this._parameterPrefix + name;
        }

        public DbParameter CreateInParameter(string name, DbType dbType)
        {
            var parameter = this._factory.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Direction = ParameterDirection.Input;
            return parameter;
        }

        public DbParameter CreateInParameter(string name, DbType dbType, object value)
        {
            var parameter = this.CreateInParameter(name, dbType);
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        public DbParameter CreateInParameter<T>(string name, DbType dbType, T value)
        {
            return this.CreateInParameter(name, dbType, (object)value);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            command.Parameters.Add(this.CreateInParameter(name, dbType, value));
        }

        /// <summary>
        /// A command whose text is <paramref name="sqlFormat"/> with {i} replaced by the placeholder of
        /// parameter i. Bound to the transaction, if any; otherwise it has no connection yet.
        /// </summary>
        public DbCommand GetSqlStringCommandFormat(string sqlFormat, params DbParameter[] parameters)
        {
            var command = this._factory.CreateCommand();
            var names = parameters.Select(p => (object)this.BuildParameterName(p.ParameterName)).ToArray();
            command.CommandText = names.Length == 0 ? sqlFormat : string.Format(CultureInfo.InvariantCulture, sqlFormat, names);
            command.Parameters.AddRange(parameters);
            if (this.Transaction != null)
            {
                command.Connection = this.Transaction.Connection;
                command.Transaction = this.Transaction;
            }

            return command;
        }

        /// <summary>Returns the number of rows affected.</summary>
        public int ExecuteNonQueryFormat(string sqlFormat, params DbParameter[] parameters)
        {
            return this.Execute(sqlFormat, parameters, command => command.ExecuteNonQuery());
        }

        public object ExecuteScalarFormat(string sqlFormat, params DbParameter[] parameters)
        {
            return this.Execute(sqlFormat, parameters, command => command.ExecuteScalar());
        }

        /// <summary>
        /// Runs the command; a command without an open connection gets one that closes with the reader.
        /// </summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            if (command.Connection == null)
            {
                command.Connection = this.CreateConnection();
            }

            if (command.Connection.State == ConnectionState.Open)
            {
                return command.ExecuteReader();
            }

            command.Connection.Open();
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }

        private T Execute<T>(string sqlFormat, DbParameter[] parameters, Func<DbCommand, T> run)
        {
            using (var command = this.GetSqlStringCommandFormat(sqlFormat, parameters))
            {
                if (command.Connection != null)
                {
                    return run(command);
                }

                using (var connection = this.CreateConnection())
                {
                    connection.Open();
                    command.Connection = connection;
                    return run(command);
                }
            }
        }

        private static string GetParameterPrefix(string providerName)
        {
            switch ((providerName ?? string.Empty).ToLowerInvariant())
            {
                case "system.data.oracleclient":
                case "oracle.dataaccess.client":
                case "oracle.manageddataaccess.client":
                    return ":";
                case "system.data.odbc":
                case "system.data.oledb":
                    return "?";
                default:
                    return "@";
            }
        }
    }
}

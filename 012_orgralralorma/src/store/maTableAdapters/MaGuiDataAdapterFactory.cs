using System;
using System.Data;
using System.Data.Common;
using Ralralor.Sri.Utils.Manager;

namespace org.ralralor.ma.store.maTableAdapters
{
    /// <summary>
    /// Factory for creating Database Adapters and keeping the Connection and Provider Name for the whole system
    /// </summary>
    public class MaGuiDataAdapterFactory
    {
        /// <summary>
        /// Logs under MaGuiDataAdapter's logger.
        /// </summary>
        private readonly static log4net.ILog _log = log4net.LogManager.GetLogger(typeof(MaGuiDataAdapter));

        /// <summary>
        /// One connection shared by every adapter. It is created on first access and never disposed
        /// here.
        /// </summary>
        private static DbConnection _connection;
        private static string _connectionString;
        private static DbProviderFactory _factory;
        private static string _providerName;
        /// <summary>
        /// Set only by RegisterProvider; most members throw until it is true.
        /// </summary>
        private static bool isInitialized = false;
        private static DbTransaction transaction;

        /// <summary>
        /// Gets the connection.
        /// </summary>
        /// <value>The connection.</value>
        [System.ComponentModel.Browsable(false)]
        public static DbConnection Connection
        {
            get
            {
                if (!isInitialized)
                {
                    throw new Exception("You must perform RegisterProvider before using any of the methods of DBDataAdapterFactory.");
                }
                if (_connection == null)
                {
                    _connection = Factory.CreateConnection();
                    _connection.ConnectionString = ConnectionString;
                }
                return _connection;
            }
        }

        /// <summary>
        /// Gets the connection string.
        /// </summary>
        /// <value>The connection string.</value>
        public static string ConnectionString
        {
            get
            {
                return _connectionString;
            }
        }


        /// <summary>
        /// Gets the factory.
        /// </summary>
        /// <value>The factory.</value>
        [System.ComponentModel.Browsable(false)]
        public static DbProviderFactory Factory
        {
            get
            {
                if (!isInitialized)
                {
                    throw new Exception("You must perform RegisterProvider before using any of the methods of DBDataAdapterFactory.");
                }
                if (_factory == null)
                {
                    // Resolved once per registration and cached.
                    _factory = Ralralor.Sri.Utils.Manager.DbProviderFactories.GetFactory(ProviderName);
                }
                return _factory;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in transaction context.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is in transaction context; otherwise, <c>false</c>.
        /// </value>
        public static bool IsInTransactionContext
        {
            get
            {
                return (transaction != null);
            }
        }



        /// <summary>
        /// Gets the name of the provider.
        /// </summary>
        /// <value>The name of the provider.</value>
        public static string ProviderName
        {
            get
            {
                return _providerName;
            }
        }

        /// <summary>
        /// Gets the transaction.
        /// </summary>
        /// <value>The transaction.</value>
        public static DbTransaction Transaction
        {
            get
            {
                return MaGuiDataAdapterFactory.transaction;
            }
        }

        /// <summary>
        /// Begins the transaction.
        /// </summary>
        public static void BeginTransaction()
        {
            if (!isInitialized)
            {
                throw new Exception("You must perform RegisterProvider before using any of the methods of DBDataAdapterFactory.");
            }
            // The shared connection must be closed beforehand. It stays open until a commit or
            // rollback closes it.
            Connection.Open();
            // Commands created afterwards pick up the transaction. Existing adapters need their
            // Transaction set.
            MaGuiDataAdapterFactory.transaction = Connection.BeginTransaction();
        }

        /// <summary>
        /// Commits the transaction.
        /// </summary>
        public static void CommitTransaction()
        {
            try
            {
                if (MaGuiDataAdapterFactory.transaction != null)
                {
                    MaGuiDataAdapterFactory.transaction.Commit();
                }
            }
            finally
            {
                if (MaGuiDataAdapterFactory.transaction != null)
                {
                    MaGuiDataAdapterFactory.transaction.Dispose();
                    MaGuiDataAdapterFactory.transaction = null;
                }
                // The shared connection is closed even when no transaction was active.
                if (Connection != null && Connection.State != ConnectionState.Closed)
                {
                    Connection.Close();
                }
            }
            if (!isInitialized)
            {
                throw new Exception("You must perform RegisterProvider before using any of the methods of DBDataAdapterFactory.");
            }
        }

        /// <summary>
        /// Creates the command.
        /// </summary>
        /// <param name="queryString">The query string.</param>
        /// <returns></returns>
        public static DbCommand CreateCommand(string queryString)
        {
            DbCommand cmd = Factory.CreateCommand();
            cmd.CommandText = queryString;
            cmd.Connection = Connection;
            SetCommandTransactionContext(cmd);
            return cmd;
        }
        /// <summary>
        /// Creates the data adapter.
        /// </summary>
        /// <param name="mustConstructInsertUpdateDelete">if set to <c>true</c> [must construct insert update delete].</param>
        /// <param name="query">The query.</param>
        /// <param name="tablename">The table name.</param>
        /// <returns>The data adapter having for all insert update delete functionality set</returns>
        public static DbDataAdapter CreateDataAdapter(bool mustConstructInsertUpdateDelete, string query, string tablename)
        {
            if (!isInitialized)
            {
                throw new Exception("You must perform RegisterProvider before using any of the methods of DBDataAdapterFactory.");
            }
            _log.DebugFormat("Creating data adapter for mapping store table '{0}' ", tablename);
            // A null or empty query selects the whole table.
            DbCommand selectCommand = CreateCommand(string.IsNullOrEmpty(query) ? string.Format("SELECT * FROM {0}", tablename) : query);
            DbDataAdapter adapter = Factory.CreateDataAdapter();
            adapter.SelectCommand = SetCommandTransactionContext(selectCommand);
            
            if (mustConstructInsertUpdateDelete)
            {
                _log.DebugFormat("Creating Insert/Update/Delete statements for mapping store table '{0}' ", tablename);
                var builder = Factory.CreateCommandBuilder();
                builder.DataAdapter = adapter;
                // OverwriteChanges makes the generated UPDATE and DELETE match rows on the primary
                // key only, not on all original values, so the last write wins.
                builder.ConflictOption = ConflictOption.OverwriteChanges;
                
                // Taken explicitly so each command gets the current transaction. Building them
                // reads the table schema.
                adapter.InsertCommand = SetCommandTransactionContext(builder.GetInsertCommand());
                adapter.UpdateCommand = SetCommandTransactionContext(builder.GetUpdateCommand());
                adapter.DeleteCommand = SetCommandTransactionContext(builder.GetDeleteCommand());
                _log.DebugFormat("Create Insert/Update/Delete statements store table '{0}' ", tablename);
            }
            return adapter;
        }

        /// <summary>
        /// Registers the provider.
        /// </summary>
        /// <param name="providerName">Name of the provider.</param>
        /// <param name="connectionString">The connection string.</param>
        public static void RegisterProvider(string providerName, string connectionString)
        {
            _connectionString = connectionString;
            _providerName = providerName;

            // Cleared so the next access to Factory loads the newly named provider. Any existing
            // shared connection is kept.
            _factory = null;
            isInitialized = true;
        }

        /// <summary>
        /// Registers the provider.
        /// </summary>
        /// <param name="providerName">Name of the provider.</param>
        /// <param name="connection">The connection.</param>
        public static void RegisterProvider(string providerName, DbConnection connection)
        {
            _connectionString = connection.ConnectionString;
            _providerName = providerName;
            // The caller's connection becomes the one shared by all adapters.
            _connection = connection;
            _factory = null;
            isInitialized = true;
        }

        /// <summary>
        /// Rollback Transaction.
        /// </summary>
        public static void RollbackTransaction()
        {
            if (MaGuiDataAdapterFactory.transaction != null)
            {
                MaGuiDataAdapterFactory.transaction.Rollback();
                MaGuiDataAdapterFactory.transaction.Dispose();
                MaGuiDataAdapterFactory.transaction = null;
            }
            if (Connection != null && Connection.State != ConnectionState.Closed)
            {
                Connection.Close();
            }
            if (!isInitialized)
            {
                throw new Exception("You must perform RegisterProvider before using any of the methods of DBDataAdapterFactory.");
            }
        }

        /// <summary>
        /// Sets the command transaction context.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public static DbCommand SetCommandTransactionContext(DbCommand command)
        {
            // Only attaches a transaction. A command keeps any transaction it already has when
            // none is active.
            if (IsInTransactionContext)
            {
                command.Transaction = Transaction;
            }
            return command;
        }
    }
}

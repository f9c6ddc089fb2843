// Stand-in for the maker's mapping-store library: a transaction with a Database bound to it.
using System;
using System.Data.Common;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStore.Store.Model
{
    /// <summary>
    /// A transaction and a <see cref="Database"/> whose commands join it. Disposing rolls back
    /// unless <see cref="Commit"/> was called.
    /// </summary>
    public class DbTransactionState : IDisposable
    {
        private readonly DbTransaction _transaction;
        private readonly DbConnection _ownedConnection;
        private bool _committed;

        public DbTransactionState(DbTransaction transaction, Database database)
            : this(transaction, database, null)
        {
        }

        private DbTransactionState(DbTransaction transaction, Database database, DbConnection ownedConnection)
        {
            this._transaction = transaction;
            this._ownedConnection = ownedConnection;
            this.Database = new Database(database, transaction);
        }

        public Database Database { get; private set; }

        /// <summary>Opens a new connection to <paramref name="database"/> and begins a transaction on it.</summary>
        public static DbTransactionState Create(Database database)
        {
            var connection = database.CreateConnection();
            try
            {
                connection.Open();
                return new DbTransactionState(connection.BeginTransaction(), database, connection);
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        public void Commit()
        {
            this._transaction.Commit();
            this._committed = true;
        }

        public void Dispose()
        {
            if (!this._committed && this._transaction.Connection != null)
            {
                this._transaction.Rollback();
            }

            if (this._ownedConnection != null)
            {
                this._transaction.Dispose();
                this._ownedConnection.Dispose();
            }
        }
    }
}

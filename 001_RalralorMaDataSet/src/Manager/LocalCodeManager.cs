using System;
using System.Configuration;
using Ralralor.Ma.DataSet.Engine;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.DataSet.Manager
{
	/// <summary>
	/// Each public call opens its own connection and runs its writes in one transaction, so the
	/// codes and LASTRETRIEVAL are committed together or not at all.
	/// </summary>
	public class LocalCodeManager
	{
		private readonly Database _database;
		private readonly DeleteLocalCodes _deleteLocalCodes;
		private readonly SyncLocalCodes _syncLocalCodes;
		private readonly UpdateLastRetrieval _updateLastRetrieval;

		public LocalCodeManager(ConnectionStringSettings connectionStringSettings)
		{
			_database = DbHelper.CreateDatabase(connectionStringSettings);
			_syncLocalCodes = new SyncLocalCodes(_database);
			_updateLastRetrieval = new UpdateLastRetrieval(_database);
			_deleteLocalCodes = new DeleteLocalCodes(_database);
		}

		/// <summary>
		/// Deletes all the Codes for this Column and sets <see cref="DataSetColumn.LastRetrieval"/> to null
		/// </summary>
		/// <param name="column"></param>
		public void Clear(DataSetColumn column)
		{
			using (var connection = _database.CreateConnection())
			{
				connection.Open();
				// start a new transaction
				var transaction = connection.BeginTransaction();
				_deleteLocalCodes.Write(column, connection, transaction);
				if (column == null)
				{
					throw new ArgumentNullException("column");
				}
				column.LastRetrieval = null;
				// update last retrieval field so we later discover no sync was performed
				_updateLastRetrieval.Write(column, connection, transaction);

				// commit transaction after DB operation(s)
				transaction.Commit();
			}
		}
        
        public void Sync(DataSetColumn column)
        { 
            if (column == null)
            {
                throw new ArgumentNullException("column");
            }
            // An empty CodeMap is rejected. Syncing against it would mark every stored code of the
            // column for deletion.
            if (column.CodeMap.Count == 0)
            {
                throw new ArgumentException("column.CodeMap is empty", "column");
            }
            using (var connection = this._database.CreateConnection())
            {
                connection.Open();
                // start a new transaction
                var transaction = connection.BeginTransaction();

                this._syncLocalCodes.Write(column, connection, transaction);
                // Set only after the code sync, in the same transaction, so a committed timestamp
                // means the codes were synced. DateTime.Now is local time.
                column.LastRetrieval = DateTime.Now;
                this._updateLastRetrieval.Write(column, connection, transaction);
                // commit transaction after DB operation(s)
                transaction.Commit();
            }
        }
    }
}

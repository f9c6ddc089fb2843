/*
 * Base for operations that change one dataset column in the mapping store, each supplied as the
 * abstract Write that runs on a caller's connection and transaction. The one-argument Write wraps
 * that call in its own connection and transaction, so several writers can also be chained in one
 * shared transaction.
 */
using System.Configuration;
using System.Data.Common;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.DataSet.Engine
{
    public abstract class DataSetColumnWriterBase : MappingStoreBase
    {
        #region Constructors and Destructors
        public abstract void Write(DataSetColumn column, DbConnection connection, DbTransaction transaction);
        protected DataSetColumnWriterBase(ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
        }

        protected DataSetColumnWriterBase(Database database)
            : base(database)
        {
        }
        #endregion

        #region Methods
        public void Write(DataSetColumn column)
        {
            using (var connection = Database.CreateConnection())
            {
                connection.Open();
                // start a new transaction
                var transaction = connection.BeginTransaction();
                Write(column,connection, transaction);
                // The commit runs only after the overridden Write returns, so a throwing writer
                // never reaches it.
                transaction.Commit();
            }
        }
        #endregion

    }
}

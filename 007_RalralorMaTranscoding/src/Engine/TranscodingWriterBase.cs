#region using

using System.Configuration;
using System.Data.Common;

using Ralralor.Ma.Helpers;

using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure;

#endregion

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// The transcoding writer base.
    /// </summary>
    public abstract class TranscodingWriterBase : MappingStoreBase, ITranscodingWriterEngine
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TranscodingWriterBase"/> class.
        /// </summary>
        /// <param name="connectionStringSettings">
        /// The connection string settings.
        /// </param>
        protected TranscodingWriterBase(ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TranscodingWriterBase"/> class.
        /// </summary>
        /// <param name="database">
        /// The database.
        /// </param>
        protected TranscodingWriterBase(Database database)
            : base(database)
        {
        }

        /// <summary>
        /// Writes the specified table information.
        /// </summary>
        /// <param name="tableInfo">
        /// The table information.
        /// </param>
        public void Write(TranscodingTableInfo tableInfo)
        {
            // open the connection
            using (var connection = this.Database.CreateConnection())
            {
                // Everything the three-argument Write does runs in one transaction on this
                // connection.
                connection.Open();

                // start the transaction
                DbTransaction transaction = connection.BeginTransaction();

                // If this throws, Commit is skipped, and disposing the connection ends the
                // transaction without committing it. No partial change is kept.
                this.Write(tableInfo, connection, transaction);

                // make sure all irs good
                transaction.Commit();
            }
        }

        /// <summary>
        /// Writes the specified table information.
        /// </summary>
        /// <param name="tableInfo">
        /// The table information.
        /// </param>
        /// <param name="connection">
        /// The connection.
        /// </param>
        /// <param name="transaction">
        /// The transaction.
        /// </param>
        public abstract void Write(TranscodingTableInfo tableInfo, DbConnection connection, DbTransaction transaction);
    }
}

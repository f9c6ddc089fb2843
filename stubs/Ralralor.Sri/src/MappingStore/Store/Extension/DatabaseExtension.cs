// Stand-in for the maker's mapping-store library: Dapper queries on a Database.
using System.Collections.Generic;
using System.Data.Common;
using Dapper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStore.Store.Extension
{
    /// <summary>
    /// Dapper calls on a <see cref="Database"/>, inside its transaction if it has one.
    /// </summary>
    public static class DatabaseExtension
    {
        /// <summary>The rows as dynamic objects whose members are the column names.</summary>
        public static IEnumerable<dynamic> Query(this Database database, string sql, object param = null)
        {
            return Run(database, (connection, transaction) => connection.Query(sql, param, transaction));
        }

        public static T ExecuteScalar<T>(this Database database, string sql, object param = null)
        {
            return Run(database, (connection, transaction) => connection.ExecuteScalar<T>(sql, param, transaction));
        }

        private static T Run<T>(Database database, System.Func<DbConnection, DbTransaction, T> run)
        {
            if (database.Transaction != null)
            {
                return run(database.Transaction.Connection, database.Transaction);
            }

            using (var connection = database.CreateConnection())
            {
                connection.Open();
                return run(connection, null);
            }
        }
    }
}

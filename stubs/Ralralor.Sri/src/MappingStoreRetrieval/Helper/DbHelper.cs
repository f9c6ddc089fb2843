// Stand-in for the maker's mapping-store library: ADO.NET helpers (DbHelper).
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStoreRetrieval.Helper
{
    /// <summary>
    /// Commands, parameters and bulk deletes on plain ADO.NET objects.
    /// </summary>
    public static class DbHelper
    {
        private static readonly Regex _query = new Regex(@"^\(?\s*(select|with)\b", RegexOptions.IgnoreCase);

        public static DbCommand CreateCommand(DbConnection connection, string sql)
        {
            return CreateCommand(connection, sql, null);
        }

        public static DbCommand CreateCommand(DbConnection connection, string sql, DbTransaction transaction)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = transaction;
            return command;
        }

        /// <summary>Adds a parameter named <paramref name="name"/> (no prefix) to the command; the caller sets its value.</summary>
        public static DbParameter CreateParameter(DbCommand command, string name, DbType dbType)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            command.Parameters.Add(parameter);
            return parameter;
        }

        public static Database CreateDatabase(ConnectionStringSettings settings)
        {
            return new Database(settings);
        }

        public static void BulkDelete(Database database, DbConnection connection, DbTransaction transaction, string table, string keyColumn, Stack<long> ids)
        {
            BulkDelete(database, connection, transaction, table, keyColumn, ids, null);
        }

        /// <summary>
        /// Deletes the rows of <paramref name="table"/> whose <paramref name="keyColumn"/> is in
        /// <paramref name="ids"/> (emptying the stack), and that match <paramref name="extraWhereClause"/> if given.
        /// </summary>
        public static void BulkDelete(Database database, DbConnection connection, DbTransaction transaction, string table, string keyColumn, Stack<long> ids, string extraWhereClause)
        {
            if (ids.Count == 0)
            {
                return;
            }

            var sql = string.Format(CultureInfo.InvariantCulture, "DELETE FROM {0} WHERE {1} = {2}", table, keyColumn, database.BuildParameterName("p_id"));
            if (!string.IsNullOrWhiteSpace(extraWhereClause))
            {
                sql += " AND (" + extraWhereClause + ")";
            }

            using (var command = CreateCommand(connection, sql, transaction))
            {
                var id = CreateParameter(command, "p_id", DbType.Int64);
                while (ids.Count > 0)
                {
                    id.Value = ids.Pop();
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// A table name is returned as given; a query becomes a derived table, e.g. "(select ...) virtualDataset".
        /// </summary>
        public static string NormaliseFromValue(string tableOrQuery)
        {
            var value = tableOrQuery.Trim().TrimEnd(';').TrimEnd();
            return _query.IsMatch(value) ? "(" + value + ") virtualDataset" : value;
        }
    }
}

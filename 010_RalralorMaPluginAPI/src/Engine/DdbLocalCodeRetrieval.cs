using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralralor.Ma.Model;
using Ralralor.Ma.PluginAPI.Builder;
using Ralralor.Sri.MappingStoreRetrieval.Extensions;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.PluginAPI.Engine
{
    /// <summary>
    /// Reads the distinct values of dissemination-database columns.
    /// </summary>
    public class DdbLocalCodeRetrieval : ILocalCodeRetrieval
    {
        /// <summary>
        /// The dissemination database.
        /// </summary>
        private readonly Database _database;

        /// <summary>
        /// Builds the plain SELECT DISTINCT.
        /// </summary>
        private readonly IDdbSqlBuilder _builder = new DdbSqlBuilder();

        /// <summary>
        /// Builds the SELECT DISTINCT ordered by the column.
        /// </summary>
        private readonly IDdbSqlBuilder _orderedBuilder = new OrderedDdbSqlBuilder(new DdbSqlBuilder());

        /// <summary>
        /// Initializes a new instance of the <see cref="DdbLocalCodeRetrieval"/> class.
        /// </summary>
        /// <param name="database">The dissemination database.</param>
        public DdbLocalCodeRetrieval(Database database)
        {
            this._database = database;
        }

        /// <inheritdoc />
        public IEnumerable<object> GetLocalCodeList(string query, string columnName)
        {
            return this.GetLocalCodeList(query, columnName, 0);
        }

        /// <inheritdoc />
        public IEnumerable<object> GetLocalCodeList(string query, string columnName, int limit)
        {
            return this.Read(this._builder.Build(Column(query, columnName)), limit).Select(row => row[0]);
        }

        /// <inheritdoc />
        public IEnumerable<object[]> GetLocalCodeList(string query, IList<string> columns)
        {
            return this.Read(string.Format(CultureInfo.InvariantCulture, "select distinct {0} from {1}", string.Join(", ", columns), DbHelper.NormaliseFromValue(query)), 0);
        }

        /// <inheritdoc />
        public IEnumerable<object> GetLocalCodeListOrdered(string query, string columnName)
        {
            return this.GetLocalCodeListOrdered(query, columnName, 0);
        }

        /// <inheritdoc />
        public IEnumerable<object> GetLocalCodeListOrdered(string query, string columnName, int limit)
        {
            return this.Read(this._orderedBuilder.Build(Column(query, columnName)), limit).Select(row => row[0]);
        }

        private static IDatasetColumnInfo Column(string query, string columnName)
        {
            return new DescriptionSource { DataSetTableName = query, DataSetColumnName = columnName };
        }

        /// <summary>
        /// Runs the SQL and returns its rows, at most <paramref name="limit"/> of them unless it
        /// is 0.
        /// </summary>
        private List<object[]> Read(string sql, int limit)
        {
            var rows = new List<object[]>();
            using (var connection = this._database.CreateConnection())
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    using (var reader = command.ExecuteReader())
                    {
                        while ((limit <= 0 || rows.Count < limit) && reader.Read())
                        {
                            var values = new object[reader.FieldCount];
                            reader.GetValues(values);
                            rows.Add(values);
                        }

                        // Stops the server sending rows past the limit.
                        command.SafeCancel();
                    }
                }
            }

            return rows;
        }
    }
}

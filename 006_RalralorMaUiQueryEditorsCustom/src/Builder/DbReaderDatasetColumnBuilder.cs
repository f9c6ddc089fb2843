/*
 * Gets column names by running the query on the dataset database with a schema-only reader and
 * reading the name of each result field. Any name that fails the pattern check or
 * SQLHelper.IsValidColumn is rejected. Names come back in the reader's field order, duplicates
 * included.
 */
namespace Ralralor.Ma.Ui.QueryEditors.Custom.Builder
{
    using System.Collections.Generic;
    using System.Data;
    using System.Text.RegularExpressions;

    using Ralralor.Ma.Helpers;
    using Ralralor.Ma.Model;
    using Ralralor.Sri.MappingStoreRetrieval.Extensions;
    using Ralralor.Sri.MappingStoreRetrieval.Manager;

    public class DbReaderDatasetColumnBuilder : IDatasetColumnBuilder
    {
        /// <summary>
        /// The ddb database.
        /// </summary>
        private readonly Database _ddbDatabase;

        #region Constructor
        public DbReaderDatasetColumnBuilder(Database ddbDatabase)
        {
            _ddbDatabase = ddbDatabase;
        }

        #endregion Constructor
        public IEnumerable<string> Build(string query)
        {
            var columns = new List<string>();
            using (var connection = this._ddbDatabase.CreateConnection())
            {
                connection.Open();
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = query;
                    // SchemaOnly asks the provider for result-set metadata without returning rows,
                    // so only the column names are read here.
                    using (var rdr = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
                    {
                        // The pattern rejects names containing spaces, dots or parentheses, e.g.
                        // "total amount" or "t.col", which is why the error message asks for an
                        // alias.
                        var columnNameValidationregex = new Regex("^([a-zA-z]|[_])([0-9a-zA-Z]|[_])*$");
                        for (int i = 0; i < rdr.FieldCount; i++)
                        {
                            string name = rdr.GetName(i);
                            if (string.IsNullOrEmpty(name) || !columnNameValidationregex.IsMatch(name)
                                || !SQLHelper.IsValidColumn(name))
                            {
                                // The first invalid name aborts the whole build, so no partial
                                // list is returned.
                                throw new DataSetColumnNameException("Cannot parse column name at position " + i
                                                             + ". Please check and use an alias, i.e. 'AS'");
                            }
                            columns.Add(name);
                        }

                        cmd.SafeCancel();
                    }
                }
            }

            return columns;
        }
    }
}

namespace Ralralor.Ma.Model.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Makes table and column ids (SQL aliases and dataset column names) that are valid and unique.
    /// </summary>
    public static class DataSetColumnUtils
    {
        /// <summary>
        /// The longest alias every supported database takes (Oracle before 12.2).
        /// </summary>
        private const int MaxIdLength = 30;

        /// <summary>
        /// An id for a new instance of the table: its name without schema, numbered when taken.
        /// </summary>
        public static string GetNewTableName(string tableId, IQueryMetadata queryMetadata)
        {
            return Unique(Clean(tableId.Substring(tableId.LastIndexOf('.') + 1)), queryMetadata.TableInstances.Select(t => t.ID).ToList());
        }

        public static void FillExistingColumnList(IQueryMetadata queryMetadata, IList<string> ids)
        {
            foreach (IColumnInstance column in queryMetadata.ColumnInstances)
            {
                ids.Add(column.ID);
            }
        }

        /// <summary>
        /// A column id not in <paramref name="existingIds"/>: the column name, else table id and column name, else numbered; it is added to the list.
        /// </summary>
        public static string TruncateColumnId(string tableId, string columnName, IList<string> existingIds)
        {
            string id = Clean(columnName);
            if (IsTaken(id, existingIds))
            {
                id = Clean(tableId + "_" + columnName);
            }

            id = Unique(id, existingIds);
            existingIds.Add(id);
            return id;
        }

        /// <summary>
        /// True for a column merged into the key/value columns.
        /// </summary>
        public static bool IsPartOfMerging(IColumnInstance column)
        {
            return column.TableInstance.QueryMetadata.ColumnsMerging.Contains(column);
        }

        private static string Clean(string name)
        {
            name = Regex.Replace(name, "[^0-9A-Za-z_]", "_");
            return name.Length == 0 || char.IsDigit(name[0]) ? "_" + name : name;
        }

        private static bool IsTaken(string id, IEnumerable<string> ids)
        {
            return ids.Any(i => string.Equals(i, id, StringComparison.OrdinalIgnoreCase));
        }

        private static string Unique(string name, IList<string> ids)
        {
            string id = name.Length > MaxIdLength ? name.Substring(0, MaxIdLength) : name;
            for (int i = 1; IsTaken(id, ids); i++)
            {
                string suffix = i.ToString(CultureInfo.InvariantCulture);
                id = (name.Length > MaxIdLength - suffix.Length ? name.Substring(0, MaxIdLength - suffix.Length) : name) + suffix;
            }

            return id;
        }
    }
}

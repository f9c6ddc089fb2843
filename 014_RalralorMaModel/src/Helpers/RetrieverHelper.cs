namespace Ralralor.Ma.Helpers
{
    using System.Collections.Generic;
    using System.Linq;

    using Ralralor.Ma.Model;

    /// <summary>
    /// Builds every combination of the local codes of several columns, one code per column.
    /// </summary>
    public static class RetrieverHelper
    {
        /// <summary>
        /// Returns one rule per combination; the rules are not stored yet, so their ids are
        /// -1, -2, ...
        /// </summary>
        /// <param name="codesPerColumn">The codes of each column.</param>
        /// <returns>The rules, with local codes only.</returns>
        public static TranscodingRuleCollection BuildCartesianProductLocalCodes(IList<IEnumerable<LocalColumnCode>> codesPerColumn)
        {
            var rules = new TranscodingRuleCollection();
            foreach (var combination in Combine(codesPerColumn))
            {
                var rule = new TranscodingRule(-(rules.Count + 1));
                foreach (var code in combination)
                {
                    rule.LocalCodes.Add(code);
                }

                rules.Add(rule);
            }

            return rules;
        }

        /// <summary>
        /// Adds a table row per combination, each code in the cells of its column.
        /// </summary>
        /// <param name="tableInfo">The table to fill; the codes' columns must be among its columns.</param>
        /// <param name="codesPerColumn">The codes of each column.</param>
        public static void BuildCartesianProductLocalCodes(TranscodingTableInfo tableInfo, IList<IEnumerable<LocalColumnCode>> codesPerColumn)
        {
            foreach (var combination in Combine(codesPerColumn))
            {
                AddRow(tableInfo, combination);
            }
        }

        /// <summary>
        /// Adds a table row per combination over all the table's columns; a column absent from
        /// <paramref name="codesPerColumn"/> has no code to combine, so then no row is added.
        /// </summary>
        /// <param name="tableInfo">The table to fill.</param>
        /// <param name="codesPerColumn">The codes of each column keyed by COL_ID.</param>
        public static void BuildCartesianProductLocalCodes(TranscodingTableInfo tableInfo, IDictionary<long, IEnumerable<LocalColumnCode>> codesPerColumn)
        {
            var ordered = new List<IEnumerable<LocalColumnCode>>();
            foreach (var column in tableInfo.Columns)
            {
                IEnumerable<LocalColumnCode> codes;
                ordered.Add(codesPerColumn.TryGetValue(column.DatasetColumnId, out codes) ? codes : Enumerable.Empty<LocalColumnCode>());
            }

            BuildCartesianProductLocalCodes(tableInfo, ordered);
        }

        private static void AddRow(TranscodingTableInfo tableInfo, IEnumerable<LocalColumnCode> combination)
        {
            var row = tableInfo.TranscodingDataTable.NewRow();
            foreach (var code in combination)
            {
                var column = tableInfo.Columns[code.ColumnId];
                row[column.Position] = code.Code;
                row[column.PositionPk] = code.CodeId;
            }

            tableInfo.TranscodingDataTable.Rows.Add(row);
        }

        /// <summary>
        /// The cartesian product; empty when there are no columns or a column has no codes.
        /// </summary>
        private static IEnumerable<LocalColumnCode[]> Combine(IList<IEnumerable<LocalColumnCode>> codesPerColumn)
        {
            IEnumerable<LocalColumnCode[]> product = codesPerColumn.Count == 0 ? Enumerable.Empty<LocalColumnCode[]>() : new[] { new LocalColumnCode[0] };
            foreach (var codes in codesPerColumn)
            {
                var columnCodes = codes.ToList();
                product = product.SelectMany(prefix => columnCodes, (prefix, code) => prefix.Concat(new[] { code }).ToArray()).ToList();
            }

            return product;
        }
    }
}

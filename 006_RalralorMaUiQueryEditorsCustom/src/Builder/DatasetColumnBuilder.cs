/*
 * Guesses output column names from the SQL text alone, without a database. It takes the text
 * between the first "select" and the first "from", splits it on commas, and keeps each field's
 * alias or bare name in a set. Repeated names are dropped, and a query without that
 * select-before-from order yields an empty result.
 */
using System;
using System.Collections.Generic;

namespace Ralralor.Ma.Ui.QueryEditors.Custom.Builder
{

    public class DatasetColumnBuilder : IDatasetColumnBuilder
    {
        public IEnumerable<string> Build(string query)
        {
            ISet<string> hashSet = new HashSet<string>();
            string lower = query.ToLower();
            int selectIndex = lower.IndexOf("select", StringComparison.Ordinal);
            int fromIndex = lower.IndexOf("from", StringComparison.Ordinal);
            if (selectIndex >= 0 && fromIndex >= 0 && selectIndex < fromIndex)
            {
                foreach (string field in query.Substring(selectIndex + 6, fromIndex - selectIndex - 6).Split(new string[1]
                {
                    ","
                }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string trimmed = field.Trim();
                    string[] parts = trimmed.Split(new string[5]
                    {
                        " as ",
                        " AS ",
                        " As ",
                        " aS ",
                        " "
                    }, StringSplitOptions.RemoveEmptyEntries);
                    // One or two parts give the last part, so "a AS x" yields x and "b" yields b.
                    // Three or more parts, or none, keep the whole trimmed field.
                    string columnName = parts.Length >= 1 && parts.Length <= 2 ? parts[parts.Length - 1].Trim() : trimmed;
                    if (!hashSet.Contains(columnName))
                        hashSet.Add(columnName);
                }
            }

            return hashSet;
        }
    }
}

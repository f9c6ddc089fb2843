using System;
using System.Collections.Generic;

namespace Ralralor.Ma.Ui.QueryEditors.Custom.Builder
{

    public class DatasetColumnBuilder : IDatasetColumnBuilder
    {
        public IEnumerable<string> Build(string query)
        {
            ISet<string> hashSet = new HashSet<string>();
            // Looks for the first "select" and the first "from" anywhere in the text, ignoring
            // case. If "select" does not come before "from", the result is empty.
            string lower = query.ToLower();
            int num1 = lower.IndexOf("select", StringComparison.Ordinal);
            int num2 = lower.IndexOf("from", StringComparison.Ordinal);
            if (num1 >= 0 && num2 >= 0 && num1 < num2)
            {
                // Skips the six letters of "select", then splits the column list on commas.
                foreach (string str1 in query.Substring(num1 + 6, num2 - num1 - 6).Split(new string[1]
                {
                    ","
                }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string str2 = str1.Trim();
                    string[] strArray = str2.Split(new string[5]
                    {
                        " as ",
                        " AS ",
                        " As ",
                        " aS ",
                        " "
                    }, StringSplitOptions.RemoveEmptyEntries);
                    // For one or two parts the last part is kept, so "b AS c" gives "c" and "t.x
                    // y" gives "y". With three or more parts the trimmed text is kept whole. For
                    // example, "SELECT a, b AS c FROM t" gives {a, c}.
                    string str3 = strArray.Length >= 1 && strArray.Length <= 2 ? strArray[strArray.Length - 1].Trim() : str2;
                    if (!hashSet.Contains(str3))
                        hashSet.Add(str3);
                }
            }

            return hashSet;
        }
    }
}

// Stand-in for SQL Server's connection string builder: writes its keys as MySql.Data reads them.
using System;
using System.Data.Common;

namespace SqlServerOnMySql
{
    /// <summary>
    /// "Data Source=host,port" becomes server and port (MySql.Data reads "host,port" as a list of
    /// hosts), "Initial Catalog" becomes database, and "Integrated Security" false is left out
    /// (MySql.Data refuses the key off Windows whatever its value). Other keys are kept.
    /// </summary>
    public class SqlServerConnectionStringBuilder : DbConnectionStringBuilder
    {
        public override object this[string keyword]
        {
            get
            {
                return base[keyword];
            }

            set
            {
                string text = Convert.ToString(value);
                if (Is(keyword, "Data Source"))
                {
                    string[] parts = text.Split(',');
                    base["server"] = parts[0].Trim();
                    if (parts.Length > 1)
                    {
                        base["port"] = parts[1].Trim();
                    }
                }
                else if (Is(keyword, "Initial Catalog"))
                {
                    base["database"] = value;
                }
                else if (!Is(keyword, "Integrated Security") || !(Is(text, "False") || Is(text, "no")))
                {
                    base[keyword] = value;
                }
            }
        }

        private static bool Is(string text, string name)
        {
            return string.Equals(text, name, StringComparison.OrdinalIgnoreCase);
        }
    }
}

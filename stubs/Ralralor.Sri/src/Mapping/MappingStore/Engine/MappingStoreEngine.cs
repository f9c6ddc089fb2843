// Stand-in for the maker's mapping-store library: store creation from the shipped schema script.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Ralralor.Sri.Mapping.Api.Constant;
using Ralralor.Sri.Mapping.Api.Engine;
using Ralralor.Sri.Mapping.Api.Factory;
using Ralralor.Sri.Mapping.Api.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.Mapping.MappingStore.Engine
{
    /// <summary>
    /// Applies MappingStoreSchema.&lt;dialect&gt;.sql from the program folder to a store's database,
    /// after dropping the tables, views and routines that the script creates.
    /// </summary>
    public class MappingStoreEngine : IMappingStoreEngine
    {
        private static readonly Regex _createdObject = new Regex(
            @"^\s*CREATE\s+(?:OR\s+REPLACE\s+)?(TABLE|VIEW|PROCEDURE|FUNCTION)\s+(?:IF\s+NOT\s+EXISTS\s+)?([\w`.]+)", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        /// The connection string named <paramref name="storeId"/> comes from an
        /// <see cref="IConfigurationStoreFactory"/> in a loaded assembly, else from the configuration.
        /// </summary>
        public IActionResult Initialize(string storeId)
        {
            var settings = FindSettings(storeId);
            if (settings == null)
            {
                return new ActionResult(StatusType.Error, "No connection string named " + storeId);
            }

            var dialect = GetDialect(settings.ProviderName);
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MappingStoreSchema." + dialect + ".sql");
            if (!File.Exists(file))
            {
                return new ActionResult(StatusType.Error, "No DDL file " + file + " for provider " + settings.ProviderName);
            }

            var script = SplitStatements(File.ReadAllText(file)).ToList();
            var drops = script.Select(s => _createdObject.Match(s)).Where(m => m.Success)
                .Select(m => "DROP " + m.Groups[1].Value.ToUpperInvariant() + " IF EXISTS " + m.Groups[2].Value).Reverse();
            var statements = dialect == "mysql"
                ? new[] { "SET FOREIGN_KEY_CHECKS = 0" }.Concat(drops).Concat(new[] { "SET FOREIGN_KEY_CHECKS = 1" }).Concat(script)
                : drops.Concat(script);
            var database = new Database(settings);
            using (DbConnection connection = database.CreateConnection())
            {
                connection.Open();
                foreach (var statement in statements)
                {
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = statement;
                        command.ExecuteNonQuery();
                    }
                }
            }

            return new ActionResult(StatusType.Success, string.Format("Applied {0} statements of {1}", script.Count, Path.GetFileName(file)));
        }

        /// <summary>
        /// Splits a script into statements at the current delimiter (";" until a DELIMITER line
        /// changes it), outside quotes and comments. Statements without code are dropped.
        /// </summary>
        internal static IEnumerable<string> SplitStatements(string script)
        {
            var delimiter = ";";
            var statement = new StringBuilder();
            var hasCode = false;
            var i = 0;
            while (i < script.Length)
            {
                var c = script[i];
                int end;
                if (!hasCode && string.Compare(script, i, "DELIMITER", 0, 9, StringComparison.OrdinalIgnoreCase) == 0
                    && i + 9 < script.Length && char.IsWhiteSpace(script[i + 9]))
                {
                    end = LineEnd(script, i);
                    delimiter = script.Substring(i + 9, end - i - 9).Trim();
                    statement.Clear();
                    i = end;
                    continue;
                }

                if (c == '\'' || c == '"' || c == '`')
                {
                    end = i + 1;
                    while (end < script.Length && script[end] != c)
                    {
                        end += script[end] == '\\' && c != '`' ? 2 : 1;
                    }

                    end = Math.Min(end + 1, script.Length);
                    hasCode = true;
                }
                else if (c == '#' || (c == '-' && i + 1 < script.Length && script[i + 1] == '-' && (i + 2 == script.Length || char.IsWhiteSpace(script[i + 2]))))
                {
                    end = LineEnd(script, i);
                }
                else if (c == '/' && i + 1 < script.Length && script[i + 1] == '*')
                {
                    end = script.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    end = end < 0 ? script.Length : end + 2;
                }
                else if (string.Compare(script, i, delimiter, 0, delimiter.Length, StringComparison.Ordinal) == 0)
                {
                    if (hasCode)
                    {
                        yield return statement.ToString().Trim();
                    }

                    statement.Clear();
                    hasCode = false;
                    i += delimiter.Length;
                    continue;
                }
                else
                {
                    end = i + 1;
                    hasCode |= !char.IsWhiteSpace(c);
                }

                statement.Append(script, i, end - i);
                i = end;
            }

            if (hasCode)
            {
                yield return statement.ToString().Trim();
            }
        }

        private static int LineEnd(string script, int start)
        {
            var end = script.IndexOf('\n', start);
            return end < 0 ? script.Length : end;
        }

        private static IEnumerable<Type> GetTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private static string GetDialect(string providerName)
        {
            if (providerName.StartsWith("System.Data.SqlClient", StringComparison.OrdinalIgnoreCase))
            {
                return "sqlserver";
            }

            return providerName.StartsWith("Oracle", StringComparison.OrdinalIgnoreCase) ? "oracle" : "mysql";
        }

        private static ConnectionStringSettings FindSettings(string storeId)
        {
            var factories = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(n => n.Name == typeof(IConfigurationStoreFactory).Assembly.GetName().Name))
                .SelectMany(GetTypes)
                .Where(t => typeof(IConfigurationStoreFactory).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (IConfigurationStoreFactory)Activator.CreateInstance(t));
            foreach (var factory in factories)
            {
                var engine = factory.GetEngine<ConnectionStringSettings>();
                var settings = engine == null ? null : engine.GetSettings().FirstOrDefault(s => s != null && s.Name == storeId);
                if (settings != null)
                {
                    return settings;
                }
            }

            return ConfigurationManager.ConnectionStrings[storeId];
        }
    }
}

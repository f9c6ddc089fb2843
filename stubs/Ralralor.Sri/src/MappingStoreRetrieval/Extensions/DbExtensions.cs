// Stand-in for the maker's mapping-store library: the extension methods the program calls.
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Ralralor.Sri.MappingStoreRetrieval.Extensions
{
    /// <summary>
    /// Small extensions on commands and values.
    /// </summary>
    public static class DbExtensions
    {
        /// <summary>Cancels the command (so a reader need not drain its rows), ignoring provider errors.</summary>
        public static void SafeCancel(this DbCommand command)
        {
            try
            {
                command.Cancel();
            }
            catch (Exception)
            {
                // Some providers refuse to cancel a finished command; nothing is left to cancel then.
            }
        }

        /// <summary>The value, or DBNull.Value for null.</summary>
        public static object ToDbValue(this long? value)
        {
            return value.HasValue ? (object)value.Value : DBNull.Value;
        }

        /// <summary>Whether the value is null or its type's default.</summary>
        public static bool IsDefault<T>(this T value)
        {
            return EqualityComparer<T>.Default.Equals(value, default(T));
        }
    }
}

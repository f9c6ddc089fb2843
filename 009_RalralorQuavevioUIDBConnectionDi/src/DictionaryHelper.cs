using System.Collections.Generic;
using System.Linq;

namespace Ralralor.Quavevio.UI.DBConnectionDialog
{
    /// <summary>
    /// Helper class for dictionary lookups
    /// </summary>
    static class DictionaryHelper
    {
        /// <summary>
        /// Gets the value from the dictionary by giving a key, where in the case of null will return <see cref="string.Empty"/>
        /// </summary>
        /// <param name="dictionary">
        /// The dictionary.
        /// </param>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <returns>
        /// the value as a non null <see cref="string"/>.
        /// </returns>
        public static string GetValue(this IDictionary<string, object> dictionary, string key)
        {
            object value;
            // A missing key and a null value both yield "", so form fields can be filled without
            // null checks.
            if (!dictionary.TryGetValue(key, out value))
            {
                value = string.Empty;
            }

            value = value ?? string.Empty;
            // Non-string values go through ToString. For example, a port of 1521 becomes "1521".
            return value.ToString();
        }
    }
}

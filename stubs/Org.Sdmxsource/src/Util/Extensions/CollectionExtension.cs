// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using System.Linq;

namespace Org.Sdmxsource.Util.Extensions
{
    public static class CollectionExtension
    {
        public static void AddAll<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }

        public static void RemoveItemList<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items.ToArray())
            {
                collection.Remove(item);
            }
        }
    }
}

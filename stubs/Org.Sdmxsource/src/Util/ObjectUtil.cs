// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections;
using System.Collections.Generic;

namespace Org.Sdmxsource.Util
{
    public static class ObjectUtil
    {
        /// <summary>True when the collection is not null and not empty.</summary>
        public static bool ValidCollection<T>(ICollection<T> collection)
        {
            return collection != null && collection.Count > 0;
        }

        /// <summary>True when the collection is not null and not empty.</summary>
        public static bool ValidCollection(ICollection collection)
        {
            return collection != null && collection.Count > 0;
        }
    }
}

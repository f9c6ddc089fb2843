// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;

namespace Org.Sdmxsource.Util.Collections
{
    public interface IDictionaryOfSets<TKey, TValue> : IDictionary<TKey, ISet<TValue>>
    {
    }

    public class DictionaryOfSets<TKey, TValue> : Dictionary<TKey, ISet<TValue>>, IDictionaryOfSets<TKey, TValue>
    {
        public DictionaryOfSets(IEqualityComparer<TKey> comparer)
            : base(comparer)
        {
        }
    }

    public class DictionaryOfLists<TKey, TValue> : Dictionary<TKey, IList<TValue>>
    {
        public DictionaryOfLists(IEqualityComparer<TKey> comparer)
            : base(comparer)
        {
        }
    }
}

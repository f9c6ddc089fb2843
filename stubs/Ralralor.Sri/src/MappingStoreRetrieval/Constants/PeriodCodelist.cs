// Stand-in for the maker's mapping-store library: the SDMX period codes per frequency.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralralor.Sri.MappingStoreRetrieval.Model;

namespace Ralralor.Sri.MappingStoreRetrieval.Constants
{
    /// <summary>
    /// The period codes that follow the year in an SDMX time period, keyed by frequency code:
    /// S (S1, S2), T (T1..T3), Q (Q1..Q4), M (01..12), W (01..53). Annual periods have none.
    /// </summary>
    public static class PeriodCodelist
    {
        private static readonly IDictionary<string, PeriodObject> _periodCodelistIdMap = new Dictionary<string, PeriodObject>
        {
            { "S", Build("S{0}", 2) },
            { "T", Build("T{0}", 3) },
            { "Q", Build("Q{0}", 4) },
            { "M", Build("{0:00}", 12) },
            { "W", Build("{0:00}", 53) }
        };

        public static IDictionary<string, PeriodObject> PeriodCodelistIdMap
        {
            get { return _periodCodelistIdMap; }
        }

        private static PeriodObject Build(string format, int count)
        {
            return new PeriodObject(Enumerable.Range(1, count).Select(i => string.Format(CultureInfo.InvariantCulture, format, i)));
        }
    }
}

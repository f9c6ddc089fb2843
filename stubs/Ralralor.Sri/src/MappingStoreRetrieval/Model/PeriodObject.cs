// Stand-in for the maker's mapping-store library: the SDMX period codes of one frequency.
using System.Collections.Generic;

namespace Ralralor.Sri.MappingStoreRetrieval.Model
{
    /// <summary>
    /// The period codes of one frequency, in order, e.g. Q1..Q4.
    /// </summary>
    public class PeriodObject
    {
        public PeriodObject(IEnumerable<string> codes)
        {
            this.Codes = new List<string>(codes).AsReadOnly();
        }

        public IEnumerable<string> Codes { get; private set; }
    }
}

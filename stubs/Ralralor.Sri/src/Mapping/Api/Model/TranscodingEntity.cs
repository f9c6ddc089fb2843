// Stand-in for the maker's mapping API library: a transcoding (TRANSCODING, its rules and time transcodings).
using System.Collections.Generic;
using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;

namespace Ralralor.Sri.Mapping.Api.Model
{
    /// <summary>
    /// The transcoding of a component mapping: coded rules, and for the time dimension one time
    /// transcoding per frequency with the SDMX period code of each local period code.
    /// </summary>
    public class TranscodingEntity
    {
        private readonly List<TranscodingRuleEntity> _rules = new List<TranscodingRuleEntity>();

        private readonly Dictionary<string, TimeTranscodingEntity> _timeTranscodings = new Dictionary<string, TimeTranscodingEntity>();

        private readonly Dictionary<string, IDictionary<string, string>> _periodMap = new Dictionary<string, IDictionary<string, string>>();

        public IList<TranscodingRuleEntity> Rules
        {
            get { return this._rules; }
        }

        /// <summary>The time transcodings by frequency code.</summary>
        public IDictionary<string, TimeTranscodingEntity> TimeTranscodings
        {
            get { return this._timeTranscodings; }
        }

        /// <summary>Per frequency code, the SDMX period code (e.g. Q1) of each local period code.</summary>
        public IDictionary<string, IDictionary<string, string>> PeriodMap
        {
            get { return this._periodMap; }
        }
    }

    /// <summary>
    /// A coded rule: one local code per column gives one DSD code per component.
    /// </summary>
    public class TranscodingRuleEntity
    {
        private readonly Dictionary<long, string> _localCodes = new Dictionary<long, string>();

        private readonly Dictionary<long, string> _dsdCodes = new Dictionary<long, string>();

        /// <summary>The local codes by column system id.</summary>
        public IDictionary<long, string> LocalCodes
        {
            get { return this._localCodes; }
        }

        /// <summary>The DSD codes by component system id.</summary>
        public IDictionary<long, string> DsdCodes
        {
            get { return this._dsdCodes; }
        }
    }
}

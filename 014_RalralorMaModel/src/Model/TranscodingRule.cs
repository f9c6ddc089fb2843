namespace Ralralor.Ma.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// A transcoding rule: local codes, one per column, to DSD codes, one per component.
    /// </summary>
    public class TranscodingRule
    {
        private readonly List<LocalColumnCode> _localCodes = new List<LocalColumnCode>();

        private readonly List<DsdCode> _dsdCodes = new List<DsdCode>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TranscodingRule"/> class.
        /// </summary>
        /// <param name="transcodingRuleId">The TR_RULE_ID.</param>
        public TranscodingRule(long transcodingRuleId)
        {
            this.TranscodingRuleId = transcodingRuleId;
        }

        /// <summary>Gets the TR_RULE_ID.</summary>
        public long TranscodingRuleId { get; private set; }

        /// <summary>Gets the local codes.</summary>
        public IList<LocalColumnCode> LocalCodes
        {
            get { return this._localCodes; }
        }

        /// <summary>Gets the DSD codes.</summary>
        public IList<DsdCode> DSDCodes
        {
            get { return this._dsdCodes; }
        }
    }
}

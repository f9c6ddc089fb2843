namespace Ralralor.Ma.Model
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// The rules of a transcoding keyed by TR_RULE_ID.
    /// </summary>
    public class TranscodingRuleCollection : KeyedCollection<long, TranscodingRule>
    {
        /// <summary>
        /// Returns the TR_RULE_ID of a rule.
        /// </summary>
        /// <param name="item">The rule.</param>
        /// <returns>The key.</returns>
        protected override long GetKeyForItem(TranscodingRule item)
        {
            return item.TranscodingRuleId;
        }
    }
}

namespace Ralralor.Ma.Model
{
    using System.Collections.ObjectModel;

    using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;

    /// <summary>
    /// The time transcodings of a mapping keyed by frequency code.
    /// </summary>
    public class TimeTranscodingCollection : KeyedCollection<string, TimeTranscodingEntity>
    {
        /// <summary>
        /// Returns the frequency code of a time transcoding.
        /// </summary>
        /// <param name="item">The time transcoding.</param>
        /// <returns>The key.</returns>
        protected override string GetKeyForItem(TimeTranscodingEntity item)
        {
            return item.FrequencyValue;
        }
    }
}

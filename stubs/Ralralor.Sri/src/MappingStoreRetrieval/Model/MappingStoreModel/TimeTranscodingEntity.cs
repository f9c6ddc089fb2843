// Stand-in for the maker's mapping-store library: a TIME_TRANSCODING row as an entity.
namespace Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel
{
    /// <summary>
    /// The time transcoding of one frequency.
    /// </summary>
    public class TimeTranscodingEntity
    {
        /// <summary>FREQ: the frequency code.</summary>
        public string FrequencyValue { get; set; }

        public long? YearColumnId { get; set; }

        public long? PeriodColumnId { get; set; }

        public long? DateColumnId { get; set; }

        public string Expression { get; set; }
    }
}

namespace Ralralor.Ma.Model
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Org.Sdmxsource.Sdmx.Api.Constants;

    using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;

    /// <summary>
    /// How the time dimension is read for one frequency: from a date-time column, or from a
    /// year column and a period column, each a substring of its column; plus the local period
    /// code for each SDMX period code.
    /// </summary>
    /// <remarks>
    /// Stored as a TIME_TRANSCODING row whose EXPRESSION is
    /// <c>YEAR_START=0;YEAR_LENGTH=4;PERIOD_START=4;PERIOD_LENGTH=-1</c>: zero-based starts, and
    /// a length of -1 to the end of the value. A date-time transcoding has DATE_COL_ID set and
    /// an empty EXPRESSION.
    /// </remarks>
    public class TimeDimensionTranscoding
    {
        private const string YearStartKey = "YEAR_START";

        private const string YearLengthKey = "YEAR_LENGTH";

        private const string PeriodStartKey = "PERIOD_START";

        private const string PeriodLengthKey = "PERIOD_LENGTH";

        private readonly List<KeyValuePair<string, string>> _periodCodeMapping = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeDimensionTranscoding"/> class.
        /// </summary>
        public TimeDimensionTranscoding()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeDimensionTranscoding"/> class from
        /// a stored time transcoding; the period codes are not part of it.
        /// </summary>
        /// <param name="entity">The stored time transcoding.</param>
        public TimeDimensionTranscoding(TimeTranscodingEntity entity)
        {
            this.Freq = TimeFormat.GetTimeFormatFromCodeId(entity.FrequencyValue);
            this.IsDateTime = entity.DateColumnId.HasValue;
            this.DateColumnId = entity.DateColumnId.GetValueOrDefault();
            this.YearColumnId = entity.YearColumnId.GetValueOrDefault();
            this.PeriodColumnId = entity.PeriodColumnId.GetValueOrDefault();
            var values = (entity.Expression ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split('='))
                .ToDictionary(pair => pair[0], pair => int.Parse(pair[1], CultureInfo.InvariantCulture));
            this.YearStart = Get(values, YearStartKey);
            this.YearLen = Get(values, YearLengthKey);
            this.PeriodStart = Get(values, PeriodStartKey);
            this.PeriodLen = Get(values, PeriodLengthKey);
        }

        /// <summary>Gets or sets the frequency.</summary>
        public TimeFormat Freq { get; set; }

        /// <summary>Gets or sets a value indicating whether the time comes from a date-time column.</summary>
        public bool IsDateTime { get; set; }

        /// <summary>Gets or sets the COL_ID of the date-time column.</summary>
        public long DateColumnId { get; set; }

        /// <summary>Gets or sets the COL_ID of the year column.</summary>
        public long YearColumnId { get; set; }

        /// <summary>Gets or sets where the year starts in the year column.</summary>
        public int YearStart { get; set; }

        /// <summary>Gets or sets the year length; -1 to the end.</summary>
        public int YearLen { get; set; }

        /// <summary>Gets or sets the COL_ID of the period column.</summary>
        public long PeriodColumnId { get; set; }

        /// <summary>Gets or sets where the period starts in the period column.</summary>
        public int PeriodStart { get; set; }

        /// <summary>Gets or sets the period length; -1 to the end.</summary>
        public int PeriodLen { get; set; }

        /// <summary>Gets the SDMX period codes (keys) with their local codes (values).</summary>
        public IList<KeyValuePair<string, string>> PeriodCodeMapping
        {
            get { return this._periodCodeMapping; }
        }

        /// <summary>
        /// Builds the stored form; the period codes are written as transcoding rules instead.
        /// </summary>
        /// <param name="transcodingId">The TR_ID the row will belong to; the writer supplies it.</param>
        /// <returns>The entity.</returns>
        public TimeTranscodingEntity ToTimeTranscodingEntity(long transcodingId)
        {
            var entity = new TimeTranscodingEntity { FrequencyValue = this.Freq.FrequencyCode };
            if (this.IsDateTime)
            {
                entity.DateColumnId = this.DateColumnId;
                entity.Expression = string.Empty;
                return entity;
            }

            entity.YearColumnId = ToColumnId(this.YearColumnId);
            entity.PeriodColumnId = ToColumnId(this.PeriodColumnId);
            entity.Expression = string.Format(
                CultureInfo.InvariantCulture,
                "{0}={1};{2}={3};{4}={5};{6}={7}",
                YearStartKey,
                this.YearStart,
                YearLengthKey,
                this.YearLen,
                PeriodStartKey,
                this.PeriodStart,
                PeriodLengthKey,
                this.PeriodLen);
            return entity;
        }

        private static long? ToColumnId(long columnId)
        {
            return columnId > 0 ? columnId : (long?)null;
        }

        private static int Get(IDictionary<string, int> values, string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }
    }
}

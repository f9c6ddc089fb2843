namespace Ralralor.Ma.Helpers
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Picks the sample value in which the user marks the year and period parts of a time column.
    /// </summary>
    public static class TimeTranscodingHelper
    {
        /// <summary>
        /// Gets a sample for a column holding both the year and the period.
        /// </summary>
        public static string GetPeriodSampleForOneColumn(IEnumerable<string> values, int yearStart, int yearLength, int periodStart, int periodLength)
        {
            return GetSample(values.Where(value => Fits(value, yearStart, yearLength)), periodStart, periodLength);
        }

        /// <summary>
        /// Gets a sample for a column holding only the period.
        /// </summary>
        public static string GetPeriodSampleForTwoColumn(IEnumerable<string> values, int periodStart, int periodLength)
        {
            return GetSample(values, periodStart, periodLength);
        }

        /// <summary>
        /// Gets a sample for the year column.
        /// </summary>
        public static string GetYearSample(IEnumerable<string> values, int yearStart, int yearLength)
        {
            return GetSample(values, yearStart, yearLength);
        }

        /// <summary>
        /// The first value that holds the part, else the first value, else an empty string.
        /// </summary>
        private static string GetSample(IEnumerable<string> values, int start, int length)
        {
            return values.FirstOrDefault(value => Fits(value, start, length)) ?? values.FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// Whether the value holds the part from start with the length; a length of -1 runs to the end.
        /// </summary>
        private static bool Fits(string value, int start, int length)
        {
            return value != null && (length == -1 ? value.Length > start : value.Length >= start + length);
        }
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Linq;

namespace Org.Sdmxsource.Sdmx.Api.Constants
{
    /// <summary>
    /// The time formats the time transcoding supports: TimesPerYear are quarters (Q1-Q4), TimesPerHalfYear
    /// are half years (S1-S2).
    /// </summary>
    public enum TimeFormatEnumType
    {
        Null, Year, TimesPerHalfYear, TimesPerYear, DateTime
    }

    public sealed class TimeFormat : BaseConstantType<TimeFormatEnumType>
    {
        private static readonly TimeFormat[] Values =
        {
            new TimeFormat(TimeFormatEnumType.Null, string.Empty, "Null"),
            new TimeFormat(TimeFormatEnumType.Year, "A", "Year"),
            new TimeFormat(TimeFormatEnumType.TimesPerHalfYear, "S", "Half of Year"),
            new TimeFormat(TimeFormatEnumType.TimesPerYear, "Q", "Quarter of Year"),
            new TimeFormat(TimeFormatEnumType.DateTime, "I", "Date Time")
        };

        private TimeFormat(TimeFormatEnumType enumType, string frequencyCode, string readableCode)
            : base(enumType)
        {
            this.FrequencyCode = frequencyCode;
            this.ReadableCode = readableCode;
        }

        /// <summary>Gets the SDMX frequency code, e.g. Q.</summary>
        public string FrequencyCode { get; }

        public string ReadableCode { get; }

        public static TimeFormat GetFromEnum(TimeFormatEnumType enumType)
        {
            return Values.First(v => v.EnumType == enumType);
        }

        /// <summary>Gets the time format of a frequency code; the Null format when the code is unknown.</summary>
        public static TimeFormat GetTimeFormatFromCodeId(string codeId)
        {
            return Values.FirstOrDefault(v => v.EnumType != TimeFormatEnumType.Null && v.FrequencyCode == codeId) ?? Values[0];
        }
    }
}

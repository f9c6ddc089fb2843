// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;

namespace Org.Sdmxsource.Sdmx.Api.Constants
{
    /// <summary>The SDMX 2.1 data types of a text format.</summary>
    public enum TextEnumType
    {
        String, Alpha, AlphaNumeric, Numeric, BigInteger, Integer, Long, Short, Decimal, Float, Double, Boolean, Uri,
        Count, InclusiveValueRange, ExclusiveValueRange, Incremental, ObservationalTimePeriod, StandardTimePeriod,
        BasicTimePeriod, GregorianTimePeriod, GregorianYear, GregorianYearMonth, GregorianDay, ReportingTimePeriod,
        ReportingYear, ReportingSemester, ReportingTrimester, ReportingQuarter, ReportingMonth, ReportingWeek,
        ReportingDay, DateTime, TimeRange, Month, MonthDay, Day, Time, Duration, Xhtml, KeyValues,
        IdentifiableReference, DataSetReference, AttachmentConstraintReference
    }

    public sealed class TextType : BaseConstantType<TextEnumType>
    {
        private static readonly IDictionary<TextEnumType, TextType> Values = All(e => new TextType(e));

        private TextType(TextEnumType enumType)
            : base(enumType)
        {
        }

        public static TextType GetFromEnum(TextEnumType enumType)
        {
            return Values[enumType];
        }
    }
}

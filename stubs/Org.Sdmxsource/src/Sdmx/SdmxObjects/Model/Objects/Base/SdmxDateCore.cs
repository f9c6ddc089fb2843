// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using Org.Sdmxsource.Sdmx.Api.Exception;
using Org.Sdmxsource.Sdmx.Api.Model.Base;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Base
{
    /// <summary>
    /// An SDMX time period: 2001, 2001-S1, 2001-Q1, 2001-01, 2001-01-31 or an xs:dateTime; anything else
    /// throws SdmxSemmanticException.
    /// </summary>
    public class SdmxDateCore : ISdmxDate
    {
        /// <summary>
        /// Only years, S and Q periods, months and days match here. A weekly period such as
        /// 2001-W01, which the library's SdmxDateCore reads, falls through to XmlConvert and throws
        /// SdmxSemmanticException.
        /// </summary>
        private static readonly Regex PeriodPattern = new Regex(@"^(\d{4})(?:-(?:([SQ])(\d)|(\d{2})(?:-(\d{2}))?))?$");

        public SdmxDateCore(string sdmxDate)
        {
            this.DateInSdmxFormat = sdmxDate;
            this.Date = Parse(sdmxDate);
        }

        public DateTime Date { get; }

        public string DateInSdmxFormat { get; }

        private static DateTime Parse(string value)
        {
            try
            {
                var match = PeriodPattern.Match(value ?? string.Empty);
                if (!match.Success)
                {
                    return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.RoundtripKind);
                }

                int year = Number(match.Groups[1]);
                if (match.Groups[2].Success)
                {
                    int months = match.Groups[2].Value == "Q" ? 3 : 6;
                    int period = Number(match.Groups[3]);
                    if (period < 1 || period > 12 / months)
                    {
                        throw new FormatException();
                    }

                    return new DateTime(year, ((period - 1) * months) + 1, 1);
                }

                return new DateTime(year, match.Groups[4].Success ? Number(match.Groups[4]) : 1, match.Groups[5].Success ? Number(match.Groups[5]) : 1);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                throw new SdmxSemmanticException("Invalid SDMX date: '" + value + "'");
            }
        }

        private static int Number(Group group)
        {
            return int.Parse(group.Value, CultureInfo.InvariantCulture);
        }
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Text.RegularExpressions;
using Org.Sdmxsource.Sdmx.Api.Exception;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Base
{
    /// <summary>
    /// An immutable text in one language. The locale is an ISO 639 language code with an optional script and
    /// region, e.g. en, en-GB, sr-Latn-RS.
    /// </summary>
    public class TextTypeWrapperImpl
    {
        private static readonly Regex LanguagePattern = new Regex(@"^[a-zA-Z]{2,3}(-[a-zA-Z]{4})?(-([a-zA-Z]{2}|[0-9]{3}))?$");

        public TextTypeWrapperImpl(string locale, string value, ISdmxObject parent)
        {
            if (locale == null || !LanguagePattern.IsMatch(locale))
            {
                throw new SdmxSemmanticException("Illegal locale: '" + locale + "'");
            }

            this.Locale = locale;
            this.Value = value;
        }

        public string Locale { get; }

        public string Value { get; }
    }
}

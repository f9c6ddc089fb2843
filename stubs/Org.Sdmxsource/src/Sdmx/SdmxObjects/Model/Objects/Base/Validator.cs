// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Org.Sdmxsource.Sdmx.Api.Exception;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Base
{
    /// <summary>The SDMX 2.1 rules for ids, agencies and versions, and the choice of the text to show.</summary>
    internal static class Validator
    {
        private static readonly Regex IdPattern = new Regex(@"^[A-Za-z0-9_@$\-]+$");

        private static readonly Regex AgencyPattern = new Regex(@"^[A-Za-z0-9_@$\-]+(\.[A-Za-z0-9_@$\-]+)*$");

        private static readonly Regex VersionPattern = new Regex(@"^[0-9]+(\.[0-9]+)*$");

        internal static void CheckId(IIdentifiableMutableObject identifiable)
        {
            Check(IdPattern, identifiable.Id, identifiable, "id");
        }

        internal static void CheckIds(IEnumerable<IIdentifiableMutableObject> identifiables)
        {
            foreach (var identifiable in identifiables)
            {
                CheckId(identifiable);
            }
        }

        internal static void CheckMaintainable(IMaintainableMutableObject maintainable)
        {
            CheckId(maintainable);
            Check(AgencyPattern, maintainable.AgencyId, maintainable, "agency");
            Check(VersionPattern, maintainable.Version, maintainable, "version");
        }

        /// <summary>Gets the English text, else the first one; null when there is none.</summary>
        internal static string Text(IList<ITextTypeWrapperMutableObject> texts)
        {
            var text = texts.FirstOrDefault(t => t.Locale == "en") ?? texts.FirstOrDefault();
            return text == null ? null : text.Value;
        }

        private static void Check(Regex pattern, string value, IMutableObject owner, string what)
        {
            if (value == null || !pattern.IsMatch(value))
            {
                throw new SdmxSemmanticException(string.Format(CultureInfo.InvariantCulture, "Invalid {0} {1}: '{2}'", owner.StructureType, what, value));
            }
        }
    }
}

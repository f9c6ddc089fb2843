using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralralor.Sdmxsource.Extension.Constant;
using org.ralralor.ma.helpers;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;

namespace org.ralralor.ma.Extension
{
    /// <summary>
    /// Helpers on SDMX objects for the program's views.
    /// </summary>
    public static class SdmxExtension
    {
        /// <summary>Marks the dataflow as not in production, unless it already is.</summary>
        public static void SetNonProduction(this IDataflowMutableObject dataflow)
        {
            if (dataflow.Annotations.All(annotation => annotation.FromAnnotation() != CustomAnnotationType.NotProduction))
            {
                dataflow.Annotations.Add(CustomAnnotationType.NotProduction.ToAnnotation<AnnotationMutableCore>());
            }
        }

        /// <summary>
        /// The text in <see cref="LanguageHelper.CurrentLanguage"/>, else the first text, else an
        /// empty text in the current language.
        /// </summary>
        public static ITextTypeWrapperMutableObject GetCurrent(this IList<ITextTypeWrapperMutableObject> texts)
        {
            return texts.FirstOrDefault(text => string.Equals(text.Locale, LanguageHelper.CurrentLanguage, StringComparison.OrdinalIgnoreCase))
                   ?? texts.FirstOrDefault()
                   ?? new TextTypeWrapperMutableCore(LanguageHelper.CurrentLanguage, string.Empty);
        }

        /// <summary>The date as yyyy-MM-ddTHH:mm:ss, or <paramref name="defaultValue"/> when there is none.</summary>
        public static string GetIso8601(this DateTime? date, string defaultValue)
        {
            return date.HasValue ? date.Value.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) : defaultValue;
        }
    }
}

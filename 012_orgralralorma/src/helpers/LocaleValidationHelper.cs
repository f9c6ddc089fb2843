/*
 * Checks whether a candidate locale string can be added next to the languages read from one column
 * of a DataView, and caches the outcome of format checks. IsValidLocale tests in a fixed order:
 * blank, longer than 50 characters, already present in the view, cached valid, cached invalid, and
 * finally building an SDMX text wrapper, where the exception it throws marks the locale invalid.
 * After each call, ErrorMessage holds the reason for that result and is empty on success. All
 * lookups ignore case.
 */
using System.Collections.Generic;
using System.Data;
using log4net;
using Org.Sdmxsource.Sdmx.Api.Exception;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Base;

namespace org.ralralor.ma.helpers
{
    /// <summary>
    /// The purpose of this class is to cache locales and to report invalid locale combinations
    /// </summary>
    public class LocaleValidationHelper 
    {
        #region Static Fields

        private static readonly ILog _log = LogManager.GetLogger(typeof(LocaleValidationHelper));

        #endregion

        #region Fields

        private string _errorMessage;
        /// <summary>
        /// Locales that failed the SDMX format check, kept so a repeated test skips the exception
        /// path.
        /// </summary>
        private readonly HashSet<string> _invalidLanguages = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Locales taken from the view; a match counts as a duplicate, so such a locale is rejected
        /// even when well formed.
        /// </summary>
        private readonly HashSet<string> _languages = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> _validLanguages = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LocaleValidationHelper"/> class
        /// </summary>
        /// <param name="languages">
        /// The languages.
        /// </param>
        /// <param name="columnName">
        /// The column name.
        /// </param>
        public LocaleValidationHelper(DataView languages, string columnName)
        {
            foreach (DataRowView item in languages)
            {
                // Rows whose column value is not a string, such as DBNull, are skipped.
                string row = item[columnName] as string;
                if (row != null)
                {
                    _languages.Add(row);
                }
            }
        }

        #region Properties

        /// <summary>
        /// Gets ErrorMessage.
        /// </summary>
        public string ErrorMessage
        {
            // Set only by IsValidLocale, so it stays null until the first call.
            get
            {
                return _errorMessage;
            }
        }

        #endregion

        /// <summary>
        /// The is valid locale.
        /// </summary>
        /// <param name="locale">
        /// The locale.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsValidLocale(string locale)
        {
            if (string.IsNullOrWhiteSpace(locale))
            {
                _errorMessage = Properties.Resources.InvalidLocaleEmpty;
                return false;
            }

            if (locale.Length > 50)
            {
                _errorMessage = Properties.Resources.InvalidLocaleTooBig;
                return false;
            }

            // The duplicate check runs before both caches, so a cached valid locale is still
            // rejected if it is in the view.
            if (_languages.Contains(locale))
            {
                _errorMessage = Properties.Resources.InvalidLocaleDuplicate;
                return false;
            }

            if (_validLanguages.Contains(locale))
            {
                _errorMessage = string.Empty;
                return true;
            }

            if (_invalidLanguages.Contains(locale))
            {
                string invalidResult = string.Format(Properties.Resources.InvalidLocaleInvalidFormat1, locale);
                _errorMessage = invalidResult;
                return false;
            }

            try
            {
                // The wrapper is built only to see whether it throws SdmxSemmanticException; its
                // text is not kept.
                var newLocale = new TextTypeWrapperImpl(locale, "Testing if locale is valid", (ISdmxObject)null);
                _errorMessage = string.Empty;
                // The wrapper's Locale value is cached, not the raw input string.
                _validLanguages.Add(newLocale.Locale);
                return true;
            }
            catch (SdmxSemmanticException exception)
            {
                // Only SdmxSemmanticException is caught and cached; any other exception reaches
                // the caller.
                _invalidLanguages.Add(locale);
                string errorResult = string.Format(Properties.Resources.InvalidLocaleInvalidFormat1, locale);
                _errorMessage = errorResult;
                _log.Debug(errorResult, exception);
                return false;
            }
        }
    }
}

using System;
using org.ralralor.ma.gui.userControls;
using org.ralralor.ma.Properties;

namespace org.ralralor.ma.helpers
{
    /// <summary>
    /// The language in which names and descriptions are shown, and the events that tell the
    /// controls to show another language or to reload their language lists.
    /// </summary>
    public static class LanguageHelper
    {
        private static string _currentLanguage = Settings.Default.DefaultLanguage;

        /// <summary>Raised by <see cref="SetCurrentLanguage"/>, with the selector as sender.</summary>
        public static event EventHandler CurrentLanguageChanged;

        /// <summary>Raised by <see cref="LanguageSelectorReloadData"/>.</summary>
        public static event EventHandler LanguageSelectorMustReloadData;

        /// <summary>Gets the current language, at first the DefaultLanguage setting.</summary>
        public static string CurrentLanguage
        {
            get { return _currentLanguage; }
        }

        public static void SetCurrentLanguage(LanguageSelector sender, string language)
        {
            _currentLanguage = language;
            var handler = CurrentLanguageChanged;
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Tells the language selectors to reload the languages of the store, e.g. after new texts
        /// were saved.
        /// </summary>
        public static void LanguageSelectorReloadData(object sender)
        {
            var handler = LanguageSelectorMustReloadData;
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }
    }
}

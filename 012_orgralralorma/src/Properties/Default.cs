namespace org.ralralor.ma.Properties
{
    /// <summary>
    /// Code under org.ralralor.ma that aliases Settings as "Properties" finds this namespace first
    /// (LanguageSelector): Properties.Default.firstRun reads the setting through here.
    /// </summary>
    internal static class Default
    {
        public static bool firstRun
        {
            get { return Settings.Default.firstRun; }
        }
    }
}

namespace org.ralralor.ma.Helper
{
    using System.ComponentModel;

    /// <summary>
    /// String comparing methodology
    /// </summary>
    public enum StringCompareMethodology
    {
        /// <summary>
        /// Jaccard index
        /// </summary>
        /// <see cref="http://en.wikipedia.org/wiki/Jaccard_index"/>
        Jaccard,

        /// <summary>
        /// Damerau–Levenshtein distance
        /// </summary>
        /// <see cref="http://en.wikipedia.org/wiki/Damerau%E2%80%93Levenshtein_distance"/>
        [Description("Damerau-Levenshtein")]
        DamerauLevenshtein,
    }
}

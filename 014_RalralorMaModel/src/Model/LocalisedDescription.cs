namespace Ralralor.Ma.Model
{
    /// <summary>
    /// A description in one language.
    /// </summary>
    public class LocalisedDescription
    {
        /// <summary>Gets or sets the language code.</summary>
        public string Language { get; set; }

        /// <summary>Gets or sets the text.</summary>
        public string Text { get; set; }
    }
}

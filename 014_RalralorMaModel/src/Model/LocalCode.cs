namespace Ralralor.Ma.Model
{
    /// <summary>
    /// A code read from the dissemination database and its description.
    /// </summary>
    public class LocalCode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalCode"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        public LocalCode(string code)
        {
            this.Code = code;
        }

        /// <summary>Gets the code.</summary>
        public string Code { get; private set; }

        /// <summary>Gets or sets the description; null when there is none.</summary>
        public string Description { get; set; }
    }
}

namespace Ralralor.Ma.Model
{
    /// <summary>
    /// A transcoding script (a TRANSCODING_SCRIPT row).
    /// </summary>
    public class TranscodingScript
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TranscodingScript"/> class.
        /// </summary>
        public TranscodingScript()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TranscodingScript"/> class.
        /// </summary>
        /// <param name="scriptId">The TR_SCRIPT_ID; 0 or less for a script not stored yet.</param>
        /// <param name="title">The title.</param>
        /// <param name="content">The script.</param>
        public TranscodingScript(long scriptId, string title, string content)
        {
            this.ScriptId = scriptId;
            this.Title = title;
            this.Content = content;
        }

        /// <summary>Gets or sets the TR_SCRIPT_ID.</summary>
        public long ScriptId { get; set; }

        /// <summary>Gets or sets the TR_ID.</summary>
        public long TranscodingId { get; set; }

        /// <summary>Gets or sets the title.</summary>
        public string Title { get; set; }

        /// <summary>Gets or sets the script.</summary>
        public string Content { get; set; }

        /// <summary>Gets or sets the change state.</summary>
        public RecordStatus Status { get; set; }

        /// <summary>
        /// Returns the title, which lists show.
        /// </summary>
        /// <returns>The title.</returns>
        public override string ToString()
        {
            return this.Title;
        }
    }
}

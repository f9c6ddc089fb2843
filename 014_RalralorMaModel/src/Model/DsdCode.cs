namespace Ralralor.Ma.Model
{
    /// <summary>
    /// A code of a component's codelist on the SDMX side of a transcoding rule.
    /// </summary>
    public class DsdCode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DsdCode"/> class.
        /// </summary>
        /// <param name="componentId">The COMP_ID of the component.</param>
        public DsdCode(long componentId)
        {
            this.ComponentId = componentId;
        }

        /// <summary>Gets the COMP_ID of the component.</summary>
        public long ComponentId { get; private set; }

        /// <summary>Gets or sets the code's system id (DSD_CODE.LCD_ID).</summary>
        public long CodeId { get; set; }
    }
}

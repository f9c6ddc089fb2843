namespace Ralralor.Ma.Model
{
    /// <summary>
    /// A local code of a dataset column (a LOCAL_CODE row and its ITEM).
    /// </summary>
    public class LocalColumnCode
    {
        private readonly LocalisedStringCollection _descriptions = new LocalisedStringCollection();

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalColumnCode"/> class.
        /// </summary>
        /// <param name="columnId">The COL_ID of the column.</param>
        /// <param name="code">The code.</param>
        public LocalColumnCode(long columnId, string code)
        {
            this.ColumnId = columnId;
            this.Code = code;
        }

        /// <summary>Gets the COL_ID of the column.</summary>
        public long ColumnId { get; private set; }

        /// <summary>Gets the code.</summary>
        public string Code { get; private set; }

        /// <summary>Gets or sets the LCD_ID; 0 while not stored.</summary>
        public long CodeId { get; set; }

        /// <summary>Gets the descriptions.</summary>
        public LocalisedStringCollection Descriptions
        {
            get { return this._descriptions; }
        }
    }
}

namespace DgvFilterPopup
{
	/// <summary>
	/// Specifies the filter popup placement relative to column ( Horizontal placement ).
	/// </summary>
	public enum HFilterAlignment
	{
		/// <summary>Filter is aligned with top of cell</summary>
		Top,

		/// <summary>Filter is aligned with bottom of cell</summary>
		Bottom,

		/// <summary>Filter is aligned with middle of cell</summary>
		Middle,
	}
}

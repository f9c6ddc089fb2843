namespace DgvFilterPopup
{
	/// <summary>
	/// Specifies the filter popup placement relative to column (Vertical placement).
	/// </summary>
	public enum VFilterAlignment
	{
		/// <summary>Filter is aligned with left</summary>
		Left,

		/// <summary>Filter is aligned with right</summary>
		Right,

		/// <summary>Filter is aligned with center</summary>
		Center,
	}
}

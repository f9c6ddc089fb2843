namespace DgvFilterPopup
{
	/// <summary>
	/// This delegate handles all events raised by DgvFilterPopup when installed to determine a datasource for filtering.
	/// </summary>
	public delegate void ColumnFilterEventHandler(object sender, ColumnFilterEventArgs e);
}

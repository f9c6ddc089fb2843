namespace Ralralor.Ma.Ui.PreviewQuery
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A window that runs a query against a dissemination database and shows its first rows.
    /// </summary>
    public interface IQueryTest : IDisposable
    {
        /// <summary>
        /// Sets the SQL query to preview.
        /// </summary>
        string Query { set; }

        /// <summary>
        /// Shows the preview modally.
        /// </summary>
        /// <returns>How the window was closed.</returns>
        DialogResult ShowDialog();
    }
}

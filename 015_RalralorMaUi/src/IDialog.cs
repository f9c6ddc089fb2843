namespace Ralralor.Ma.Ui
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A modal dialog.
    /// </summary>
    public interface IDialog : IDisposable
    {
        /// <summary>
        /// Shows the dialog modally.
        /// </summary>
        /// <returns>How the dialog was closed.</returns>
        DialogResult ShowDialog();
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralralor.Quavevio.UI.DBConnectionDialog
{
    /// <summary>
    /// A form that edits connection parameters.
    /// </summary>
    public interface IConnectionForm
    {
        /// <summary>
        /// Occurs when [changed].
        /// </summary>
        event EventHandler<ChangedEventArgs> Changed;

        /// <summary>
        /// The user control.
        /// </summary>
        UserControl AsUserControl
        {
            get;
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        IDictionary<string, object> Settings { get; }

        /// <summary>
        /// Sets the settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        void SetSettings(IDictionary<string, object> settings);

        /// <summary>
        /// Validates the form.
        /// </summary>
        /// <returns>True if the form is valid.</returns>
        bool ValidateForm();
    }

    /// <summary>
    /// None is declared first, so it equals 0 and is what an unset Provider holds; reordering
    /// members changes their integer values.
    /// </summary>
    public enum Provider
    {
        None,
        SqlServer,
        Oracle,
        MySql,
    }
}

/*
 * A WinForms user control that edits MySQL connection settings held as a string-keyed dictionary
 * whose keys come from Resources. SetSettings copies values from a dictionary into the text boxes,
 * the Settings property builds a new dictionary from the current text, and ValidateForm checks
 * that server, database and user id are filled. Text changes in every text box go to
 * OnChangedHandler, wired up in InitializeComponent.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Data;
using global::System.Drawing;
using global::System.Text;
using global::System.Windows.Forms;
using global::Ralralor.Quavevio.UI.DBConnectionDialog.Properties;

namespace Ralralor.Quavevio.UI.DBConnectionDialog
{
    /// <summary>
    /// The my SQL connection parameters UC.
    /// </summary>
    internal partial class MySqlConnectionParametersUC : BaseConnectionUC, IConnectionForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlConnectionParametersUC"/> class.
        /// </summary>
        public MySqlConnectionParametersUC()
        {
            // InitializeComponent must run first, because SetSettings, ValidateForm and
            // GetSettings all read the text boxes it creates.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        public override IDictionary<string, object> Settings
        {
            get
            {
                // A new dictionary is built on every read, so it reflects the current text and
                // editing it does not change the controls.
                return this.GetSettings();
            }
        }

        /// <summary>
        /// Restore the settings
        /// </summary>
        /// <param name="settings">The settings.</param>
        public void SetSettings(IDictionary<string, object> settings)
        {
            this.dataSouceTextBox.Text = DictionaryHelper.GetValue(settings, Resources.MySQLHost);
            this.portMaskedTextBox.Text = DictionaryHelper.GetValue(settings, Resources.MySQLPort);
            this.databaseTextBox.Text = DictionaryHelper.GetValue(settings, Resources.MySQLDatabase);
            // The Uid key wins; the UserID key is read only when Uid is missing or empty, so
            // settings saved under either name load.
            string userID = DictionaryHelper.GetValue(settings, Resources.MySQLUid);
            if (string.IsNullOrEmpty(userID))
            {
                userID = DictionaryHelper.GetValue(settings, Resources.MySQLUserID);
            }

            this.userIdtextBox.Text = userID;
            // Pwd wins over Password in the same way as the user id above.
            string password = DictionaryHelper.GetValue(settings, Resources.MySQLPwd);
            if (string.IsNullOrEmpty(password))
            {
                password = DictionaryHelper.GetValue(settings, Resources.MySQLPassword);
            }

            this.passwordTextBox.Text = password;
        }

        /// <summary>
        /// Validates the form.
        /// </summary>
        /// <returns>
        /// True if all required fields have been filled.
        /// </returns>
        public bool ValidateForm()
        {
            // Port and password are not checked, since an empty port is dropped from the settings
            // and an empty password is allowed.
            if (string.IsNullOrEmpty(this.databaseTextBox.Text) ||
                string.IsNullOrEmpty(this.dataSouceTextBox.Text) ||
                string.IsNullOrEmpty(this.userIdtextBox.Text))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <returns>The settings</returns>
        private IDictionary<string, object> GetSettings()
        {
            Dictionary<string, object> builder = new Dictionary<string, object>();
            // A blank port or "0" leaves the port out, so with port text "0" the dictionary holds
            // four entries: host, database, uid and pwd.
            if (!string.IsNullOrEmpty(this.portMaskedTextBox.Text) && !this.portMaskedTextBox.Text.Equals("0"))
            {
                builder.Add(Resources.MySQLPort, this.portMaskedTextBox.Text);
            }

            builder.Add(Resources.MySQLHost, this.dataSouceTextBox.Text);
            builder.Add(Resources.MySQLDatabase, this.databaseTextBox.Text);
            // Writes use the Uid and Pwd keys, the ones SetSettings reads first.
            builder.Add(Resources.MySQLUid, this.userIdtextBox.Text);
            builder.Add(Resources.MySQLPwd, this.passwordTextBox.Text);

            return builder;
        }
    }
}

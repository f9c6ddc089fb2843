/*
 * Builds a SQL Server connection form and converts between its fields and a settings dictionary.
 * The constructor lays out six label-and-input rows with AddRow and wires every change to
 * OnChangedHandler. Settings reads the fields into a dictionary, SetSettings writes a dictionary
 * back into them, and ValidateForm checks the required ones. The port travels inside the data
 * source entry as "server,port", and the Integrated Security entry replaces user id and password
 * when Windows authentication is checked.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralralor.Quavevio.UI.DBConnectionDialog.Properties;

namespace Ralralor.Quavevio.UI.DBConnectionDialog
{
    /// <summary>
    /// The SQL Server connection parameters UC, after the pattern of <see cref="MySqlConnectionParametersUC"/>.
    /// </summary>
    internal class SqlServerConnectionParametersUC : BaseConnectionUC, IConnectionForm
    {
        /// <summary>
        /// Settings writes this key and SetSettings reads it, so the two stay matched through this
        /// one constant.
        /// </summary>
        private const string IntegratedSecurity = "Integrated Security";

        private readonly TextBox dataSouceTextBox = new TextBox();

        private readonly MaskedTextBox portMaskedTextBox = new MaskedTextBox { AllowPromptAsInput = false, Mask = Resources.Mask, Width = 55 };

        private readonly TextBox databaseTextBox = new TextBox();

        private readonly CheckBox windowsAuthCheckBox = new CheckBox { Text = Resources.SqlServerWindowsAuth, AutoSize = true };

        private readonly TextBox userIdtextBox = new TextBox();

        private readonly TextBox passwordTextBox = new TextBox { UseSystemPasswordChar = true };

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlServerConnectionParametersUC"/> class.
        /// </summary>
        public SqlServerConnectionParametersUC()
        {
            // Rows sit 26 pixels apart, from 11 to 141, and the 170-pixel height set below leaves
            // room for the last one.
            this.AddRow(Resources.Server, this.dataSouceTextBox, 11);
            this.AddRow(Resources.Port_number, this.portMaskedTextBox, 37);
            this.AddRow(Resources.Database, this.databaseTextBox, 63);
            this.AddRow(string.Empty, this.windowsAuthCheckBox, 89);
            this.AddRow(Resources.User_Id, this.userIdtextBox, 115);
            this.AddRow(Resources.Password, this.passwordTextBox, 141);
            // AddRow hooks only TextChanged, which ticking a check box does not raise, so
            // CheckedChanged is hooked here to report that change too.
            this.windowsAuthCheckBox.CheckedChanged += this.OnChangedHandler;
            this.Size = new Size(415, 170);
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        public override IDictionary<string, object> Settings
        {
            get
            {
                var settings = new Dictionary<string, object>();
                string dataSource = this.dataSouceTextBox.Text;
                // The port is appended only when it is neither empty nor ZeroPort. For example,
                // server "db1" with port "1433" gives "db1,1433", while an empty port gives just
                // "db1".
                if (!string.IsNullOrEmpty(this.portMaskedTextBox.Text) && !this.portMaskedTextBox.Text.Equals(ZeroPort))
                {
                    dataSource += "," + this.portMaskedTextBox.Text;
                }

                settings.Add(Resources.SqlServerDataSource, dataSource);
                settings.Add(Resources.SqlServerDatabase, this.databaseTextBox.Text);
                // With Windows authentication the user id and password are left out of the
                // dictionary, even when their boxes hold text.
                if (this.windowsAuthCheckBox.Checked)
                {
                    settings.Add(IntegratedSecurity, true);
                }
                else
                {
                    settings.Add(Resources.SqlServerUserId, this.userIdtextBox.Text);
                    settings.Add(Resources.SqlServerPassword, this.passwordTextBox.Text);
                }

                return settings;
            }
        }

        /// <summary>
        /// Restore the settings
        /// </summary>
        /// <param name="settings">The settings.</param>
        public void SetSettings(IDictionary<string, object> settings)
        {
            // Reverses the join done in Settings: "db1,1433" splits into "db1" and "1433", and a
            // value without a comma leaves the port box empty.
            string[] dataSource = DictionaryHelper.GetValue(settings, Resources.SqlServerDataSource).Split(',');
            this.dataSouceTextBox.Text = dataSource[0].Trim();
            this.portMaskedTextBox.Text = dataSource.Length > 1 ? dataSource[1].Trim() : string.Empty;
            this.databaseTextBox.Text = DictionaryHelper.GetValue(settings, Resources.SqlServerDatabase);
            this.userIdtextBox.Text = DictionaryHelper.GetValue(settings, Resources.SqlServerUserId);
            this.passwordTextBox.Text = DictionaryHelper.GetValue(settings, Resources.SqlServerPassword);
            string integrated = DictionaryHelper.GetValue(settings, IntegratedSecurity);
            // The box is ticked for "true" or "sspi" in any letter case and unticked for any other
            // value.
            this.windowsAuthCheckBox.Checked = integrated.Equals("true", System.StringComparison.OrdinalIgnoreCase) || integrated.Equals("sspi", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Validates the form.
        /// </summary>
        /// <returns>
        /// True if all required fields have been filled.
        /// </returns>
        public bool ValidateForm()
        {
            // A user id is required only without Windows authentication, and the password may
            // always stay empty.
            return !string.IsNullOrEmpty(this.dataSouceTextBox.Text) && !string.IsNullOrEmpty(this.databaseTextBox.Text)
                   && (this.windowsAuthCheckBox.Checked || !string.IsNullOrEmpty(this.userIdtextBox.Text));
        }

        /// <summary>
        /// Adds a label and its input control at the given height.
        /// </summary>
        /// <param name="text">The label text.</param>
        /// <param name="input">The input control.</param>
        /// <param name="top">The top of the row.</param>
        private void AddRow(string text, Control input, int top)
        {
            this.Controls.Add(new Label { Text = text, AutoSize = true, Location = new Point(12, top + 3) });
            input.Location = new Point(169, top);
            // MaskedTextBox does not derive from TextBox, so the port box keeps its width of 55
            // while the text boxes are set to 219.
            if (input is TextBox)
            {
                input.Width = 219;
            }

            input.TextChanged += this.OnChangedHandler;
            this.Controls.Add(input);
        }
    }
}

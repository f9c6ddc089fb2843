/*
 * Collects an Oracle data source, a user and a password. The data source box takes its label and
 * height from the constructor, and a taller box is multi-line. Settings use the ADO.NET keys "DATA
 * SOURCE", "User ID" and "Password", and every text edit raises Changed with all three.
 * LoadConnectionRow must run before ChangeConnectionRow, because it stores the row that
 * ChangeConnectionRow writes into.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralralor.Ma.OracleDdbPlugin.Extension;
using Ralralor.Ma.PluginAPI.UI;
using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;

namespace Ralralor.Ma.OracleDdbPlugin.UI
{
    /// <summary>
    /// The Oracle TNS alias form (after part 009's): the data source is a name from tnsnames.ora.
    /// </summary>
    public class TnsOracleConnectionParametersUC : UserControl, IConnectionParameters
    {
        private readonly TextBox dataSourceTextBox;

        private readonly TextBox userIdtextBox;

        private readonly TextBox passwordTextBox;

        private ConnectionEntity _connectionRow;

        public TnsOracleConnectionParametersUC()
            : this("TNS Alias", 20)
        {
        }

        /// <summary>
        /// Lays out a data source box of the given label and height, then user and password.
        /// </summary>
        protected TnsOracleConnectionParametersUC(string dataSourceLabel, int dataSourceHeight)
        {
            // Places the user row 16 pixels below the data source box, which ends at 21 plus its
            // height. For height 20, y is 57, the password box sits at 83 and the control is 123
            // high; for height 80, y is 117, the password box sits at 143 and the control is 183
            // high.
            int y = dataSourceHeight + 37;
            // Multi-line only when taller than one line, so the 20-high alias box stays
            // single-line and the 80-high descriptor box wraps.
            this.dataSourceTextBox = new TextBox { Name = "dataSourceTextBox", Location = new Point(170, 21), Size = new Size(219, dataSourceHeight), MaxLength = 1000, Multiline = dataSourceHeight > 20 };
            this.userIdtextBox = new TextBox { Name = "userIdtextBox", Location = new Point(170, y), Size = new Size(219, 20), MaxLength = 50 };
            this.passwordTextBox = new TextBox { Name = "passwordTextBox", Location = new Point(170, y + 26), Size = new Size(219, 20), MaxLength = 50, UseSystemPasswordChar = true };
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(13, 21), Text = dataSourceLabel });
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(13, y + 3), Text = "User Id" });
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(13, y + 29), Text = "Password" });
            foreach (var textBox in new[] { this.dataSourceTextBox, this.userIdtextBox, this.passwordTextBox })
            {
                // The settings are rebuilt from all three boxes on every keystroke, with the
                // edited text box as sender.
                textBox.TextChanged += (sender, args) => this.Changed?.Invoke(sender, this.GetSettings());
                this.Controls.Add(textBox);
            }

            // The password box ends at y + 46; the extra 20 pixels are a bottom margin.
            this.Size = new Size(465, y + 66);
        }

        public event ChangedEventHandler Changed;

        public void ChangeConnectionRow()
        {
            // The data source itself is kept in the ADO.NET string that the caller builds from GetSettings.
            this._connectionRow.DBUser = this.userIdtextBox.Text;
            this._connectionRow.DBPassword = this.passwordTextBox.Text;
            this._connectionRow.DBPort = 0;
            // Builds the thin-driver URL; for example, user "u", password "p" and data source
            // "ORCL" give "jdbc:oracle:thin:u/p@ORCL".
            this._connectionRow.JdbcConnectionString = "jdbc:oracle:thin:" + this.userIdtextBox.Text + "/" + this.passwordTextBox.Text + "@" + this.dataSourceTextBox.Text;
        }

        public Dictionary<string, object> GetSettings()
        {
            return new Dictionary<string, object> { { "DATA SOURCE", this.dataSourceTextBox.Text }, { "User ID", this.userIdtextBox.Text }, { "Password", this.passwordTextBox.Text } };
        }

        public void LoadConnectionRow(ConnectionEntity connectionRow)
        {
            this._connectionRow = connectionRow;
            // GetDataSource gives null when the ADO.NET string has no DATA SOURCE, and setting
            // TextBox.Text to null leaves the box empty.
            this.dataSourceTextBox.Text = connectionRow.GetDataSource();
            this.userIdtextBox.Text = connectionRow.DBUser;
            this.passwordTextBox.Text = connectionRow.DBPassword;
        }

        public void SetSettings(Dictionary<string, object> settings)
        {
            // Copies the settings with case-insensitive keys so "data source" or "USER ID" also
            // match. A missing key still throws KeyNotFoundException, and Convert.ToString turns a
            // null value into an empty string.
            settings = new Dictionary<string, object>(settings, StringComparer.OrdinalIgnoreCase);
            this.dataSourceTextBox.Text = Convert.ToString(settings["DATA SOURCE"]);
            this.userIdtextBox.Text = Convert.ToString(settings["User ID"]);
            this.passwordTextBox.Text = Convert.ToString(settings["Password"]);
        }

        public bool ValidateForm()
        {
            // The password may be empty; only the data source and the user are required.
            return !string.IsNullOrEmpty(this.dataSourceTextBox.Text) && !string.IsNullOrEmpty(this.userIdtextBox.Text);
        }
    }
}

using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Data;
using global::System.Drawing;
using global::System.Globalization;
using global::System.Windows.Forms;
using global::Ralralor.Quavevio.UI.DBConnectionDialog.Properties;

using global::System.Text.RegularExpressions;

namespace Ralralor.Quavevio.UI.DBConnectionDialog
{
    /// <summary>
    /// Connection parameters form for logging into an Oracle database.
    /// </summary>
    internal partial class OracleConnectionParametersUC : BaseConnectionUC, IConnectionForm
    {
        /// <summary>
        /// The default port
        /// </summary>
        private const string DefaultPort = "1521";

        /// <summary>
        /// The ez connect format.
        /// </summary>
        private const string EzConnectFormat = "{0}:{1}/{2}";

        /// <summary>
        /// The _regex.
        /// </summary>
        private static readonly Regex _regex = new Regex(@"^(?<server>[0-9A-Za-z_\-\.]+)(:(?<port>[0-9]+))?/(?<database>[0-9A-Za-z_\-\.]+)$");

        /// <summary>
        /// Initialises a new instance of the <see cref="OracleConnectionParametersUC"/> class. 
        /// </summary>
        public OracleConnectionParametersUC()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The settings as they have been entered.
        /// </summary>
        public override IDictionary<string, object> Settings
        {
            get
            {
                return this.GetSettings();
            }
        }

        /// <summary>
        /// Restore the Settings
        /// </summary>
        /// <param name="settings">The settings.</param>
        public void SetSettings(IDictionary<string, object> settings)
        {
            // Data Source must have the form server[:port]/database. For example, "db01:1521/ORCL"
            // gives server db01, port 1521 and database ORCL. Any other form fails the match and
            // leaves those three boxes unchanged.
            Match match = _regex.Match(DictionaryHelper.GetValue(settings, Resources.OracleDataSource));
            if (match.Success)
            {
                this.dataSouceTextBox.Text = match.Groups["server"].Value;
                this.databaseTextBox.Text = match.Groups["database"].Value;
                // When the string has no port, this group is empty, so the port box is cleared.
                this.portMaskedTextBox.Text = match.Groups["port"].Value;
            }

            this.userIdtextBox.Text = DictionaryHelper.GetValue(settings, Resources.OracleUserID);
            this.passwordTextBox.Text = DictionaryHelper.GetValue(settings, Resources.OraclePassword);
        }

        /// <summary>
        /// Validates the form.
        /// </summary>
        /// <returns> True if all required fields has been filled
        /// </returns>
        public bool ValidateForm()
        {
            // Same required fields as the MySQL panel: port and password may be empty.
            if (string.IsNullOrEmpty(this.databaseTextBox.Text) ||
                string.IsNullOrEmpty(this.dataSouceTextBox.Text) ||
                string.IsNullOrEmpty(this.userIdtextBox.Text))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the settings as they have been entered.
        /// </summary>
        /// <returns>The settings as they have been entered.</returns>
        private IDictionary<string, object> GetSettings()
        {
            Dictionary<string, object> builder = new Dictionary<string, object>();
            // An empty or "0" port falls back to 1521, so the data source always names a port.
            // Server db01 and database ORCL with no port give "db01:1521/ORCL".
            string port = DefaultPort;
            if (!string.IsNullOrEmpty(this.portMaskedTextBox.Text) && !this.portMaskedTextBox.Text.Equals("0"))
            {
                port = this.portMaskedTextBox.Text;    
            }
            
            // If the server or database contains characters outside the regex set (letters,
            // digits, _, -, .), SetSettings cannot parse the result back.
            string dataSource = string.Format(CultureInfo.InvariantCulture, EzConnectFormat, this.dataSouceTextBox.Text, port, this.databaseTextBox.Text);
            builder.Add(Resources.OracleDataSource, dataSource);
            builder.Add(Resources.OracleUserID, this.userIdtextBox.Text);
            builder.Add(Resources.OraclePassword, this.passwordTextBox.Text);

            return builder;
        }
    }
}

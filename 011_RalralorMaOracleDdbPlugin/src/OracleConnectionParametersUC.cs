/*
 * WinForms editor for an Oracle Easy Connect connection: server, optional port, database, user and
 * password, plus an owner field that is hidden. LoadConnectionRow fills the fields from an entity
 * and keeps a reference to it, and ChangeConnectionRow later writes the edited values back into
 * that same entity and rebuilds its JDBC string. So LoadConnectionRow must run before
 * ChangeConnectionRow. GetSettings and SetSettings convert the fields to and from a dictionary
 * whose DATA SOURCE value has the form server:port/database. Every text box edit raises Changed
 * with a fresh GetSettings dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ralralor.Ma.OracleDdbPlugin.Extension;
using Ralralor.Sri.MappingStoreRetrieval.Model;
using MappingStoreModel = Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;
using Ralralor.Sri.Utils.Helper;

// ReSharper disable once CheckNamespace
namespace Ralralor.Ma.OracleDdbPlugin
{
    public class OracleConnectionParametersUC : UserControl, Ma.PluginAPI.UI.IConnectionParameters
    {
        #region Fields

        /// <summary>
        /// Set by LoadConnectionRow and written back by ChangeConnectionRow; it stays null until
        /// LoadConnectionRow runs.
        /// </summary>
        private MappingStoreModel.ConnectionEntity _connectionRow;

        private System.ComponentModel.IContainer components;

        private MaskedTextBox portMaskedTextBox;

        private Label label10;

        private Label label9;

        private TextBox userIdtextBox;

        private Label label7;

        private TextBox databaseTextBox;

        private Label label6;

        private Label label5;

        private Label label4;

        private TextBox dataSouceTextBox;

        private TextBox passwordTextBox;

        private TextBox ownerTextBox;

        private Label label2;

        #endregion Fields

        #region Constructors

        public OracleConnectionParametersUC()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Public Events

        /// <summary>
        /// Raised by OnChange after any field's text changes, including text set by
        /// LoadConnectionRow or SetSettings.
        /// </summary>
        public event Ma.PluginAPI.UI.ChangedEventHandler Changed;

        #endregion Public Events

        #region Public Methods and Operators

        /// <summary>
        /// Copies the fields into the entity kept by LoadConnectionRow. A blank port is stored as
        /// 0, which BuildJdbcString turns into 1521. The JDBC string is rebuilt last because it
        /// reads the values assigned just above.
        /// </summary>
        public void ChangeConnectionRow()
        {
            this._connectionRow.DBOwner = this.ownerTextBox.Text;
            this._connectionRow.DBPassword = this.passwordTextBox.Text;
            this._connectionRow.DBUser = this.userIdtextBox.Text;
            if (!string.IsNullOrEmpty(this.portMaskedTextBox.Text))
            {
                // The "00000" mask allows at most five digits, so the invariant-culture parse
                // stays within int range.
                this._connectionRow.DBPort = Convert.ToInt32(this.portMaskedTextBox.Text, CultureInfo.InvariantCulture);
            }
            else
            {
                this._connectionRow.DBPort = 0;
            }

            this._connectionRow.DBName = this.databaseTextBox.Text;
            this._connectionRow.DBServer = this.dataSouceTextBox.Text;
            this._connectionRow.JdbcConnectionString = BuildJdbcString(this._connectionRow);
        }

        /// <summary>
        /// Port falls back to 1521 when it is empty or "0". For example, server srv, empty port and
        /// database db give DATA SOURCE "srv:1521/db". The keys written are "DATA SOURCE", "User
        /// ID" and "Password".
        /// </summary>
        public Dictionary<string, object> GetSettings()
        {
            var dictionary = new Dictionary<string, object>();
            string str = "1521";
            if (!string.IsNullOrEmpty(this.portMaskedTextBox.Text) && !this.portMaskedTextBox.Text.Equals("0"))
            {
                str = this.portMaskedTextBox.Text;
            }

            dictionary.Add("DATA SOURCE", $"{this.dataSouceTextBox.Text}:{str}/{this.databaseTextBox.Text}");
            dictionary.Add("User ID", this.userIdtextBox.Text);
            dictionary.Add("Password", this.passwordTextBox.Text);
            return dictionary;
        }

        /// <summary>
        /// Entity strings that are null, and a port of zero or less, leave the current text
        /// unchanged, while DBName is assigned directly. Each assignment raises TextChanged and
        /// therefore Changed.
        /// </summary>
        public void LoadConnectionRow(MappingStoreModel.ConnectionEntity connectionRow)
        {
            this._connectionRow = connectionRow;
            if (connectionRow.DBOwner != null)
            {
                this.ownerTextBox.Text = connectionRow.DBOwner;
            }

            if (connectionRow.DBPassword != null)
            {
                this.passwordTextBox.Text = connectionRow.DBPassword;
            }

            if (connectionRow.DBUser != null)
            {
                this.userIdtextBox.Text = connectionRow.DBUser;
            }

            if (connectionRow.DBPort > 0)
            {
                this.portMaskedTextBox.Text = connectionRow.DBPort.ToString(CultureInfo.InvariantCulture);
            }

            this.databaseTextBox.Text = connectionRow.DBName;
            if (connectionRow.DBServer != null)
            {
                this.dataSouceTextBox.Text = connectionRow.DBServer;
            }

            // GetDataSource is called only to check that the ADO string can be read, and its
            // result is discarded. An exception is shown in a message box that names the Oracle
            // provider, and loading continues.
            if (connectionRow.AdoConnectionString != null)
            {
                string providerName = DatabaseType.GetProviderName("Oracle");
                try
                {
                    connectionRow.GetDataSource();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        ex.Message + "\r\nPlease check if the .NET drivers for " + providerName + " are installed",
                        "Error");
                }
            }
        }

        /// <summary>
        /// Splits DATA SOURCE as server[:port]/database, using the same pattern DataSourceParser
        /// uses for Easy Connect. If it does not match, server, database and port keep their text.
        /// The indexer throws KeyNotFoundException when any of "DATA SOURCE", "USER ID" or
        /// "PASSWORD" is absent under the dictionary's comparer.
        /// </summary>
        public void SetSettings(Dictionary<string, object> settings)
        {
            Regex regex =
                new Regex(
                    @"^(?<server>[0-9A-Za-z_\-\.]+)(:(?<port>[0-9]+))?/(?<database>[0-9A-Za-z_\-\.]+)$");

            Match match = regex.Match(settings["DATA SOURCE"].ToString());
            if (match.Success)
            {
                this.dataSouceTextBox.Text = match.Groups["server"].Value;
                this.databaseTextBox.Text = match.Groups["database"].Value;
                // A missing port group yields an empty string; for example, "srv/db" leaves the
                // port box blank.
                this.portMaskedTextBox.Text = match.Groups["port"].Value;
            }

            this.userIdtextBox.Text = settings["USER ID"].ToString();
            this.passwordTextBox.Text = settings["PASSWORD"].ToString();
        }

        /// <summary>
        /// Server, database and user are required; port and password may be empty.
        /// </summary>
        public bool ValidateForm()
        {
            return !string.IsNullOrEmpty(this.databaseTextBox.Text) && 
                   !string.IsNullOrEmpty(this.dataSouceTextBox.Text) && 
                   !string.IsNullOrEmpty(this.userIdtextBox.Text);
        }

        #endregion Public Methods and Operators

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Produces jdbc:oracle:thin:user/password@//server:port/database and uses 1521 when DBPort
        /// is zero or negative. For example, user u, password p, server srv, port 0 and database db
        /// give "jdbc:oracle:thin:u/p@//srv:1521/db".
        /// </summary>
        private static string BuildJdbcString(MappingStoreModel.ConnectionEntity connectionRow)
        {
            string jdbcPrefix = "jdbc:";
            var portStr = string.Empty;

            if (connectionRow.DBPort > 0)
            {
                portStr = ":" + connectionRow.DBPort;
            }

            if (portStr.Length == 0)
            {
                portStr = ":1521";
            }

            return jdbcPrefix + "oracle:thin:" + connectionRow.DBUser + "/" + connectionRow.DBPassword
                   + "@//" + connectionRow.DBServer + portStr + "/" + connectionRow.DBName;
        }

        private void DatabaseTextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        private void DataSouceTextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        /// <summary>
        /// Creates and positions the controls and wires each text box's TextChanged to a handler
        /// that calls OnChange. The owner box and its label are created disabled and hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.portMaskedTextBox = new MaskedTextBox();
            this.label10 = new Label();
            this.label9 = new Label();
            this.userIdtextBox = new TextBox();
            this.label7 = new Label();
            this.databaseTextBox = new TextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.dataSouceTextBox = new TextBox();
            this.passwordTextBox = new TextBox();
            this.ownerTextBox = new TextBox();
            this.label2 = new Label();
            this.SuspendLayout();

            // portMaskedTextBox
            this.portMaskedTextBox.AllowPromptAsInput = false;
            this.portMaskedTextBox.Location = new System.Drawing.Point(170, 93);
            this.portMaskedTextBox.Mask = "00000";
            this.portMaskedTextBox.Name = "portMaskedTextBox";
            this.portMaskedTextBox.Size = new System.Drawing.Size(55, 20);
            this.portMaskedTextBox.TabIndex = 30;
            this.portMaskedTextBox.TextChanged += new EventHandler(this.PortMaskedTextBoxTextChanged);

            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(227, 93);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(162, 13);
            this.label10.TabIndex = 40;
            this.label10.Text = "Leave it blank to use default port";

            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 100);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 13);
            this.label9.TabIndex = 39;
            this.label9.Text = "Port number (Optional)";

            // userIdtextBox
            this.userIdtextBox.Location = new System.Drawing.Point(170, 125);
            this.userIdtextBox.MaxLength = 50;
            this.userIdtextBox.Name = "userIdtextBox";
            this.userIdtextBox.Size = new System.Drawing.Size(219, 20);
            this.userIdtextBox.TabIndex = 31;
            this.userIdtextBox.TextChanged += new EventHandler(this.UserIdtextBoxTextChanged);

            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 132);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "User Id";

            // databaseTextBox
            this.databaseTextBox.Location = new System.Drawing.Point(170, 67);
            this.databaseTextBox.MaxLength = 1000;
            this.databaseTextBox.Name = "databaseTextBox";
            this.databaseTextBox.Size = new System.Drawing.Size(219, 20);
            this.databaseTextBox.TabIndex = 29;
            this.databaseTextBox.TextChanged += new EventHandler(this.DatabaseTextBoxTextChanged);

            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 41);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 34;
            this.label6.Text = "Server";

            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = "Database";

            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Password";

            // dataSouceTextBox
            this.dataSouceTextBox.Location = new System.Drawing.Point(170, 41);
            this.dataSouceTextBox.MaxLength = 50;
            this.dataSouceTextBox.Name = "dataSouceTextBox";
            this.dataSouceTextBox.Size = new System.Drawing.Size(219, 20);
            this.dataSouceTextBox.TabIndex = 28;
            this.dataSouceTextBox.TextChanged += new EventHandler(this.DataSouceTextBoxTextChanged);

            // passwordTextBox
            this.passwordTextBox.Location = new System.Drawing.Point(170, 151);
            this.passwordTextBox.MaxLength = 50;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(219, 20);
            this.passwordTextBox.TabIndex = 32;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.TextChanged += new EventHandler(this.PasswordTextBoxTextChanged);

            // ownerTextBox
            this.ownerTextBox.Enabled = false;
            this.ownerTextBox.Location = new System.Drawing.Point(170, 15);
            this.ownerTextBox.Name = "ownerTextBox";
            this.ownerTextBox.Size = new System.Drawing.Size(107, 20);
            this.ownerTextBox.TabIndex = 27;
            this.ownerTextBox.Visible = false;
            this.ownerTextBox.TextChanged += new EventHandler(this.OwnerTextBoxTextChanged);

            // label2
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(13, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 42;
            this.label2.Text = "Owner";
            this.label2.Visible = false;

            // OracleConnectionParametersUC
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ownerTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.portMaskedTextBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.userIdtextBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.databaseTextBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dataSouceTextBox);
            this.Controls.Add(this.passwordTextBox);
            this.Name = "OracleConnectionParametersUC";
            this.Size = new System.Drawing.Size(465, 181);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Passes the changed control as sender along with a newly built settings dictionary;
        /// nothing happens when there are no subscribers.
        /// </summary>
        private void OnChange(object sender)
        {
            if (Changed != null)
            {
                Changed(sender, this.GetSettings());
            }
        }

        private void OwnerTextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        private void PasswordTextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        private void PortMaskedTextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        private void UserIdtextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        #endregion Methods
    }
}

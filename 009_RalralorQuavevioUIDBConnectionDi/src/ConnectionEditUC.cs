using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Ralralor.Quavevio.UI.DBConnectionDialog.Factory;
using Ralralor.Quavevio.UI.DBConnectionDialog.Model;
using Ralralor.Quavevio.UI.DBConnectionDialog.Properties;

namespace Ralralor.Quavevio.UI.DBConnectionDialog
{
    /// <summary>
    /// Database connection edit control.
    /// </summary>
    public partial class ConnectionEditUC : UserControl
    {
        /// <summary>
        /// The _connection form factory
        /// </summary>
        private readonly IConnectionFormFactory _connectionFormFactory;

        /// <summary>
        /// The _first time
        /// </summary>
        private readonly bool _firstTime;

        /// <summary>
        /// The _connection parameters
        /// </summary>
        private IConnectionForm _connectionParameters;

        /// <summary>
        /// The _connection string
        /// </summary>
        private string _connectionString;

        /// <summary>
        /// The _provider factory
        /// </summary>
        private DbProviderFactory _providerFactory;

        /// <summary>
        /// The _settings
        /// </summary>
        private IDictionary<string, object> _settings;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionEditUC"/> class.
        /// </summary>
        public ConnectionEditUC()
        {
            this.InitializeComponent();
            this._firstTime = true;
            this._connectionFormFactory = new ConnectionFormFactory();
            // Binding the list selects its first item and raises SelectedIndexChanged. That runs
            // ChangeProvider while _firstTime is true.
            this.providerNameComboBox.DataSource = this._connectionFormFactory.GetConnectionForms();
            this._firstTime = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionEditUC"/> class.
        /// </summary>
        /// <param name="providerName">
        /// Name of the provider.
        /// </param>
        /// <param name="connectionString">
        /// The connection string.
        /// </param>
        public ConnectionEditUC(string providerName, string connectionString) : this()
        {
            // Stored before the provider is selected. ChangeProvider keeps it while _firstTime is
            // true, and LoadCorrectConnectionParameters then splits it into the new form's fields.
            this._connectionString = connectionString;
            this._firstTime = true;
            // A null or unknown provider name falls back to the Empty item, which shows no
            // parameter form.
            ConnectionParameterValueObject provider = this._connectionFormFactory.GetProviderFromProviderName(providerName) ?? ConnectionParameterValueObject.Empty;
            this.providerNameComboBox.SelectedItem = provider;
            this._firstTime = false;
            if (!provider.Equals(ConnectionParameterValueObject.Empty) && this._providerFactory != null)
            {
                this.testButton.Enabled = true;
            }
        }

        /// <summary>
        /// Occurs when [changed].
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Gets the connection string.
        /// </summary>
        /// <value>
        /// The connection string.
        /// </value>
        public string ConnectionString
        {
            get
            {
                // The cached string is cleared whenever the provider or the valid settings change,
                // and is then rebuilt here on the next read.
                if (this._connectionString != null)
                {
                    return this._connectionString;
                }

                if (this._settings != null)
                {
                    // The provider's own builder formats and quotes the pairs. For example, Data
                    // Source=srv plus Initial Catalog=db gives a string such as "Data
                    // Source=srv;Initial Catalog=db". A provider-specific builder can throw on a
                    // key it does not know.
                    DbConnectionStringBuilder builder = this._providerFactory.CreateConnectionStringBuilder();
                    // The base DbProviderFactory returns null here when the provider has no
                    // builder of its own.
                    if (builder != null)
                    {
                        foreach (var keyValuePair in this._settings)
                        {
                            builder.Add(keyValuePair.Key, keyValuePair.Value);
                        }

                        this._connectionString = builder.ConnectionString;
                        return this._connectionString;
                    }
                }


                // Null until a valid form has produced settings. IsValid treats null as invalid.
                return null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has changed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has changed; otherwise, <c>false</c>.
        /// </value>
        public bool HasChanged { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            get
            {
                // The connection string is checked first, so a missing string ends the check
                // before the form is asked to validate.
                return !string.IsNullOrWhiteSpace(this.ConnectionString)
                       && !string.IsNullOrWhiteSpace(this.ProviderName)
                       && this._connectionParameters.ValidateForm();
            }
        }

        /// <summary>
        /// Gets the name of the provider.
        /// </summary>
        /// <value>
        /// The name of the provider.
        /// </value>
        public string ProviderName
        {
            get
            {
                // The Empty item has a null ProviderName, which makes IsValid false.
                return ((ConnectionParameterValueObject)this.providerNameComboBox.SelectedItem).ProviderName;
            }
        }

        /// <summary>
        /// Handles the <see cref="E:Changed" /> event.
        /// </summary>
        protected virtual void OnChanged()
        {
            var handler = this.Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Tests the connection.
        /// </summary>
        /// <param name="conn">
        /// The conn.
        /// </param>
        private static void TestConnection(IDbConnection conn)
        {
            // Any exception from Open passes to the BackgroundWorker, which reports it as e.Error
            // in RunWorkerCompleted.
            conn.Open();
            conn.Close();
        }

        /// <summary>
        /// Changes the provider.
        /// </summary>
        private void ChangeProvider()
        {
            // On a user change, the old provider's string and settings are dropped because keys
            // differ between providers. During construction they are kept, so the passed string
            // can fill the form.
            if (!this._firstTime)
            {
                this._connectionString = null;
                this._settings = null;
            }
            // Stays disabled until a factory for the new provider is found.
            this.testButton.Enabled = false;
            var provider = this.providerNameComboBox.SelectedItem as ConnectionParameterValueObject;
            if (provider != null && !provider.Equals(ConnectionParameterValueObject.Empty))
            {
                string providerName = provider.ProviderName;
                try
                {
                    // Throws when the invariant name is not registered in the machine or
                    // application configuration.
                    this._providerFactory = DbProviderFactories.GetFactory(providerName);
                    this.testButton.Enabled = true;
                }
                catch (Exception ex)
                {
                    var error = new StringBuilder();
                    error.AppendLine(ex.Message)
                         .AppendFormat(Resources.ErrorMissingDbProvider, providerName);
                    this.ShowError(error.ToString());
                    this._providerFactory = null;
                    // Selecting Empty raises SelectedIndexChanged again, and that nested call
                    // unloads the form. The return below then skips loading one for the failed
                    // provider.
                    this.providerNameComboBox.SelectedItem = ConnectionParameterValueObject.Empty;
                    this.OnChanged();
                    return;
                }
            }

            // A null selection leads to the unsupported message. The Empty item loads no form,
            // because its generator returns null.
            this.LoadCorrectConnectionParameters(provider);
            this.OnChanged();
        }

        /// <summary>
        /// Controls the changed.
        /// </summary>
        /// <param name="source">
        /// The source.
        /// </param>
        /// <param name="e">
        /// Changed event arguments.
        /// </param>
        private void ControlChanged(object source, ChangedEventArgs e)
        {
            // Only valid input replaces the settings, so the last valid ones stay in use. Changed
            // is raised either way so the host can re-check IsValid.
            if (this._connectionParameters.ValidateForm())
            {
                this._connectionString = null;
                this._settings = e.Settings;
                this.HasChanged = true;
            }

            this.OnChanged();
        }

        /// <summary>
        /// Loads the correct connection parameters.
        /// </summary>
        /// <param name="connectionForm">
        /// The connection form.
        /// </param>
        private void LoadCorrectConnectionParameters(ConnectionParameterValueObject connectionForm)
        {
            if (this._connectionParameters != null)
            {
                // Unsubscribe before dropping the old form, so it no longer reaches
                // ControlChanged.
                this._connectionParameters.Changed -= this.ControlChanged;
                this.connectionParametersPanel.Controls.Clear();
            }

            if (connectionForm == null)
            {
                this.Unsupported();
                return;
            }

            // The getter runs the item's generator on each read, so every provider change builds a
            // new form.
            this._connectionParameters = connectionForm.ConnectionParameters;
            if (this._connectionParameters != null)
            {
                UserControl asUserControl = this._connectionParameters.AsUserControl;
                asUserControl.AutoScroll = true;
                this.connectionParametersPanel.Controls.Add(asUserControl);
                asUserControl.Dock = DockStyle.Fill;
                // An existing string is split back into pairs, with case-insensitive keys so a
                // form's lookups match whatever casing the builder reports.
                if (this._connectionString != null)
                {
                    DbConnectionStringBuilder builder = this._providerFactory.CreateConnectionStringBuilder();
                    if (builder != null)
                    {
                        builder.ConnectionString = this._connectionString;
                        var toSet = new Dictionary<string, object>(builder.Count, StringComparer.OrdinalIgnoreCase);
                        foreach (KeyValuePair<string, object> keyValuePair in builder)
                        {
                            toSet.Add(keyValuePair.Key, keyValuePair.Value);
                        }

                        this._connectionParameters.SetSettings(toSet);
                    }
                }
                else
                {
                     // With no saved string the form gets empty settings. DictionaryHelper then
                     // yields "" for every key.
                     var toSet = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                         this._connectionParameters.SetSettings(toSet);
                }

                // Subscribed after SetSettings, so a Changed raised while the fields are filled is
                // not handled here and HasChanged stays false.
                this._connectionParameters.Changed += this.ControlChanged;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the providerNameComboBox control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void ProviderNameComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            this.ChangeProvider();
        }

        /// <summary>
        /// Shows the error.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        private void ShowError(string message)
        {
            this.ShowMessage(message, Resources.MessageBoxErrorTitle, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the information.
        /// </summary>
        /// <param name="message">
        /// The message to show.
        /// </param>
        private void ShowInformation(string message)
        {
            this.ShowMessage(message, Resources.MessageBoxSuccessTitle, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="icon">
        /// The icon.
        /// </param>
        private void ShowMessage(string message, string title, MessageBoxIcon icon)
        {
            // Right-to-left layouts need both flags so the text reads and aligns from the right.
            // Otherwise no options are passed.
            var option = (MessageBoxOptions)
                (this.RightToLeft == RightToLeft.Yes ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign : 0);
            MessageBox.Show(
                message, 
                title, 
                MessageBoxButtons.OK, 
                icon, 
                MessageBoxDefaultButton.Button1, 
                option);
        }

        /// <summary>
        /// Handles the DoWork event of the testBackroundWorker control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.
        /// </param>
        private void TestBackroundWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a worker thread, so only the connection is touched here, never controls.
            var conn = e.Argument as DbConnection;

            if (conn != null)
            {
                TestConnection(conn);
            }
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the testBackroundWorker control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.
        /// </param>
        private void TestBackroundWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Undoes the disabling done in TestButtonClick. This handler runs on the thread that
            // started the worker, here the UI thread.
            this.Enabled = true;
            this.Cursor = Cursors.Default;
            if (e.Error == null)
            {
                this.ShowInformation(Resources.TestConnectionSuccess);
            }
            else
            {
                // e.Error holds the exception thrown by Open.
                this.ShowError(
                    string.Format(
                        CultureInfo.InvariantCulture, 
                        Resources.ErrorConnectionTestFailedFormat1, 
                        e.Error.Message));
            }
        }

        /// <summary>
        /// Handles the Click event of the testButton control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void TestButtonClick(object sender, EventArgs e)
        {
            // An incomplete form stops here, before any connection string is built.
            if (!this._connectionParameters.ValidateForm())
            {
                this.ShowError(Resources.ErrorMissingFields);
                return;
            }

            DbConnection conn = this._providerFactory.CreateConnection();
            if (conn != null)
            {
                conn.ConnectionString = this.ConnectionString;
                // The whole control is disabled during the test. This stops the fields or provider
                // from changing and stops a second click, since RunWorkerAsync throws while the
                // worker is busy.
                this.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                this.testBackroundWorker.RunWorkerAsync(conn);
            }
        }

        /// <summary>
        /// Shows unsupported provider message.
        /// </summary>
        private void Unsupported()
        {
            this.ShowError(Resources.UnsupportedProvider);
        }
    }
}

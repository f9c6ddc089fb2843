using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralralor.Quavevio.UI.DBConnectionDialog.Constant;
using Ralralor.Quavevio.UI.DBConnectionDialog.Engine;
using Ralralor.Quavevio.UI.DBConnectionDialog.Extension;
using Ralralor.Quavevio.UI.DBConnectionDialog.Properties;

namespace Ralralor.Quavevio.UI.DBConnectionDialog.UI
{
    /// <summary>
    /// The Oracle connection form: a combo box chooses the Easy Connect, TNS alias or connect descriptor sub-form.
    /// </summary>
    internal class OracleComboBoxConnectionUC : BaseConnectionUC, IConnectionForm
    {
        private readonly ComboBox connectionTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(169, 8), Width = 219 };

        private readonly Panel formPanel = new Panel { Location = new Point(0, 36), Size = new Size(465, 160) };

        private IConnectionForm _form;

        /// <summary>
        /// Initializes a new instance of the <see cref="OracleComboBoxConnectionUC"/> class.
        /// </summary>
        /// <param name="oracleProviderName">The Oracle ADO.NET provider name.</param>
        public OracleComboBoxConnectionUC(string oracleProviderName)
        {
            this.Controls.Add(new Label { Text = Resources.Connection_Type, AutoSize = true, Location = new Point(12, 11) });
            this.Controls.Add(this.connectionTypeComboBox);
            this.Controls.Add(this.formPanel);
            this.Size = new Size(465, 200);
            this.connectionTypeComboBox.DisplayMember = "Value";
            this.connectionTypeComboBox.ValueMember = "Key";
            this.connectionTypeComboBox.DataSource = Enum.GetValues(typeof(OracleConnectionType)).Cast<OracleConnectionType>()
                .Where(t => t != OracleConnectionType.None).Select(t => new KeyValuePair<OracleConnectionType, string>(t, t.GetName())).ToList();
            this.connectionTypeComboBox.SelectedIndexChanged += (sender, args) => this.ShowForm(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
            this.ShowForm(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Gets the settings of the chosen sub-form.
        /// </summary>
        public override IDictionary<string, object> Settings
        {
            get
            {
                return this._form.Settings;
            }
        }

        /// <summary>
        /// Restore the settings: the data source chooses the sub-form.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public void SetSettings(IDictionary<string, object> settings)
        {
            var type = new DataSourceParser().GetConnectionType(DictionaryHelper.GetValue(settings, Resources.OracleDataSource));
            if (!Equals(this.connectionTypeComboBox.SelectedValue, type))
            {
                this.connectionTypeComboBox.SelectedValue = type;
            }

            this._form.SetSettings(settings);
        }

        /// <summary>
        /// Validates the chosen sub-form.
        /// </summary>
        /// <returns>True if all required fields have been filled.</returns>
        public bool ValidateForm()
        {
            return this._form.ValidateForm();
        }

        /// <summary>
        /// Shows the sub-form of the chosen connection type.
        /// </summary>
        /// <param name="settings">The settings to show in it.</param>
        private void ShowForm(IDictionary<string, object> settings)
        {
            if (this._form != null)
            {
                this._form.Changed -= this.OnFormChanged;
                this.formPanel.Controls.Clear();
            }

            var type = (OracleConnectionType)this.connectionTypeComboBox.SelectedValue;
            this._form = type == OracleConnectionType.EasyConnect ? (IConnectionForm)new OracleConnectionParametersUC() : new TnsOracleConnectionParametersUC();
            this._form.SetSettings(settings);
            this._form.AsUserControl.Dock = DockStyle.Fill;
            this.formPanel.Controls.Add(this._form.AsUserControl);
            this._form.Changed += this.OnFormChanged;
            this.OnChange(this);
        }

        /// <summary>
        /// Passes a change of the sub-form on.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnFormChanged(object sender, ChangedEventArgs e)
        {
            this.OnChange(sender);
        }
    }
}

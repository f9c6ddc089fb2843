/*
 * Hosts several connection forms and shows the chosen one. Each form is a
 * ConnectionParameterValueObject that pairs the UserControl placed in the panel with the
 * IConnectionParameters that the calls go to. The combo box holds these objects and the selected
 * one is the target of the interface methods. The last row given to LoadConnectionRow is
 * remembered, so switching forms reloads it into the form that is now shown. Each form's Changed
 * event is passed on as this control's Changed. Forms must be added before CurrentConnectionType
 * can select one by name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralralor.Ma.PluginAPI.UI;
using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;

namespace Ralralor.Ma.OracleDdbPlugin.UI
{
    /// <summary>
    /// Hosts several connection forms and shows the one chosen in a combo box (the plug-in twin of
    /// part 009's OracleComboBoxConnectionUC); every call goes to the form shown.
    /// </summary>
    public class ComboBoxConnectionParametersUC : UserControl, IConnectionParameters
    {
        private readonly ComboBox connectionTypeComboBox = new ComboBox { Name = "connectionTypeComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(170, 8), Width = 219 };

        private readonly Panel formPanel = new Panel { Location = new Point(0, 36), Size = new Size(465, 185) };

        private ConnectionEntity _connectionRow;

        public ComboBoxConnectionParametersUC()
        {
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(13, 11), Text = "Connection type" });
            this.Controls.Add(this.connectionTypeComboBox);
            this.Controls.Add(this.formPanel);
            this.Size = new Size(465, 221);
            this.connectionTypeComboBox.SelectedIndexChanged += this.ConnectionTypeComboBoxSelectedIndexChanged;
        }

        public event ChangedEventHandler Changed;

        /// <summary>
        /// Raised at the start of <see cref="LoadConnectionRow"/>, before the row reaches the form shown.
        /// </summary>
        public event EventHandler<ConnectionEntityEventArgs> BeforeLoadConnectionRow;

        /// <summary>
        /// Gets or sets the name of the form shown; null while none is chosen.
        /// </summary>
        public string CurrentConnectionType
        {
            get { return this.Current?.Name; }
            // Selects the first added form whose Name equals the value, compared case-sensitively.
            // This raises SelectedIndexChanged when the selection actually changes.
            set { this.connectionTypeComboBox.SelectedItem = this.connectionTypeComboBox.Items.Cast<ConnectionParameterValueObject>().FirstOrDefault(item => item.Name == value); }
        }

        private ConnectionParameterValueObject Current
        {
            get { return this.connectionTypeComboBox.SelectedItem as ConnectionParameterValueObject; }
        }

        public void Add(ConnectionParameterValueObject value)
        {
            // Forwards the inner form's own sender and settings, so subscribers see the text box
            // or form that changed, not this control. The handler reads Changed each time it
            // fires, so subscribers added later are reached too.
            value.ConnectionParameters.Changed += (source, settings) => this.Changed?.Invoke(source, settings);
            this.connectionTypeComboBox.Items.Add(value);
        }

        public void ChangeConnectionRow()
        {
            this.Current.ConnectionParameters.ChangeConnectionRow();
        }

        public Dictionary<string, object> GetSettings()
        {
            return this.Current.ConnectionParameters.GetSettings();
        }

        public void LoadConnectionRow(ConnectionEntity connectionRow)
        {
            // Handlers run before the row is stored. If a handler switches the form here, the
            // selection handler reloads the previous row (if any), and the next line then loads
            // the new row into the newly chosen form.
            this.BeforeLoadConnectionRow?.Invoke(this, new ConnectionEntityEventArgs(connectionRow));
            this._connectionRow = connectionRow;
            // With no form chosen the row is only remembered; it reaches a form when one is
            // selected.
            this.Current?.ConnectionParameters.LoadConnectionRow(connectionRow);
        }

        public void SetSettings(Dictionary<string, object> settings)
        {
            this.Current.ConnectionParameters.SetSettings(settings);
        }

        public bool ValidateForm()
        {
            // With no form chosen the control counts as invalid instead of failing.
            return this.Current != null && this.Current.ConnectionParameters.ValidateForm();
        }

        private void ConnectionTypeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first keeps only the chosen form's control in the panel; without it the
            // forms would stack on top of each other.
            this.formPanel.Controls.Clear();
            this.formPanel.Controls.Add(this.Current.UserControl);
            if (this._connectionRow != null)
            {
                this.Current.ConnectionParameters.LoadConnectionRow(this._connectionRow);
            }

            // Raised with this control as sender and the new form's settings, so listeners see the
            // switch even if no text was typed.
            this.Changed?.Invoke(this, this.GetSettings());
        }
    }
}

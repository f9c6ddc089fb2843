/*
 * Offers the codes of the component's codelist when it has one, showing each code's name under the
 * box while its id is typed or picked. If the component is not found or has no codelist, the box
 * takes free text. OK closes the dialog only for a non-blank trimmed value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;

namespace org.ralralor.ma.gui.userControls.mappingSet.util
{
    /// <summary>
    /// Asks for the constant value of a component mapped to no column. A coded component offers
    /// the codes of its codelist; any text can be typed.
    /// </summary>
    public class ConstantValueDialog : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private readonly Dictionary<string, string> _codeNames = new Dictionary<string, string>();
        private Label componentLabel;
        private ComboBox valueComboBox;
        private Label codeNameLabel;
        private Button okButton;
        private Button cancelButton;

        public ConstantValueDialog(string componentId, string name, long componentSysId)
        {
            this.InitializeComponent();
            // For example, it shows "Constant value for FREQ (Frequency)", or only the id when the
            // name is empty or equals the id.
            this.componentLabel.Text = "Constant value for " + (name == componentId || string.IsNullOrEmpty(name) ? componentId : componentId + " (" + name + ")");
            var component = new COMPONENTTableAdapter().GetDataByPK(componentSysId);
            if (component.Count > 0 && !component[0].IsCL_IDNull())
            {
                foreach (MaStoreDataSet.CodeSetRow code in new CodeSetTableAdapter().GetDataByCodeListID(component[0].CL_ID))
                {
                    this.valueComboBox.Items.Add(code.ID);
                    // Code id to TEXT; a repeated id keeps the last name.
                    this._codeNames[code.ID] = code["TEXT"] as string;
                }
            }
        }

        public string ConstantValue
        {
            get { return this.valueComboBox.Text.Trim(); }
            set { this.valueComboBox.Text = value; }
        }

        private void ValueComboBoxTextChanged(object sender, EventArgs e)
        {
            string codeName;
            // Text that is not a code id clears the name.
            this.codeNameLabel.Text = this._codeNames.TryGetValue(this.ConstantValue, out codeName) ? codeName : string.Empty;
        }

        /// <summary>
        /// The OK button sets no DialogResult itself, so an empty value keeps the dialog open;
        /// Enter reaches here through AcceptButton.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            if (this.ConstantValue.Length == 0)
            {
                MessageBox.Show("Please enter a constant value.", "Constant value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.componentLabel = new Label { Location = new Point(12, 12), Size = new Size(360, 18) };
            this.valueComboBox = new ComboBox { Location = new Point(12, 36), Name = "valueComboBox", Size = new Size(360, 21), TabIndex = 0 };
            this.codeNameLabel = new Label { Location = new Point(12, 62), Size = new Size(360, 18) };
            this.okButton = new Button { Location = new Point(216, 88), Name = "okButton", Size = new Size(75, 23), TabIndex = 1, Text = "OK" };
            this.cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(297, 88), Name = "cancelButton", Size = new Size(75, 23), TabIndex = 2, Text = "Cancel" };
            this.valueComboBox.TextChanged += new EventHandler(this.ValueComboBoxTextChanged);
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            this.SuspendLayout();

            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(384, 123);
            this.Controls.AddRange(new Control[] { this.componentLabel, this.valueComboBox, this.codeNameLabel, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConstantValueDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Constant Value";
            this.ResumeLayout(false);
        }
    }
}

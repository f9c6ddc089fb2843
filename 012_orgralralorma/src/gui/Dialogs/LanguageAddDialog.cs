/*
 * Asks for a language code and returns OK only when the given LocaleValidationHelper accepts it.
 * Otherwise it shows the helper's own error message and stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using org.ralralor.ma.helpers;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Asks for the code of a language to add to the names and descriptions of an artefact.
    /// </summary>
    public class LanguageAddDialog : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private readonly LocaleValidationHelper _validator;
        private Label languageLabel;
        private TextBox languageTextBox;
        private Button okButton;
        private Button cancelButton;

        public LanguageAddDialog(LocaleValidationHelper validator)
        {
            this._validator = validator;
            this.InitializeComponent();
        }

        /// <summary>
        /// The language code entered, e.g. "fr".
        /// </summary>
        public string ID
        {
            get { return this.languageTextBox.Text.Trim(); }
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // The trimmed text is checked, so " fr " is validated as "fr".
            if (!this._validator.IsValidLocale(this.ID))
            {
                // The text comes from the validator, so the reason for the rejection is the one it
                // found.
                MessageBox.Show(this._validator.ErrorMessage, "Language", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only a valid code reaches this line. The caller then reads ID.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.languageLabel = new Label { Location = new Point(12, 15), Size = new Size(90, 13), Text = "Language code" };
            this.languageTextBox = new TextBox { Location = new Point(108, 12), Name = "languageTextBox", Size = new Size(100, 20), TabIndex = 0 };
            this.okButton = new Button { Location = new Point(52, 46), Name = "okButton", Size = new Size(75, 23), TabIndex = 1, Text = "OK" };
            this.cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(133, 46), Name = "cancelButton", Size = new Size(75, 23), TabIndex = 2, Text = "Cancel" };
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            this.SuspendLayout();

            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(220, 81);
            this.Controls.AddRange(new Control[] { this.languageLabel, this.languageTextBox, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LanguageAddDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add Language";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Neither radio button starts checked, and OK closes with DialogResult.OK whether or not one is
 * chosen.
 */
using System.Drawing;
using System.Windows.Forms;

namespace org.ralralor.ma.gui.userControls.mappingSet.util
{
    /// <summary>
    /// Asks what the default observation value is: empty (NULL) or NaN. The caller finds the two
    /// radio buttons by name.
    /// </summary>
    public class Prompt : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private Label textLabel;
        private RadioButton radioButtonNull;
        private RadioButton radioButtonNaN;
        private Button okButton;
        private Button cancelButton;

        public Prompt()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textLabel = new Label { Location = new Point(12, 12), Size = new Size(260, 18), Text = "Default value of missing observation values:" };
            this.radioButtonNull = new RadioButton { AutoSize = true, Location = new Point(24, 38), Name = "radioButtonNull", TabIndex = 0, Text = "Empty (NULL)" };
            this.radioButtonNaN = new RadioButton { AutoSize = true, Location = new Point(24, 62), Name = "radioButtonNaN", TabIndex = 1, Text = "NaN" };
            this.okButton = new Button { DialogResult = DialogResult.OK, Location = new Point(116, 92), Name = "okButton", Size = new Size(75, 23), TabIndex = 2, Text = "OK" };
            this.cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(197, 92), Name = "cancelButton", Size = new Size(75, 23), TabIndex = 3, Text = "Cancel" };
            this.SuspendLayout();

            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(284, 127);
            this.Controls.AddRange(new Control[] { this.textLabel, this.radioButtonNull, this.radioButtonNaN, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Prompt";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Default Value";
            this.ResumeLayout(false);
        }
    }
}

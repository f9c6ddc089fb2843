/*
 * Collects a mapping set ID and description and closes with OK only once the trimmed ID is
 * non-empty and, unless it equals OriginalID, is not found in MAPPING_SET by FillById. The caller
 * reads ID and Description afterwards. When an existing set is edited, OriginalID must be set
 * before showing, otherwise the set's own ID is reported as taken.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Asks for the ID and description of a new mapping set, or new ones for an existing set.
    /// The ID must not be taken by another mapping set.
    /// </summary>
    public class MappingSetDialog : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private Label idLabel;
        private Label descriptionLabel;
        private TextBox idTextBox;
        private TextBox descriptionTextBox;
        private Button okButton;
        private Button cancelButton;

        public MappingSetDialog()
        {
            this.InitializeComponent();
        }

        public string ID
        {
            // Trimmed, so " MS1 " is checked and returned as "MS1"; Description is not trimmed.
            get { return this.idTextBox.Text.Trim(); }
            set { this.idTextBox.Text = value; }
        }

        public string Description
        {
            get { return this.descriptionTextBox.Text; }
            set { this.descriptionTextBox.Text = value; }
        }

        /// <summary>
        /// The current ID of a mapping set being renamed; it may be kept.
        /// </summary>
        public string OriginalID { get; set; }

        private void OkButtonClick(object sender, EventArgs e)
        {
            if (this.ID.Length == 0)
            {
                MessageBox.Show("Please enter an ID for the mapping set.", "Mapping Set", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // For a new set OriginalID stays null, so every non-empty ID goes to the store check.
            if (this.ID != this.OriginalID)
            {
                var mappingSets = new MaStoreDataSet.MAPPING_SETDataTable();
                new MAPPING_SETTableAdapter().FillById(mappingSets, this.ID);
                if (mappingSets.Count > 0)
                {
                    MessageBox.Show("A mapping set with the ID " + this.ID + " already exists.", "Mapping Set", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // The OK button has no DialogResult of its own, so the form stays open after the
            // returns above and only this assignment closes it.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.idLabel = new Label { Location = new Point(12, 15), Size = new Size(70, 13), Text = "ID" };
            this.descriptionLabel = new Label { Location = new Point(12, 44), Size = new Size(70, 13), Text = "Description" };
            this.idTextBox = new TextBox { Location = new Point(88, 12), MaxLength = 255, Name = "idTextBox", Size = new Size(284, 20), TabIndex = 0 };
            this.descriptionTextBox = new TextBox { Location = new Point(88, 41), MaxLength = 1024, Multiline = true, Name = "descriptionTextBox", Size = new Size(284, 60), TabIndex = 1 };
            this.okButton = new Button { Location = new Point(216, 112), Name = "okButton", Size = new Size(75, 23), TabIndex = 2, Text = "OK" };
            this.cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(297, 112), Name = "cancelButton", Size = new Size(75, 23), TabIndex = 3, Text = "Cancel" };
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            this.SuspendLayout();

            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(384, 147);
            this.Controls.AddRange(new Control[] { this.idLabel, this.idTextBox, this.descriptionLabel, this.descriptionTextBox, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MappingSetDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Mapping Set";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Asks for a dataset name and description and returns OK only when the trimmed name is non-empty
 * and no stored dataset already uses it. Invalid input shows a warning and keeps the dialog open,
 * because the OK button has no DialogResult of its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using org.ralralor.ma.gui.userControls.dataset;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Asks for the name and description of a new dataset; the name must not be taken.
    /// </summary>
    public class DataSetDialog : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private Label nameLabel;
        private Label descriptionLabel;
        private TextBox nameTextBox;
        private TextBox descriptionTextBox;
        private Button okButton;
        private Button cancelButton;

        public DataSetDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The datasets panel that opened the dialog.
        /// </summary>
        public DataSetTreeUC ParentUC { get; set; }

        public string ID
        {
            // Trimmed, so leading and trailing spaces are neither stored nor counted in the
            // uniqueness check.
            get { return this.nameTextBox.Text.Trim(); }
        }

        public string Description
        {
            // Returned as typed, without trimming. An empty description stays an empty string.
            get { return this.descriptionTextBox.Text; }
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            if (this.ID.Length == 0)
            {
                MessageBox.Show("Please enter a name for the dataset.", "Dataset", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var datasets = new MaStoreDataSet.DATASETDataTable();
            // The lookup uses the trimmed name. Any row found means the name is taken.
            new DATASETTableAdapter().FillByName(datasets, this.ID);
            if (datasets.Count > 0)
            {
                MessageBox.Show("A dataset with the name " + this.ID + " already exists.", "Dataset", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Setting DialogResult closes the modal dialog. The caller then reads ID and
            // Description.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.nameLabel = new Label { Location = new Point(12, 15), Size = new Size(70, 13), Text = "Name" };
            this.descriptionLabel = new Label { Location = new Point(12, 44), Size = new Size(70, 13), Text = "Description" };
            this.nameTextBox = new TextBox { Location = new Point(88, 12), MaxLength = 250, Name = "nameTextBox", Size = new Size(284, 20), TabIndex = 0 };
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
            this.Controls.AddRange(new Control[] { this.nameLabel, this.nameTextBox, this.descriptionLabel, this.descriptionTextBox, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataSetDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New Dataset";
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using org.ralralor.ma.gui.userControls;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Base of the artefact dialogs: subclasses put their labels and fields in
    /// fieldsTableLayoutPanel. Save checks that the mandatory fields are filled and that the
    /// identifier is unique, then calls Save; the dialog closes with OK unless Save throws.
    /// </summary>
    public abstract class TemplateValidatingDialog : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        /// <summary>
        /// The longest name or description.
        /// </summary>
        protected const int MaxTextSize = 4000;

        protected SplitContainer splitContainer1;
        protected TableLayoutPanel fieldsTableLayoutPanel;
        private readonly List<TextBox> _mandatoryFields = new List<TextBox>();
        private Button saveButton;
        private Button cancelButton;

        protected TemplateValidatingDialog()
        {
            this.InitializeComponent();
            this.UniqueErrorMessage = "with the same identifier already exists.";
        }

        /// <summary>
        /// Fields that must not be blank.
        /// </summary>
        protected List<TextBox> MandatoryFields
        {
            get { return this._mandatoryFields; }
        }

        /// <summary>
        /// The identifier field; when null no uniqueness check is made.
        /// </summary>
        protected TextBox UniqueTextBox { get; set; }

        protected string UniqueErrorMessage { get; set; }

        /// <summary>
        /// The list of the languages of the names and descriptions.
        /// </summary>
        protected LanguageChooserList LanguageList { get; set; }

        /// <summary>
        /// The caller's store data set.
        /// </summary>
        public MaStoreDataSet MaStore { get; set; }

        protected abstract bool IsUnique();

        protected abstract void Save();

        /// <summary>
        /// Makes the dialog read only: it can only be closed.
        /// </summary>
        protected void DisableSave()
        {
            this.saveButton.Enabled = false;
        }

        private void SaveButtonClick(object sender, EventArgs e)
        {
            foreach (TextBox field in this.MandatoryFields)
            {
                if (field.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Please fill in all mandatory fields.", "Missing values", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    field.Focus();
                    return;
                }
            }

            if (this.UniqueTextBox != null && !this.IsUnique())
            {
                MessageBox.Show(this.UniqueErrorMessage, "Not unique", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.UniqueTextBox.Focus();
                return;
            }

            try
            {
                this.Save();
            }
            catch (Exception)
            {
                // Save has shown and logged the error; the dialog stays open.
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.fieldsTableLayoutPanel = new TableLayoutPanel();
            this.saveButton = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(328, 8), Name = "saveButton", Size = new Size(75, 23), Text = "Save" };
            this.cancelButton = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, DialogResult = DialogResult.Cancel, Location = new Point(409, 8), Name = "cancelButton", Size = new Size(75, 23), Text = "Cancel" };
            this.saveButton.Click += new EventHandler(this.SaveButtonClick);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.fieldsTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();

            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.fieldsTableLayoutPanel);
            this.splitContainer1.Panel2.Controls.Add(this.saveButton);
            this.splitContainer1.Panel2.Controls.Add(this.cancelButton);
            this.splitContainer1.Size = new Size(496, 380);
            this.splitContainer1.SplitterDistance = 341;

            this.fieldsTableLayoutPanel.ColumnCount = 2;
            this.fieldsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.fieldsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.fieldsTableLayoutPanel.Dock = DockStyle.Fill;
            this.fieldsTableLayoutPanel.Name = "fieldsTableLayoutPanel";
            this.fieldsTableLayoutPanel.Padding = new Padding(6);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(496, 380);
            this.Controls.Add(this.splitContainer1);
            this.MinimizeBox = false;
            this.Name = "TemplateValidatingDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.fieldsTableLayoutPanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

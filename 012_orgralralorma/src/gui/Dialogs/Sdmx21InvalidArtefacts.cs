/*
 * Displays the artefact versions and languages that an SDMX 2.1 upgrade rejects and collects their
 * replacements. Versions are edited in place through data binding to ArtefactsVersions. Languages
 * are copied into unbound rows and written back into the Languages dictionary only when OK is
 * clicked. The control box is hidden, leaving OK as the visible way to close the dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using org.ralralor.ma.Dto;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Shows the artefact versions and the languages of an old mapping store that SDMX 2.1 does
    /// not allow, so that the user corrects them in the grids before the upgrade.
    /// </summary>
    public class Sdmx21InvalidArtefacts : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private Label messageLabel;
        private DataGridView artefactsDataGridView;
        private DataGridView languagesDataGridView;
        private Button okButton;

        public Sdmx21InvalidArtefacts(Sdmx21UpgradeComponents sdmxComponents)
        {
            this.SdmxComponents = sdmxComponents;
            this.InitializeComponent();
            this.artefactsDataGridView.DataSource = sdmxComponents.ArtefactsVersions;
            foreach (var language in sdmxComponents.Languages)
            {
                // The key goes to the read-only Language column and the current value to the
                // editable NewLanguage column.
                this.languagesDataGridView.Rows.Add(language.Key, language.Value);
            }
        }

        /// <summary>
        /// The invalid versions and languages, with the user's corrections.
        /// </summary>
        public Sdmx21UpgradeComponents SdmxComponents { get; private set; }

        private static DataGridView CreateGrid(int top, params string[] columns)
        {
            var grid = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoGenerateColumns = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Location = new Point(12, top),
                RowHeadersVisible = false,
                Size = new Size(560, 160)
            };

            // The last column holds the replacement and is the only editable one.
            foreach (string column in columns)
            {
                // Only the last name is editable, e.g. NewVersion of Agency, Id, Version,
                // NewVersion; DataPropertyName drives the bound artefacts grid, while the
                // languages grid is filled by hand.
                grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = column, HeaderText = column, ReadOnly = column != columns.Last() });
            }

            return grid;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.languagesDataGridView.Rows)
            {
                // Keyed by the original language; a cell value that is not a string stores null.
                this.SdmxComponents.Languages[(string)row.Cells[0].Value] = row.Cells[1].Value as string;
            }
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label
            {
                Location = new Point(12, 9),
                Size = new Size(560, 30),
                Text = "SDMX 2.1 does not allow these artefact versions (top) and languages (bottom). Correct them before the Mapping Store is upgraded."
            };
            this.artefactsDataGridView = CreateGrid(42, "Agency", "Id", "Version", "NewVersion");
            this.artefactsDataGridView.Name = "artefactsDataGridView";
            this.languagesDataGridView = CreateGrid(210, "Language", "NewLanguage");
            this.languagesDataGridView.Name = "languagesDataGridView";
            this.okButton = new Button { DialogResult = DialogResult.OK, Location = new Point(497, 380), Name = "okButton", Size = new Size(75, 23), Text = "OK" };
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 415);
            this.ControlBox = false;
            this.Controls.AddRange(new Control[] { this.messageLabel, this.artefactsDataGridView, this.languagesDataGridView, this.okButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Sdmx21InvalidArtefacts";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Invalid SDMX 2.1 artefacts";
            this.ResumeLayout(false);
        }
    }
}

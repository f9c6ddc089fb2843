/*
 * Fills a read-only grid with one row per local code. The title gives the column name and the code
 * count, for example "Local codes of SEX (3)".
 */
using System.Drawing;
using System.Windows.Forms;
using Ralralor.Ma.Model;

namespace org.ralralor.ma.gui.userControls.mappingSet.util
{
    /// <summary>
    /// Lists the codes found in a dissemination database column, with their descriptions.
    /// </summary>
    public class ShowLocalCodes : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private DataGridView codesDataGridView;

        public ShowLocalCodes(LocalCodesList localCodes)
        {
            this.InitializeComponent();
            this.Text = string.Format("Local codes of {0} ({1})", localCodes.ColumnName, localCodes.Codes.Count);
            foreach (LocalCode code in localCodes.Codes)
            {
                this.codesDataGridView.Rows.Add(code.Code, code.Description);
            }
        }

        private void InitializeComponent()
        {
            this.codesDataGridView = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Dock = DockStyle.Fill,
                Name = "codesDataGridView",
                ReadOnly = true,
                RowHeadersVisible = false
            };
            this.codesDataGridView.Columns.Add("CodeColumn", "Code");
            this.codesDataGridView.Columns.Add("DescriptionColumn", "Description");
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(460, 420);
            this.Controls.Add(this.codesDataGridView);
            this.Name = "ShowLocalCodes";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}

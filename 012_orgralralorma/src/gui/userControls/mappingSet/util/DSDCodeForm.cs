/*
 * Binds the codelist's codes to a read-only grid whose columns are set by hand, so only the ID,
 * TEXT and PARENT_CODE fields appear.
 */
using System.Drawing;
using System.Windows.Forms;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;

namespace org.ralralor.ma.gui.userControls.mappingSet.util
{
    /// <summary>
    /// Lists the codes of a component's codelist, named in the current language.
    /// </summary>
    public class DSDCodeForm : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private DataGridView codesDataGridView;

        public DSDCodeForm(long codelistId, string componentId)
        {
            this.InitializeComponent();
            this.Text = "Codes of " + componentId;
            this.codesDataGridView.DataSource = new CodeSetTableAdapter().GetDataByCodeListID(codelistId);
        }

        private void InitializeComponent()
        {
            this.codesDataGridView = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoGenerateColumns = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Dock = DockStyle.Fill,
                Name = "codesDataGridView",
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            this.codesDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ID", HeaderText = "Code" });
            this.codesDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "TEXT", HeaderText = "Name" });
            this.codesDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "PARENT_CODE", HeaderText = "Parent" });
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(520, 420);
            this.Controls.Add(this.codesDataGridView);
            this.Name = "DSDCodeForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}

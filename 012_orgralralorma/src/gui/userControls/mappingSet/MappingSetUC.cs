using System.Drawing;
using System.Windows.Forms;
using org.ralralor.ma.Repository.Impl;
using org.ralralor.ma.Services.Impl;

namespace org.ralralor.ma.gui.userControls.mappingSet
{
    /// <summary>
    /// Mapping Sets panel: the dataflow and mapping set tree on top; MappingSetTreeUC puts the
    /// editor of the selected mapping set (MappingUC) in row 1 of mappingTableLayoutPanel.
    /// </summary>
    public class MappingSetUC : UserControl
    {
        internal TableLayoutPanel mappingTableLayoutPanel;
        private readonly MainForm _mainForm;
        private MappingSetTreeUC _mappingSetTreeUC;

        public MappingSetUC(MainForm mainForm)
        {
            this._mainForm = mainForm;
            this.InitializeComponent();
        }

        public MainForm MainForm
        {
            get { return this._mainForm; }
        }

        public MappingSetTreeUC MappingSetTreeUC
        {
            get { return this._mappingSetTreeUC; }
        }

        /// <summary>
        /// Mono lays out no docked child of a control resized while its layout was suspended, as the
        /// main form does when it opens a panel (nor with font scaling, so this control has none):
        /// the table is laid out once the panel is in place.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            this.BeginInvoke(new MethodInvoker(this.PerformLayout));
        }

        private void InitializeComponent()
        {
            this.mappingTableLayoutPanel = new TableLayoutPanel();
            this._mappingSetTreeUC = new MappingSetTreeUC(this, new MappingService(new MappingRepository()));
            this.mappingTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();

            this.mappingTableLayoutPanel.ColumnCount = 1;
            this.mappingTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.mappingTableLayoutPanel.RowCount = 2;
            this.mappingTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            this.mappingTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 65F));
            this.mappingTableLayoutPanel.Controls.Add(this._mappingSetTreeUC, 0, 0);
            this.mappingTableLayoutPanel.Dock = DockStyle.Fill;
            this.mappingTableLayoutPanel.Name = "mappingTableLayoutPanel";

            this._mappingSetTreeUC.Dock = DockStyle.Fill;
            this._mappingSetTreeUC.Name = "mappingSetTreeUC";

            this.Controls.Add(this.mappingTableLayoutPanel);
            this.Name = "MappingSetUC";
            this.Size = new Size(1013, 660);
            this.mappingTableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

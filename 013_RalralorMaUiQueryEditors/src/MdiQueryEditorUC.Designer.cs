namespace Ralralor.Ma.Ui.QueryEditors
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// The MDI query editor uc.
    /// </summary>
    partial class MdiQueryEditorUC
    {
        #region Private fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Represents the mainPanel.
        /// </summary>
        private Panel mainPanel;

        /// <summary>
        /// Represents the mainToolStrip.
        /// </summary>
        protected ToolStrip mainToolStrip;

        /// <summary>
        /// Represents the relationToolStrip.
        /// </summary>
        protected ToolStrip relationToolStrip;

        /// <summary>
        /// Represents the relationToolTip.
        /// </summary>
        private ToolTip relationToolTip;

        /// <summary>
        /// Represents the tableStrip.
        /// </summary>
        protected ToolStrip tableStrip;

        /// <summary>
        /// Represents the timer1.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Represents the toolStripContainer1.
        /// </summary>
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        #endregion

        #region Protected fields

        /// <summary>
        /// Represents the addConstraintsToolstripItem.
        /// </summary>
        protected ToolStripButton addConstraintsToolstripItem;

        /// <summary>
        /// Represents the addTables.
        /// </summary>
        protected ToolStripButton addTables;

        /// <summary>
        /// Represents the columnTableToolStripButton.
        /// </summary>
        protected ToolStripButton columnTableToolStripButton;

        /// <summary>
        /// Represents the crossJoinToolStripButton.
        /// </summary>
        protected ToolStripButton crossJoinToolStripButton;

        /// <summary>
        /// Represents the innerJoinToolStripButton.
        /// </summary>
        protected ToolStripButton innerJoinToolStripButton;

        /// <summary>
        /// Represents the RefreshStripButton.
        /// </summary>
        protected ToolStripButton RefreshStripButton;

        /// <summary>
        /// Represents the tsbtnPreviewQuery.
        /// </summary>
        protected ToolStripButton tsbtnPreviewQuery;

        /// <summary>
        /// Represents the toolStripComboBox1.
        /// </summary>
        protected ToolStripComboBox toolStripComboBox1;

        /// <summary>
        /// Represents the unionToolStripButton.
        /// </summary>
        protected ToolStripButton unionToolStripButton;

        /// <summary>
        /// Represents the UnmergeMergedColumnsToolstripButton.
        /// </summary>
        protected ToolStripButton UnmergeMergedColumnsToolstripButton;
        #endregion

        #region Methods

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// </summary>
        /// <remarks>Do not change the method contents</remarks>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdiQueryEditorUC));
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.addTables = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPreviewQuery = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.addConstraintsToolstripItem = new System.Windows.Forms.ToolStripButton();
            this.UnmergeMergedColumnsToolstripButton = new System.Windows.Forms.ToolStripButton();
            this.RefreshStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.relationToolStrip = new System.Windows.Forms.ToolStrip();
            this.innerJoinToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.unionToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.columnTableToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.crossJoinToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tableStrip = new System.Windows.Forms.ToolStrip();
            this.relationToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.mainToolStrip.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.relationToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTables,
            this.tsbtnPreviewQuery,
            this.toolStripComboBox1,
            this.addConstraintsToolstripItem,
            this.UnmergeMergedColumnsToolstripButton,
            this.RefreshStripButton});
            this.mainToolStrip.Location = new System.Drawing.Point(3, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(685, 25);
            this.mainToolStrip.TabIndex = 1;
            this.mainToolStrip.Text = "toolStrip1";
            // 
            // addTables
            // 
            this.addTables.Image = ((System.Drawing.Image)(resources.GetObject("addTables.Image")));
            this.addTables.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addTables.Name = "addTables";
            this.addTables.Size = new System.Drawing.Size(86, 22);
            this.addTables.Text = global::Ralralor.Ma.Ui.QueryEditors.Properties.Resources.LabelAddTable;
            this.addTables.Click += new System.EventHandler(this.AddTablesClick);
            // 
            // tsbtnPreviewQuery
            // 
            this.tsbtnPreviewQuery.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPreviewQuery.Image")));
            this.tsbtnPreviewQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPreviewQuery.Name = "tsbtnPreviewQuery";
            this.tsbtnPreviewQuery.Size = new System.Drawing.Size(103, 22);
            this.tsbtnPreviewQuery.Text = global::Ralralor.Ma.Ui.QueryEditors.Properties.Resources.LabelPreviewQuery;
            this.tsbtnPreviewQuery.Click += new System.EventHandler(this.TsbtnPreviewQueryClick);
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Items.AddRange(new object[] {
            "100%",
            "80%",
            "60%",
            "40%",
            "30%"});
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(121, 25);
            this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.ToolStripComboBox1SelectedIndexChanged);
            // 
            // addConstraintsToolstripItem
            // 
            this.addConstraintsToolstripItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addConstraintsToolstripItem.Image = ((System.Drawing.Image)(resources.GetObject("addConstraintsToolstripItem.Image")));
            this.addConstraintsToolstripItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addConstraintsToolstripItem.Name = "addConstraintsToolstripItem";
            this.addConstraintsToolstripItem.Size = new System.Drawing.Size(126, 22);
            this.addConstraintsToolstripItem.Text = "Add/View Constraints";
            this.addConstraintsToolstripItem.Click += new System.EventHandler(this.AddConstraintsToolstripItemClick);
            // 
            // UnmergeMergedColumnsToolstripButton
            // 
            this.UnmergeMergedColumnsToolstripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.UnmergeMergedColumnsToolstripButton.Enabled = false;
            this.UnmergeMergedColumnsToolstripButton.Image = ((System.Drawing.Image)(resources.GetObject("UnmergeMergedColumnsToolstripButton.Image")));
            this.UnmergeMergedColumnsToolstripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UnmergeMergedColumnsToolstripButton.Name = "UnmergeMergedColumnsToolstripButton";
            this.UnmergeMergedColumnsToolstripButton.Size = new System.Drawing.Size(155, 22);
            this.UnmergeMergedColumnsToolstripButton.Text = "Unmerge Merged Columns";
            this.UnmergeMergedColumnsToolstripButton.Click += new System.EventHandler(this.UnmergeMergedColumnsToolstripButtonClick);
            // 
            // RefreshStripButton
            // 
            this.RefreshStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.RefreshStripButton.Image = ((System.Drawing.Image)(resources.GetObject("RefreshStripButton.Image")));
            this.RefreshStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RefreshStripButton.Name = "RefreshStripButton";
            this.RefreshStripButton.Size = new System.Drawing.Size(80, 22);
            this.RefreshStripButton.Text = "Update in DB";
            this.RefreshStripButton.Click += new System.EventHandler(this.RefreshStripButtonClick);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.mainPanel);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(808, 440);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(808, 515);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mainToolStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.relationToolStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tableStrip);
            // 
            // mainPanel
            // 
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(808, 440);
            this.mainPanel.TabIndex = 0;
            // 
            // relationToolStrip
            // 
            this.relationToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.relationToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.innerJoinToolStripButton,
            this.unionToolStripButton,
            this.columnTableToolStripButton,
            this.crossJoinToolStripButton});
            this.relationToolStrip.Location = new System.Drawing.Point(15, 25);
            this.relationToolStrip.Name = "relationToolStrip";
            this.relationToolStrip.Size = new System.Drawing.Size(298, 25);
            this.relationToolStrip.TabIndex = 0;
            // 
            // innerJoinToolStripButton
            // 
            this.innerJoinToolStripButton.Checked = true;
            this.innerJoinToolStripButton.CheckOnClick = true;
            this.innerJoinToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.innerJoinToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.innerJoinToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("innerJoinToolStripButton.Image")));
            this.innerJoinToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.innerJoinToolStripButton.Name = "innerJoinToolStripButton";
            this.innerJoinToolStripButton.Size = new System.Drawing.Size(62, 22);
            this.innerJoinToolStripButton.Text = "Inner Join";
            this.innerJoinToolStripButton.Click += new System.EventHandler(this.RelationButtonPressed);
            // 
            // unionToolStripButton
            // 
            this.unionToolStripButton.CheckOnClick = true;
            this.unionToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.unionToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("unionToolStripButton.Image")));
            this.unionToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.unionToolStripButton.Name = "unionToolStripButton";
            this.unionToolStripButton.Size = new System.Drawing.Size(43, 22);
            this.unionToolStripButton.Text = "Union";
            this.unionToolStripButton.Click += new System.EventHandler(this.RelationButtonPressed);
            // 
            // columnTableToolStripButton
            // 
            this.columnTableToolStripButton.CheckOnClick = true;
            this.columnTableToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.columnTableToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("columnTableToolStripButton.Image")));
            this.columnTableToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.columnTableToolStripButton.Name = "columnTableToolStripButton";
            this.columnTableToolStripButton.Size = new System.Drawing.Size(86, 22);
            this.columnTableToolStripButton.Text = "Column Table";
            this.columnTableToolStripButton.Click += new System.EventHandler(this.RelationButtonPressed);
            // 
            // crossJoinToolStripButton
            // 
            this.crossJoinToolStripButton.CheckOnClick = true;
            this.crossJoinToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.crossJoinToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("crossJoinToolStripButton.Image")));
            this.crossJoinToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.crossJoinToolStripButton.Name = "crossJoinToolStripButton";
            this.crossJoinToolStripButton.Size = new System.Drawing.Size(64, 22);
            this.crossJoinToolStripButton.Text = "Cross Join";
            this.crossJoinToolStripButton.Click += new System.EventHandler(this.RelationButtonPressed);
            // 
            // tableStrip
            // 
            this.tableStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.tableStrip.Location = new System.Drawing.Point(39, 50);
            this.tableStrip.Name = "tableStrip";
            this.tableStrip.Size = new System.Drawing.Size(111, 25);
            this.tableStrip.TabIndex = 2;
            // 
            // relationToolTip
            // 
            this.relationToolTip.AutoPopDelay = 3000;
            this.relationToolTip.InitialDelay = 100;
            this.relationToolTip.ReshowDelay = 100;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
            // 
            // MdiQueryEditorUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "MdiQueryEditorUC";
            this.Size = new System.Drawing.Size(808, 515);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.relationToolStrip.ResumeLayout(false);
            this.relationToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

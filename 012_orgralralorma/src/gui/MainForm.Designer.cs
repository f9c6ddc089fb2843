namespace org.ralralor.ma.gui
{
    public partial class MainForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel statusBarText;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton closeToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem datasetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usersToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem connectionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mappingSetsToolStripMenuItem;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStripMenuItem mappingStoreConnectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Timer progressBarTimer;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.ToolStripMenuItem structureToolStripMenuItem;
        private org.ralralor.ma.gui.userControls.LanguageSelector languageSelector1;
        private System.Windows.Forms.ToolStripMenuItem sDMXArtefactsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem categorySchemesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem codelistsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conceptSchemesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataflowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dSDsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hierarchicalCodelistsToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker checkDatabaseConnectionWrk;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.structureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sDMXArtefactsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.categorySchemesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.codelistsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conceptSchemesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataflowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dSDsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hierarchicalCodelistsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.datasetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mappingSetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mappingStoreConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.statusBarText = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.closeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.progressBarTimer = new System.Windows.Forms.Timer(this.components);
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.checkDatabaseConnectionWrk = new System.ComponentModel.BackgroundWorker();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuStrip.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.usersToolStripMenuItem1,
                this.structureToolStripMenuItem,
                this.sDMXArtefactsToolStripMenuItem,
                this.connectionsToolStripMenuItem,
                this.datasetToolStripMenuItem,
                this.mappingSetsToolStripMenuItem,
                this.settingsToolStripMenuItem,
                this.toolStripSeparator2,
                this.mappingStoreConnectionToolStripMenuItem,
                this.toolStripSeparator1,
                this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // usersToolStripMenuItem1
            this.usersToolStripMenuItem1.Name = "usersToolStripMenuItem1";
            this.usersToolStripMenuItem1.Size = new System.Drawing.Size(255, 22);
            this.usersToolStripMenuItem1.Text = "Users";
            this.usersToolStripMenuItem1.ToolTipText = "Manage users";
            this.usersToolStripMenuItem1.Click += new System.EventHandler(this.SelectCentralPanel);
            // structureToolStripMenuItem
            this.structureToolStripMenuItem.Name = "structureToolStripMenuItem";
            this.structureToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.structureToolStripMenuItem.Text = "Manage Categories and Structures";
            this.structureToolStripMenuItem.Click += new System.EventHandler(this.SelectCentralPanel);
            // sDMXArtefactsToolStripMenuItem
            this.sDMXArtefactsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.categorySchemesToolStripMenuItem,
                this.codelistsToolStripMenuItem,
                this.conceptSchemesToolStripMenuItem,
                this.dataflowsToolStripMenuItem,
                this.dSDsToolStripMenuItem,
                this.hierarchicalCodelistsToolStripMenuItem});
            this.sDMXArtefactsToolStripMenuItem.Name = "sDMXArtefactsToolStripMenuItem";
            this.sDMXArtefactsToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.sDMXArtefactsToolStripMenuItem.Text = "SDMX Artefacts";
            // categorySchemesToolStripMenuItem
            this.categorySchemesToolStripMenuItem.Name = "categorySchemesToolStripMenuItem";
            this.categorySchemesToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.categorySchemesToolStripMenuItem.Text = "Category Schemes";
            this.categorySchemesToolStripMenuItem.Click += new System.EventHandler(this.SelectCentralPanel);
            // codelistsToolStripMenuItem
            this.codelistsToolStripMenuItem.Name = "codelistsToolStripMenuItem";
            this.codelistsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.codelistsToolStripMenuItem.Text = "Codelists";
            this.codelistsToolStripMenuItem.Click += new System.EventHandler(this.SelectCentralPanel);
            // conceptSchemesToolStripMenuItem
            this.conceptSchemesToolStripMenuItem.Name = "conceptSchemesToolStripMenuItem";
            this.conceptSchemesToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.conceptSchemesToolStripMenuItem.Text = "Concept Schemes";
            this.conceptSchemesToolStripMenuItem.Click += new System.EventHandler(this.SelectCentralPanel);
            // dataflowsToolStripMenuItem
            this.dataflowsToolStripMenuItem.Name = "dataflowsToolStripMenuItem";
            this.dataflowsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.dataflowsToolStripMenuItem.Text = "Dataflows";
            this.dataflowsToolStripMenuItem.Click += new System.EventHandler(this.SelectCentralPanel);
            // dSDsToolStripMenuItem
            this.dSDsToolStripMenuItem.Name = "dSDsToolStripMenuItem";
            this.dSDsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.dSDsToolStripMenuItem.Text = "DSDs";
            this.dSDsToolStripMenuItem.Click += new System.EventHandler(this.SelectCentralPanel);
            // hierarchicalCodelistsToolStripMenuItem
            this.hierarchicalCodelistsToolStripMenuItem.Name = "hierarchicalCodelistsToolStripMenuItem";
            this.hierarchicalCodelistsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.hierarchicalCodelistsToolStripMenuItem.Text = "Hierarchical Codelists";
            this.hierarchicalCodelistsToolStripMenuItem.Click += new System.EventHandler(this.SelectCentralPanel);
            // connectionsToolStripMenuItem
            this.connectionsToolStripMenuItem.Name = "connectionsToolStripMenuItem";
            this.connectionsToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.connectionsToolStripMenuItem.Text = "DDB Connections";
            this.connectionsToolStripMenuItem.ToolTipText = "Manage connections to dissemination databases";
            this.connectionsToolStripMenuItem.Click += new System.EventHandler(this.SelectCentralPanel);
            // datasetToolStripMenuItem
            this.datasetToolStripMenuItem.Name = "datasetToolStripMenuItem";
            this.datasetToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.datasetToolStripMenuItem.Text = "Datasets";
            this.datasetToolStripMenuItem.ToolTipText = "Manage Datasets. Requires at least one connection";
            this.datasetToolStripMenuItem.Click += new System.EventHandler(this.SelectCentralPanel);
            // mappingSetsToolStripMenuItem
            this.mappingSetsToolStripMenuItem.Name = "mappingSetsToolStripMenuItem";
            this.mappingSetsToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.mappingSetsToolStripMenuItem.Text = "Mapping Sets";
            this.mappingSetsToolStripMenuItem.ToolTipText = "Manage mapping sets. Requires datasets, dataflows and DSD";
            this.mappingSetsToolStripMenuItem.Click += new System.EventHandler(this.SelectCentralPanel);
            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(252, 6);
            // mappingStoreConnectionToolStripMenuItem
            this.mappingStoreConnectionToolStripMenuItem.Name = "mappingStoreConnectionToolStripMenuItem";
            this.mappingStoreConnectionToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.mappingStoreConnectionToolStripMenuItem.Text = "Mapping Store Connection";
            this.mappingStoreConnectionToolStripMenuItem.Click += new System.EventHandler(this.MappingStoreConnectionToolStripMenuItemClick);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(252, 6);
            // exitToolStripMenuItem
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItemClick);
            // helpToolStripMenuItem
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // aboutToolStripMenuItem
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItemClick);
            // mainMenuStrip
            this.mainMenuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(1016, 24);
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.Text = "menuStrip1";
            // statusBar
            this.statusBar.Dock = System.Windows.Forms.DockStyle.None;
            this.statusBar.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.statusBarText,
                this.toolStripProgressBar1});
            this.statusBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusBar.Location = new System.Drawing.Point(0, 0);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(1016, 22);
            this.statusBar.TabIndex = 0;
            this.statusBar.Text = "statusStrip1";
            // statusBarText
            this.statusBarText.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusBarText.Name = "statusBarText";
            this.statusBarText.Size = new System.Drawing.Size(42, 17);
            this.statusBarText.Text = "Ready";
            // toolStripProgressBar1
            this.toolStripProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Visible = false;
            // panel1
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1016, 663);
            this.panel1.TabIndex = 1;
            // toolStrip1
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1016, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // closeToolStripButton
            this.closeToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.closeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.closeToolStripButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.closeToolStripButton.Name = "closeToolStripButton";
            this.closeToolStripButton.Size = new System.Drawing.Size(23, 27);
            this.closeToolStripButton.Text = "x";
            this.closeToolStripButton.ToolTipText = "Close current panel";
            this.closeToolStripButton.Visible = false;
            this.closeToolStripButton.Click += new System.EventHandler(this.CloseToolStripButtonClick);
            // toolStripContainer1
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusBar);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1016, 663);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1016, 734);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mainMenuStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // progressBarTimer
            this.progressBarTimer.Interval = 1000;
            this.progressBarTimer.Tick += new System.EventHandler(this.ProgressBarTimerTick);
            // refreshTimer
            this.refreshTimer.Tick += new System.EventHandler(this.RefreshTimerTick);
            // checkDatabaseConnectionWrk
            this.checkDatabaseConnectionWrk.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CheckDatabaseConnectionWrkDoWork);
            this.checkDatabaseConnectionWrk.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.CheckDatabaseConnectionWrkRunWorkerCompleted);
            // settingsToolStripMenuItem
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.SelectCentralPanel);
            // MainForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this.toolStripContainer1);
            this.MainMenuStrip = this.mainMenuStrip;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainForm";
            this.Text = "Mapping Assistant";
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.Resize += new System.EventHandler(this.MainFormResize);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

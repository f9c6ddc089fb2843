namespace org.ralralor.ma.gui.Dialogs
{
    using System.Windows.Forms;

    partial class TranscodingDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ToolStripLabel toolStripLabel1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranscodingDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.firstLabel = new System.Windows.Forms.Label();
            this.localColumnsGroupBox = new System.Windows.Forms.GroupBox();
            this.localCodesListBox = new System.Windows.Forms.ListBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.sdmxCodesListBox = new System.Windows.Forms.ListBox();
            this.transcodingPanel = new System.Windows.Forms.Panel();
            this.panelScripting = new System.Windows.Forms.Panel();
            this.exportGridView = new System.Windows.Forms.Button();
            this.scriptEvaluator = new org.ralralor.ma.gui.userControls.mappingSet.transcoding.TranscodingScriptEvaluator();
            this.toolStripScripting = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonApply = new System.Windows.Forms.ToolStripDropDownButton();
            this.toSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toUnassignedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonScriptDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonScriptSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBoxScripts = new System.Windows.Forms.ToolStripComboBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.transcodingStatusBar = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.transcodingProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.enableToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.actionToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.importToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.exportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.expressionLabel = new System.Windows.Forms.ToolStripLabel();
            this.expressiontoolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.expressionExecuteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.autoMatchButton = new System.Windows.Forms.ToolStripButton();
            this.autoMatchDescription = new System.Windows.Forms.ToolStripButton();
            this.languageSelector1 = new org.ralralor.ma.gui.userControls.LanguageSelector();
            this.syncButton = new System.Windows.Forms.ToolStripButton();
            this.saveBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.fillBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.importRulesBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.newBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.importCodesBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.localColumnsGroupBox.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panelScripting.SuspendLayout();
            this.toolStripScripting.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.transcodingStatusBar.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new System.Drawing.Size(73, 35);
            toolStripLabel1.Text = "Script name:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 5, 3);
            this.tableLayoutPanel1.Controls.Add(this.firstLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.localColumnsGroupBox, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox4, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.transcodingPanel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelScripting, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.saveButton, 4, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.22836F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.8485F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31.92315F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(872, 474);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(785, 447);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(61, 22);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // firstLabel
            // 
            this.firstLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.firstLabel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.firstLabel, 2);
            this.firstLabel.Location = new System.Drawing.Point(189, 0);
            this.firstLabel.Name = "firstLabel";
            this.firstLabel.Size = new System.Drawing.Size(95, 13);
            this.firstLabel.TabIndex = 7;
            this.firstLabel.Text = "Mapping between:";
            // 
            // localColumnsGroupBox
            // 
            this.localColumnsGroupBox.Controls.Add(this.localCodesListBox);
            this.localColumnsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localColumnsGroupBox.Location = new System.Drawing.Point(290, 3);
            this.localColumnsGroupBox.Name = "localColumnsGroupBox";
            this.localColumnsGroupBox.Size = new System.Drawing.Size(316, 70);
            this.localColumnsGroupBox.TabIndex = 8;
            this.localColumnsGroupBox.TabStop = false;
            this.localColumnsGroupBox.Text = "Local database columns";
            // 
            // localCodesListBox
            // 
            this.localCodesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localCodesListBox.FormattingEnabled = true;
            this.localCodesListBox.Location = new System.Drawing.Point(3, 16);
            this.localCodesListBox.Name = "localCodesListBox";
            this.localCodesListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.localCodesListBox.Size = new System.Drawing.Size(310, 51);
            this.localCodesListBox.TabIndex = 0;
            this.localCodesListBox.TabStop = false;
            // 
            // groupBox4
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox4, 3);
            this.groupBox4.Controls.Add(this.sdmxCodesListBox);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(612, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(257, 70);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "SDMX DSD Components";
            // 
            // sdmxCodesListBox
            // 
            this.sdmxCodesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sdmxCodesListBox.FormattingEnabled = true;
            this.sdmxCodesListBox.Location = new System.Drawing.Point(3, 16);
            this.sdmxCodesListBox.Name = "sdmxCodesListBox";
            this.sdmxCodesListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.sdmxCodesListBox.Size = new System.Drawing.Size(251, 51);
            this.sdmxCodesListBox.TabIndex = 0;
            this.sdmxCodesListBox.TabStop = false;
            // 
            // transcodingPanel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.transcodingPanel, 6);
            this.transcodingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.transcodingPanel.Location = new System.Drawing.Point(3, 79);
            this.transcodingPanel.Name = "transcodingPanel";
            this.transcodingPanel.Size = new System.Drawing.Size(866, 220);
            this.transcodingPanel.TabIndex = 10;
            // 
            // panelScripting
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panelScripting, 6);
            this.panelScripting.Controls.Add(this.exportGridView);
            this.panelScripting.Controls.Add(this.scriptEvaluator);
            this.panelScripting.Controls.Add(this.toolStripScripting);
            this.panelScripting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelScripting.Location = new System.Drawing.Point(3, 305);
            this.panelScripting.Name = "panelScripting";
            this.panelScripting.Size = new System.Drawing.Size(866, 136);
            this.panelScripting.TabIndex = 11;
            // 
            // exportGridView
            // 
            this.exportGridView.Location = new System.Drawing.Point(83, 3);
            this.exportGridView.Name = "exportGridView";
            this.exportGridView.Size = new System.Drawing.Size(107, 29);
            this.exportGridView.TabIndex = 2;
            this.exportGridView.Text = "Export Preview";
            this.exportGridView.UseVisualStyleBackColor = true;
            this.exportGridView.Click += new System.EventHandler(this.exportGridView_Click);
            // 
            // scriptEvaluator
            // 
            this.scriptEvaluator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scriptEvaluator.Location = new System.Drawing.Point(0, 38);
            this.scriptEvaluator.Name = "scriptEvaluator";
            this.scriptEvaluator.Script = "";
            this.scriptEvaluator.Size = new System.Drawing.Size(866, 98);
            this.scriptEvaluator.TabIndex = 0;
            // 
            // toolStripScripting
            // 
            this.toolStripScripting.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripScripting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonApply,
            this.toolStripButtonScriptDelete,
            this.toolStripButtonScriptSave,
            this.toolStripComboBoxScripts,
            toolStripLabel1});
            this.toolStripScripting.Location = new System.Drawing.Point(0, 0);
            this.toolStripScripting.Name = "toolStripScripting";
            this.toolStripScripting.Size = new System.Drawing.Size(866, 38);
            this.toolStripScripting.TabIndex = 1;
            this.toolStripScripting.Text = "toolStrip2";
            // 
            // toolStripDropDownButtonApply
            // 
            this.toolStripDropDownButtonApply.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toSelectionToolStripMenuItem,
            this.toFilterToolStripMenuItem,
            this.toUnassignedToolStripMenuItem,
            this.toAllToolStripMenuItem});
            this.toolStripDropDownButtonApply.Image = global::org.ralralor.ma.Properties.Resources.link;
            this.toolStripDropDownButtonApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonApply.Name = "toolStripDropDownButtonApply";
            this.toolStripDropDownButtonApply.Size = new System.Drawing.Size(60, 35);
            this.toolStripDropDownButtonApply.Text = "Apply...";
            this.toolStripDropDownButtonApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toSelectionToolStripMenuItem
            // 
            this.toSelectionToolStripMenuItem.Name = "toSelectionToolStripMenuItem";
            this.toSelectionToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.toSelectionToolStripMenuItem.Text = "to Selection";
            this.toSelectionToolStripMenuItem.Click += new System.EventHandler(this.OnToSelectionToolStripMenuItemClick);
            // 
            // toFilterToolStripMenuItem
            // 
            this.toFilterToolStripMenuItem.Name = "toFilterToolStripMenuItem";
            this.toFilterToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.toFilterToolStripMenuItem.Text = "to Filter";
            this.toFilterToolStripMenuItem.Click += new System.EventHandler(this.OnToFilterToolStripMenuItemClick);
            // 
            // toUnassignedToolStripMenuItem
            // 
            this.toUnassignedToolStripMenuItem.Name = "toUnassignedToolStripMenuItem";
            this.toUnassignedToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.toUnassignedToolStripMenuItem.Text = "to Unassigned";
            this.toUnassignedToolStripMenuItem.Click += new System.EventHandler(this.OnToUnassignedToolStripMenuItemClick);
            // 
            // toAllToolStripMenuItem
            // 
            this.toAllToolStripMenuItem.Name = "toAllToolStripMenuItem";
            this.toAllToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.toAllToolStripMenuItem.Text = "to All";
            this.toAllToolStripMenuItem.Click += new System.EventHandler(this.OnToAllToolStripMenuItemClick);
            // 
            // toolStripButtonScriptDelete
            // 
            this.toolStripButtonScriptDelete.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonScriptDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonScriptDelete.Image")));
            this.toolStripButtonScriptDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonScriptDelete.Name = "toolStripButtonScriptDelete";
            this.toolStripButtonScriptDelete.Size = new System.Drawing.Size(60, 35);
            this.toolStripButtonScriptDelete.Text = "Delete";
            this.toolStripButtonScriptDelete.Visible = false;
            this.toolStripButtonScriptDelete.Click += new System.EventHandler(this.OnToolStripButtonScriptDeleteClick);
            // 
            // toolStripButtonScriptSave
            // 
            this.toolStripButtonScriptSave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonScriptSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonScriptSave.Image")));
            this.toolStripButtonScriptSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonScriptSave.Name = "toolStripButtonScriptSave";
            this.toolStripButtonScriptSave.Size = new System.Drawing.Size(51, 35);
            this.toolStripButtonScriptSave.Text = "Save";
            this.toolStripButtonScriptSave.Click += new System.EventHandler(this.OnToolStripButtonScriptSaveClick);
            // 
            // toolStripComboBoxScripts
            // 
            this.toolStripComboBoxScripts.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripComboBoxScripts.Name = "toolStripComboBoxScripts";
            this.toolStripComboBoxScripts.Size = new System.Drawing.Size(121, 38);
            this.toolStripComboBoxScripts.SelectedIndexChanged += new System.EventHandler(this.OnToolStripComboBoxScriptsSelectedIndexChanged);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(690, 447);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(70, 22);
            this.saveButton.TabIndex = 5;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.SaveButtonClick);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.transcodingStatusBar);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tableLayoutPanel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(872, 474);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(872, 534);
            this.toolStripContainer1.TabIndex = 11;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // transcodingStatusBar
            // 
            this.transcodingStatusBar.Dock = System.Windows.Forms.DockStyle.None;
            this.transcodingStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.transcodingProgressBar});
            this.transcodingStatusBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.transcodingStatusBar.Location = new System.Drawing.Point(0, 0);
            this.transcodingStatusBar.Name = "transcodingStatusBar";
            this.transcodingStatusBar.Size = new System.Drawing.Size(872, 22);
            this.transcodingStatusBar.TabIndex = 12;
            this.transcodingStatusBar.Text = "Transcoding";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(72, 17);
            this.statusLabel.Text = "Transcoding";
            // 
            // transcodingProgressBar
            // 
            this.transcodingProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.transcodingProgressBar.Name = "transcodingProgressBar";
            this.transcodingProgressBar.Size = new System.Drawing.Size(100, 16);
            this.transcodingProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.transcodingProgressBar.ToolTipText = "Please wait";
            this.transcodingProgressBar.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableToolStripButton,
            this.toolStripSeparator1,
            this.actionToolStripComboBox,
            this.importToolStripButton,
            this.exportToolStripButton,
            this.toolStripSeparator2,
            this.expressionLabel,
            this.expressiontoolStripTextBox,
            this.expressionExecuteToolStripButton,
            this.autoMatchButton,
            this.autoMatchDescription,
            this.languageSelector1,
            this.syncButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(872, 38);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            // 
            // enableToolStripButton
            // 
            this.enableToolStripButton.CheckOnClick = true;
            this.enableToolStripButton.Image = global::org.ralralor.ma.Properties.Resources.add;
            this.enableToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.enableToolStripButton.Name = "enableToolStripButton";
            this.enableToolStripButton.Size = new System.Drawing.Size(101, 35);
            this.enableToolStripButton.Text = global::org.ralralor.ma.Properties.Resources.TextAddTranscoding;
            this.enableToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.enableToolStripButton.CheckedChanged += new System.EventHandler(this.EnableTranscodingCheckedChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator1.Visible = false;
            // 
            // actionToolStripComboBox
            // 
            this.actionToolStripComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.actionToolStripComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.actionToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.actionToolStripComboBox.DropDownWidth = 300;
            this.actionToolStripComboBox.Items.AddRange(new object[] {
            "(Select action)",
            "Import transcoding rules from CSV file",
            "Import local codes from CSV file",
            "Load codes from mapping store or dissemination database"});
            this.actionToolStripComboBox.Name = "actionToolStripComboBox";
            this.actionToolStripComboBox.Size = new System.Drawing.Size(200, 38);
            this.actionToolStripComboBox.ToolTipText = "Select the source of the transcoding rules and/or local codes";
            this.actionToolStripComboBox.Visible = false;
            this.actionToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.ActionSelectedIndexChanged);
            // 
            // importToolStripButton
            // 
            this.importToolStripButton.Image = global::org.ralralor.ma.Properties.Resources.hide;
            this.importToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importToolStripButton.Name = "importToolStripButton";
            this.importToolStripButton.Size = new System.Drawing.Size(47, 35);
            this.importToolStripButton.Text = "Import";
            this.importToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.importToolStripButton.Visible = false;
            // 
            // exportToolStripButton
            // 
            this.exportToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.exportToolStripButton.Image = global::org.ralralor.ma.Properties.Resources.show;
            this.exportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportToolStripButton.Name = "exportToolStripButton";
            this.exportToolStripButton.Size = new System.Drawing.Size(107, 35);
            this.exportToolStripButton.Text = "Export transcodng";
            this.exportToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.exportToolStripButton.Visible = false;
            this.exportToolStripButton.Click += new System.EventHandler(this.ExportToolStripButtonClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator2.Visible = false;
            // 
            // expressionLabel
            // 
            this.expressionLabel.Name = "expressionLabel";
            this.expressionLabel.Size = new System.Drawing.Size(62, 35);
            this.expressionLabel.Text = "Expression";
            this.expressionLabel.ToolTipText = "Expressions are not yet supported";
            this.expressionLabel.Visible = false;
            // 
            // expressiontoolStripTextBox
            // 
            this.expressiontoolStripTextBox.Name = "expressiontoolStripTextBox";
            this.expressiontoolStripTextBox.Size = new System.Drawing.Size(100, 38);
            this.expressiontoolStripTextBox.ToolTipText = "Expressions are not supported yet";
            this.expressiontoolStripTextBox.Visible = false;
            // 
            // expressionExecuteToolStripButton
            // 
            this.expressionExecuteToolStripButton.AutoToolTip = false;
            this.expressionExecuteToolStripButton.Image = global::org.ralralor.ma.Properties.Resources.link;
            this.expressionExecuteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.expressionExecuteToolStripButton.Name = "expressionExecuteToolStripButton";
            this.expressionExecuteToolStripButton.Size = new System.Drawing.Size(51, 35);
            this.expressionExecuteToolStripButton.Text = "Execute";
            this.expressionExecuteToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.expressionExecuteToolStripButton.ToolTipText = "Exepressions are not yet supported";
            this.expressionExecuteToolStripButton.Visible = false;
            // 
            // autoMatchButton
            // 
            this.autoMatchButton.AutoToolTip = false;
            this.autoMatchButton.Image = global::org.ralralor.ma.Properties.Resources.merged;
            this.autoMatchButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.autoMatchButton.Name = "autoMatchButton";
            this.autoMatchButton.Size = new System.Drawing.Size(76, 35);
            this.autoMatchButton.Text = "Code match";
            this.autoMatchButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.autoMatchButton.ToolTipText = "Match local codes to identical DSD codes whenever is possible. It ignores invalid" +
    " characters for SDMX code values from local codes";
            this.autoMatchButton.Visible = false;
            this.autoMatchButton.Click += new System.EventHandler(this.AutoMatchButtonClick);
            // 
            // autoMatchDescription
            // 
            this.autoMatchDescription.AutoToolTip = false;
            this.autoMatchDescription.Image = global::org.ralralor.ma.Properties.Resources.merged;
            this.autoMatchDescription.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.autoMatchDescription.Name = "autoMatchDescription";
            this.autoMatchDescription.Size = new System.Drawing.Size(108, 35);
            this.autoMatchDescription.Text = "Description Match";
            this.autoMatchDescription.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.autoMatchDescription.ToolTipText = "Match the local code  descriptions, if any, against the dsd code descriptions. It" +
    " checks the words of both descriptions. ";
            this.autoMatchDescription.Visible = false;
            this.autoMatchDescription.Click += new System.EventHandler(this.AutoMatchDescriptionClick);
            // 
            // languageSelector1
            // 
            this.languageSelector1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.languageSelector1.BackColor = System.Drawing.Color.Transparent;
            this.languageSelector1.Name = "languageSelector1";
            this.languageSelector1.Size = new System.Drawing.Size(127, 35);
            this.languageSelector1.Text = "languageSelector1";
            // 
            // syncButton
            // 
            this.syncButton.AutoToolTip = false;
            this.syncButton.Image = global::org.ralralor.ma.Properties.Resources.arrow_down;
            this.syncButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.syncButton.Name = "syncButton";
            this.syncButton.Size = new System.Drawing.Size(75, 35);
            this.syncButton.Text = "Synchronize";
            this.syncButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.syncButton.ToolTipText = "Retrieve local codes from Dissemination database.";
            this.syncButton.Visible = false;
            this.syncButton.Click += new System.EventHandler(this.SyncButtonClick);
            // 
            // saveBackgroundWorker
            // 
            this.saveBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SaveBackgroundWorkerDoWork);
            this.saveBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SaveBackgroundWorkerRunWorkerCompleted);
            // 
            // fillBackgroundWorker
            // 
            this.fillBackgroundWorker.WorkerReportsProgress = true;
            this.fillBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.FillBackgroundWorkerDoWork);
            this.fillBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.FillBackgroundWorkerRunWorkerCompleted);
            // 
            // importRulesBackgroundWorker
            // 
            this.importRulesBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ImportRulesBackgroundWorkerDoWork);
            this.importRulesBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ImportRulesBackgroundWorkerRunWorkerCompleted);
            // 
            // newBackgroundWorker
            // 
            this.newBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.NewBackgroundWorkerDoWork);
            this.newBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.NewBackgroundWorkerRunWorkerCompleted);
            // 
            // importCodesBackgroundWorker
            // 
            this.importCodesBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ImportCodesBackgroundWorkerDoWork);
            this.importCodesBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ImportCodesBackgroundWorkerRunWorkerCompleted);
            // 
            // TranscodingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 534);
            this.Controls.Add(this.toolStripContainer1);
            this.MinimizeBox = false;
            this.Name = "TranscodingDialog";
            this.Text = "Transcoding dialog";
            this.Load += new System.EventHandler(this.TranscodingDialogLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.localColumnsGroupBox.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.panelScripting.ResumeLayout(false);
            this.panelScripting.PerformLayout();
            this.toolStripScripting.ResumeLayout(false);
            this.toolStripScripting.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.transcodingStatusBar.ResumeLayout(false);
            this.transcodingStatusBar.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        private void InitializeComponentEx()
        {
            int count = toolStrip1.Items.Count;

            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.separatorShowExpression = new System.Windows.Forms.ToolStripSeparator(),
            this.labelShowExpression = new System.Windows.Forms.ToolStripLabel("Show expression"),
            this.chcbShowExpression = new System.Windows.Forms.ToolStripControlHost(this.cbShowExpression = new System.Windows.Forms.CheckBox()),
            this.separatorHideAssignedCodes = new System.Windows.Forms.ToolStripSeparator(),
            this.labelHideAssignedCodes = new System.Windows.Forms.ToolStripLabel("Hide assigned codes"),
            this.chcbHideAssignedCodes = new System.Windows.Forms.ToolStripControlHost(this.cbHideAssignedCodes = new System.Windows.Forms.CheckBox()),
            this.separatorHideAssignedCodes = new System.Windows.Forms.ToolStripSeparator(),
            this.labelShowNonExistingCodes = new System.Windows.Forms.ToolStripLabel("Show non-existing codes"),
            this.chcbShowNonExistingCodes = new System.Windows.Forms.ToolStripControlHost(this.cbShowNonExistingCodes = new System.Windows.Forms.CheckBox()),
            this.separatorHideAssignedCodes = new System.Windows.Forms.ToolStripSeparator()
            });

            // 
            // CheckBox cbShowExpression
            // 
            this.cbShowExpression.BackColor = System.Drawing.Color.Transparent;
            this.cbShowExpression.CheckedChanged += this.OnShowExpressionCheckedChanged;
            // 
            // CheckBox cbHideAssignedCodes
            // 
            this.cbHideAssignedCodes.BackColor = System.Drawing.Color.Transparent;
            this.cbHideAssignedCodes.CheckedChanged += this.OnHideAssignedCodesCheckedChanged;
            // 
            // CheckBox cbShowNonExistingCodes
            // 
            this.chcbShowNonExistingCodes.BackColor = System.Drawing.Color.Transparent;
            this.cbShowNonExistingCodes.CheckedChanged += this.CbShowNonExistingCodesCheckedChanged;

            for (int i = count; i < toolStrip1.Items.Count; i++)
            {
                toolStrip1.Items[i].Visible = false;
            }
        }

        #region "Transcoding Extension"

        private System.Windows.Forms.ToolStripSeparator separatorShowExpression;
        private System.Windows.Forms.ToolStripLabel labelShowExpression;
        private System.Windows.Forms.ToolStripControlHost chcbShowExpression;
        private System.Windows.Forms.CheckBox cbShowExpression;
        private System.Windows.Forms.ToolStripSeparator separatorHideAssignedCodes;
        private System.Windows.Forms.ToolStripLabel labelHideAssignedCodes;
        private System.Windows.Forms.CheckBox cbHideAssignedCodes;
        private System.Windows.Forms.ToolStripControlHost chcbHideAssignedCodes;
        private System.Windows.Forms.CheckBox cbShowNonExistingCodes;
        private System.Windows.Forms.ToolStripControlHost chcbShowNonExistingCodes;
        private System.Windows.Forms.ToolStripLabel labelShowNonExistingCodes;

        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private Button saveButton;
        private Button cancelButton;
        private Label firstLabel;
        private GroupBox localColumnsGroupBox;
        private GroupBox groupBox4;
        private ListBox localCodesListBox;
        private ListBox sdmxCodesListBox;
        private ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ToolStripButton enableToolStripButton;
        private System.Windows.Forms.ToolStripComboBox actionToolStripComboBox;
        private System.Windows.Forms.ToolStripButton importToolStripButton;
        private System.Windows.Forms.ToolStripButton exportToolStripButton;
        private System.Windows.Forms.ToolStripTextBox expressiontoolStripTextBox;
        private System.Windows.Forms.ToolStripButton expressionExecuteToolStripButton;
        private System.Windows.Forms.ToolStripLabel expressionLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private StatusStrip transcodingStatusBar;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripProgressBar transcodingProgressBar;
        private System.ComponentModel.BackgroundWorker saveBackgroundWorker;
        private Panel transcodingPanel;
        private System.ComponentModel.BackgroundWorker fillBackgroundWorker;
        private System.ComponentModel.BackgroundWorker importRulesBackgroundWorker;
        private System.ComponentModel.BackgroundWorker newBackgroundWorker;
        private System.ComponentModel.BackgroundWorker importCodesBackgroundWorker;
        private System.Windows.Forms.ToolStripButton autoMatchButton;
        private Panel panelScripting;
        private userControls.mappingSet.transcoding.TranscodingScriptEvaluator scriptEvaluator;
        private ToolStrip toolStripScripting;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonApply;
        private System.Windows.Forms.ToolStripMenuItem toSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toUnassignedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxScripts;
        private ToolStripButton toolStripButtonScriptSave;
        private ToolStripButton toolStripButtonScriptDelete;
        private System.Windows.Forms.ToolStripButton autoMatchDescription;
        private userControls.LanguageSelector languageSelector1;
        private ToolStripButton syncButton;
        private System.Windows.Forms.Button exportGridView;
    }
}

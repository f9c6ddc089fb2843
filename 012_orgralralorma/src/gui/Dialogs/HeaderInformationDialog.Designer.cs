namespace org.ralralor.ma.gui.Dialogs
{
    partial class HeaderInformationDialog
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.receiverdataGridView = new System.Windows.Forms.DataGridView();
            this.receiverOrganisationIdComboBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receiverOrgNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receiverContactNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receiverEmailColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receiverDepartmentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receiverRoleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.testCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.transmissionNameTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.senderDataGridView = new System.Windows.Forms.DataGridView();
            this.senderOrganisationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.senderNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.senderContactNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.senderEmailColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.senderDepartmentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.senderRoleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.datasetAgencyIDTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.sourceTextBox = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.selectDataflowComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.copyButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.clearButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.addSenderButton = new System.Windows.Forms.ToolStripButton();
            this.addReceiverButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.removeSenderButton = new System.Windows.Forms.ToolStripButton();
            this.removeReceiverButton = new System.Windows.Forms.ToolStripButton();
            this.retrieveFromMappingStoreBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.saveBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.label7 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.dataflowIdTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.dataflowVersionTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.dataflowAgencyTextBox = new System.Windows.Forms.TextBox();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receiverdataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.senderDataGridView)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tableLayoutPanel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(826, 384);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(826, 442);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusText,
            this.statusProgressBar});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(826, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // statusText
            // 
            this.statusText.Name = "statusText";
            this.statusText.Size = new System.Drawing.Size(38, 17);
            this.statusText.Text = "Ready";
            // 
            // statusProgressBar
            // 
            this.statusProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.statusProgressBar.Name = "statusProgressBar";
            this.statusProgressBar.Size = new System.Drawing.Size(100, 16);
            this.statusProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.statusProgressBar.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Controls.Add(this.receiverdataGridView, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.testCheckBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.transmissionNameTextBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.senderDataGridView, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.datasetAgencyIDTextBox, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.sourceTextBox, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.saveButton, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.closeButton, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(826, 384);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // receiverdataGridView
            // 
            this.receiverdataGridView.AllowUserToAddRows = false;
            this.receiverdataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.receiverdataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.receiverdataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.receiverOrganisationIdComboBoxColumn,
            this.receiverOrgNameColumn,
            this.receiverContactNameColumn,
            this.receiverEmailColumn,
            this.receiverDepartmentColumn,
            this.receiverRoleColumn});
            this.tableLayoutPanel1.SetColumnSpan(this.receiverdataGridView, 2);
            this.receiverdataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.receiverdataGridView.Location = new System.Drawing.Point(119, 170);
            this.receiverdataGridView.Name = "receiverdataGridView";
            this.receiverdataGridView.RowHeadersVisible = false;
            this.receiverdataGridView.Size = new System.Drawing.Size(704, 71);
            this.receiverdataGridView.TabIndex = 14;
            // 
            // receiverOrganisationIdComboBoxColumn
            // 
            this.receiverOrganisationIdComboBoxColumn.DataPropertyName = "ID";
            this.receiverOrganisationIdComboBoxColumn.HeaderText = "Organisation id";
            this.receiverOrganisationIdComboBoxColumn.Name = "receiverOrganisationIdComboBoxColumn";
            this.receiverOrganisationIdComboBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.receiverOrganisationIdComboBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // receiverOrgNameColumn
            // 
            this.receiverOrgNameColumn.DataPropertyName = "PNAME";
            this.receiverOrgNameColumn.HeaderText = "Org. Name";
            this.receiverOrgNameColumn.Name = "receiverOrgNameColumn";
            // 
            // receiverContactNameColumn
            // 
            this.receiverContactNameColumn.DataPropertyName = "CNAME";
            this.receiverContactNameColumn.HeaderText = "Contact Name";
            this.receiverContactNameColumn.Name = "receiverContactNameColumn";
            // 
            // receiverEmailColumn
            // 
            this.receiverEmailColumn.DataPropertyName = "EMAIL";
            this.receiverEmailColumn.HeaderText = "Email";
            this.receiverEmailColumn.Name = "receiverEmailColumn";
            // 
            // receiverDepartmentColumn
            // 
            this.receiverDepartmentColumn.DataPropertyName = "DEPARTMENT";
            this.receiverDepartmentColumn.HeaderText = "Department";
            this.receiverDepartmentColumn.Name = "receiverDepartmentColumn";
            // 
            // receiverRoleColumn
            // 
            this.receiverRoleColumn.DataPropertyName = "ROLE";
            this.receiverRoleColumn.HeaderText = "Role";
            this.receiverRoleColumn.Name = "receiverRoleColumn";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 167);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Receiver";
            // 
            // testCheckBox
            // 
            this.testCheckBox.AutoSize = true;
            this.testCheckBox.Location = new System.Drawing.Point(119, 33);
            this.testCheckBox.Name = "testCheckBox";
            this.testCheckBox.Size = new System.Drawing.Size(15, 14);
            this.testCheckBox.TabIndex = 0;
            this.testCheckBox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Test flag";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Transmission Name";
            // 
            // transmissionNameTextBox
            // 
            this.transmissionNameTextBox.Location = new System.Drawing.Point(119, 63);
            this.transmissionNameTextBox.Name = "transmissionNameTextBox";
            this.transmissionNameTextBox.Size = new System.Drawing.Size(291, 20);
            this.transmissionNameTextBox.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Sender (mandatory)";
            // 
            // senderDataGridView
            // 
            this.senderDataGridView.AllowUserToAddRows = false;
            this.senderDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.senderDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.senderDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.senderOrganisationColumn,
            this.senderNameColumn,
            this.senderContactNameColumn,
            this.senderEmailColumn,
            this.senderDepartmentColumn,
            this.senderRoleColumn});
            this.tableLayoutPanel1.SetColumnSpan(this.senderDataGridView, 2);
            this.senderDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.senderDataGridView.Location = new System.Drawing.Point(119, 93);
            this.senderDataGridView.Name = "senderDataGridView";
            this.senderDataGridView.RowHeadersVisible = false;
            this.senderDataGridView.Size = new System.Drawing.Size(704, 71);
            this.senderDataGridView.TabIndex = 5;
            // 
            // senderOrganisationColumn
            // 
            this.senderOrganisationColumn.DataPropertyName = "ID";
            this.senderOrganisationColumn.HeaderText = "Organisation id";
            this.senderOrganisationColumn.Name = "senderOrganisationColumn";
            this.senderOrganisationColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.senderOrganisationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // senderNameColumn
            // 
            this.senderNameColumn.DataPropertyName = "PNAME";
            this.senderNameColumn.HeaderText = "Org. Name";
            this.senderNameColumn.Name = "senderNameColumn";
            // 
            // senderContactNameColumn
            // 
            this.senderContactNameColumn.DataPropertyName = "CNAME";
            this.senderContactNameColumn.HeaderText = "Contact Name";
            this.senderContactNameColumn.Name = "senderContactNameColumn";
            // 
            // senderEmailColumn
            // 
            this.senderEmailColumn.DataPropertyName = "EMAIL";
            this.senderEmailColumn.HeaderText = "Email";
            this.senderEmailColumn.Name = "senderEmailColumn";
            // 
            // senderDepartmentColumn
            // 
            this.senderDepartmentColumn.DataPropertyName = "DEPARTMENT";
            this.senderDepartmentColumn.HeaderText = "Department";
            this.senderDepartmentColumn.Name = "senderDepartmentColumn";
            // 
            // senderRoleColumn
            // 
            this.senderRoleColumn.DataPropertyName = "ROLE";
            this.senderRoleColumn.HeaderText = "Role";
            this.senderRoleColumn.Name = "senderRoleColumn";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 244);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Dataset Agency ID";
            // 
            // datasetAgencyIDTextBox
            // 
            this.datasetAgencyIDTextBox.Location = new System.Drawing.Point(119, 247);
            this.datasetAgencyIDTextBox.Name = "datasetAgencyIDTextBox";
            this.datasetAgencyIDTextBox.Size = new System.Drawing.Size(43, 20);
            this.datasetAgencyIDTextBox.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 274);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Source";
            // 
            // sourceTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.sourceTextBox, 2);
            this.sourceTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceTextBox.Location = new System.Drawing.Point(119, 277);
            this.sourceTextBox.Multiline = true;
            this.sourceTextBox.Name = "sourceTextBox";
            this.sourceTextBox.Size = new System.Drawing.Size(704, 71);
            this.sourceTextBox.TabIndex = 11;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.Location = new System.Drawing.Point(667, 354);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 22);
            this.saveButton.TabIndex = 12;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(748, 354);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 22);
            this.closeButton.TabIndex = 13;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.selectDataflowComboBox,
            this.copyButton,
            this.toolStripSeparator1,
            this.clearButton,
            this.toolStripSeparator2,
            this.addSenderButton,
            this.addReceiverButton,
            this.toolStripSeparator3,
            this.removeSenderButton,
            this.removeReceiverButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(826, 36);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(103, 33);
            this.toolStripLabel1.Text = "Copy from Dataflow";
            // 
            // selectDataflowComboBox
            // 
            this.selectDataflowComboBox.Name = "selectDataflowComboBox";
            this.selectDataflowComboBox.Size = new System.Drawing.Size(200, 36);
            // 
            // copyButton
            // 
            this.copyButton.Image = global::org.ralralor.ma.Properties.Resources.show;
            this.copyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new System.Drawing.Size(36, 33);
            this.copyButton.Text = "Copy";
            this.copyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.copyButton.Click += new System.EventHandler(this.copyButton_Clicked);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // clearButton
            // 
            this.clearButton.Image = global::org.ralralor.ma.Properties.Resources.remove;
            this.clearButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(36, 33);
            this.clearButton.Text = "Clear";
            this.clearButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 36);
            // 
            // addSenderButton
            // 
            this.addSenderButton.Image = global::org.ralralor.ma.Properties.Resources.add;
            this.addSenderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addSenderButton.Name = "addSenderButton";
            this.addSenderButton.Size = new System.Drawing.Size(67, 33);
            this.addSenderButton.Text = "Add Sender";
            this.addSenderButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.addSenderButton.Click += new System.EventHandler(this.addSenderButton_Click);
            // 
            // addReceiverButton
            // 
            this.addReceiverButton.Image = global::org.ralralor.ma.Properties.Resources.add;
            this.addReceiverButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addReceiverButton.Name = "addReceiverButton";
            this.addReceiverButton.Size = new System.Drawing.Size(75, 33);
            this.addReceiverButton.Text = "Add Receiver";
            this.addReceiverButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.addReceiverButton.Click += new System.EventHandler(this.addReceiverButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 36);
            // 
            // removeSenderButton
            // 
            this.removeSenderButton.Image = global::org.ralralor.ma.Properties.Resources.remove;
            this.removeSenderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeSenderButton.Name = "removeSenderButton";
            this.removeSenderButton.Size = new System.Drawing.Size(87, 33);
            this.removeSenderButton.Text = "Remove Sender";
            this.removeSenderButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.removeSenderButton.Click += new System.EventHandler(this.removeSenderButton_Click);
            // 
            // removeReceiverButton
            // 
            this.removeReceiverButton.Image = global::org.ralralor.ma.Properties.Resources.remove;
            this.removeReceiverButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeReceiverButton.Name = "removeReceiverButton";
            this.removeReceiverButton.Size = new System.Drawing.Size(95, 33);
            this.removeReceiverButton.Text = "Remove Receiver";
            this.removeReceiverButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.removeReceiverButton.Click += new System.EventHandler(this.removeReceiverButton_Click);
            // 
            // retrieveFromMappingStoreBackgroundWorker
            // 
            this.retrieveFromMappingStoreBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.retrieveFromMappingStoreBackgroundWorker_DoWork);
            this.retrieveFromMappingStoreBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.retrieveFromMappingStoreBackgroundWorker_RunWorkerCompleted);
            // 
            // saveBackgroundWorker
            // 
            this.saveBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.saveBackgroundWorker_DoWork);
            this.saveBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.saveBackgroundWorker_RunWorkerCompleted);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Dataflow";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label8);
            this.flowLayoutPanel1.Controls.Add(this.dataflowIdTextBox);
            this.flowLayoutPanel1.Controls.Add(this.label9);
            this.flowLayoutPanel1.Controls.Add(this.dataflowVersionTextBox);
            this.flowLayoutPanel1.Controls.Add(this.label10);
            this.flowLayoutPanel1.Controls.Add(this.dataflowAgencyTextBox);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(119, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(623, 24);
            this.flowLayoutPanel1.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(18, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "ID";
            // 
            // dataflowIdTextBox
            // 
            this.dataflowIdTextBox.Location = new System.Drawing.Point(27, 3);
            this.dataflowIdTextBox.Name = "dataflowIdTextBox";
            this.dataflowIdTextBox.ReadOnly = true;
            this.dataflowIdTextBox.Size = new System.Drawing.Size(181, 20);
            this.dataflowIdTextBox.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(214, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Version";
            // 
            // dataflowVersionTextBox
            // 
            this.dataflowVersionTextBox.Location = new System.Drawing.Point(262, 3);
            this.dataflowVersionTextBox.Name = "dataflowVersionTextBox";
            this.dataflowVersionTextBox.ReadOnly = true;
            this.dataflowVersionTextBox.Size = new System.Drawing.Size(67, 20);
            this.dataflowVersionTextBox.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(335, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(43, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Agency";
            // 
            // dataflowAgencyTextBox
            // 
            this.dataflowAgencyTextBox.Location = new System.Drawing.Point(384, 3);
            this.dataflowAgencyTextBox.Name = "dataflowAgencyTextBox";
            this.dataflowAgencyTextBox.ReadOnly = true;
            this.dataflowAgencyTextBox.Size = new System.Drawing.Size(100, 20);
            this.dataflowAgencyTextBox.TabIndex = 5;
            // 
            // HeaderInformationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 442);
            this.Controls.Add(this.toolStripContainer1);
            this.MinimizeBox = false;
            this.Name = "HeaderInformationDialog";
            this.Text = "Dataflow header settings";
            this.Load += new System.EventHandler(this.HeaderInformationDialog_Load);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receiverdataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.senderDataGridView)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox selectDataflowComboBox;
        private System.Windows.Forms.ToolStripButton copyButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton clearButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox testCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox transmissionNameTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView senderDataGridView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton addSenderButton;
        private System.Windows.Forms.ToolStripButton addReceiverButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton removeSenderButton;
        private System.Windows.Forms.ToolStripButton removeReceiverButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox datasetAgencyIDTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox sourceTextBox;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.DataGridView receiverdataGridView;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusText;
        private System.Windows.Forms.ToolStripProgressBar statusProgressBar;
        private System.ComponentModel.BackgroundWorker retrieveFromMappingStoreBackgroundWorker;
        private System.ComponentModel.BackgroundWorker saveBackgroundWorker;
        private System.Windows.Forms.DataGridViewTextBoxColumn receiverOrganisationIdComboBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn receiverOrgNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn receiverContactNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn receiverEmailColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn receiverDepartmentColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn receiverRoleColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn senderOrganisationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn senderNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn senderContactNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn senderEmailColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn senderDepartmentColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn senderRoleColumn;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox dataflowIdTextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox dataflowVersionTextBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox dataflowAgencyTextBox;
    }
}

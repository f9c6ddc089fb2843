namespace org.ralralor.ma.gui.userControls.mappingSet
{
    partial class MappingSetTreeUC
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappingSetTreeUC));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.categoryTree1 = new org.ralralor.ma.gui.userControls.structure.Tree.MappingSetCategoryTree();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.addToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.removeMSToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.showHeaderInfoButton = new System.Windows.Forms.ToolStripButton();
            this.copyButton = new System.Windows.Forms.ToolStripButton();
            this.btnSetInProduction = new System.Windows.Forms.ToolStripButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dataflowContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newMappingSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.headerInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyFromMappingSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.categorySchemeSource = new System.Windows.Forms.BindingSource(this.components);
            this.maStoreDataSet = new MaStoreDataSet();
            this.categoryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataflowSource = new System.Windows.Forms.BindingSource(this.components);
            this.mappingSetContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeMappingSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mappingSetEdittoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mappingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnSetExternalUsage = new System.Windows.Forms.ToolStripButton();
            this.groupBox1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.dataflowContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.categorySchemeSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maStoreDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataflowSource)).BeginInit();
            this.mappingSetContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mappingBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.toolStripContainer1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(376, 624);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mapping Sets";
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.categoryTree1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(370, 567);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(370, 605);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.TabStop = false;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // categoryTree1
            // 
            this.categoryTree1.CategoryTreeMode = org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeModes.MappingSets;
            this.categoryTree1.DataFlowContextMenuStrip = null;
            this.categoryTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryTree1.Location = new System.Drawing.Point(0, 0);
            this.categoryTree1.MappingSetContextMenuStrip = null;
            this.categoryTree1.Name = "categoryTree1";
            this.categoryTree1.SelectedNode = null;
            this.categoryTree1.Size = new System.Drawing.Size(370, 569);
            this.categoryTree1.TabIndex = 0;
            this.categoryTree1.TreeBackColor = System.Drawing.SystemColors.Window;
            this.categoryTree1.TreeForeColor = System.Drawing.SystemColors.WindowText;
            this.categoryTree1.AfterSelect += new org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeEventHandler(this.categoryTree1_AfterSelect);
            this.categoryTree1.NodeClick += new org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeClickEventHandler(this.categoryTree1_NodeClick);
            this.categoryTree1.BeforeSelect += new org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeCancelEventHandler(this.categoryTree1_BeforeSelect);
            this.categoryTree1.Enter += new System.EventHandler(this.categoryTree1_Enter);
            this.categoryTree1.Leave += new System.EventHandler(this.categoryTree1_Leave);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripButton,
            this.removeMSToolStripButton,
            this.showHeaderInfoButton,
            this.copyButton,
            this.btnSetInProduction,
            this.btnSetExternalUsage});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(370, 38);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            // 
            // addToolStripButton
            // 
            this.addToolStripButton.Enabled = false;
            this.addToolStripButton.Image = global::org.ralralor.ma.Properties.Resources.add;
            this.addToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addToolStripButton.Name = "addToolStripButton";
            this.addToolStripButton.Size = new System.Drawing.Size(103, 35);
            this.addToolStripButton.Text = "Add Mapping Set";
            this.addToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.addToolStripButton.Click += new System.EventHandler(this.newMappingSetToolStripMenuItem_Click);
            this.addToolStripButton.EnabledChanged += new System.EventHandler(this.AddToolStripButtonEnabledChanged);
            // 
            // removeMSToolStripButton
            // 
            this.removeMSToolStripButton.Enabled = false;
            this.removeMSToolStripButton.Image = global::org.ralralor.ma.Properties.Resources.remove;
            this.removeMSToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeMSToolStripButton.Name = "removeMSToolStripButton";
            this.removeMSToolStripButton.Size = new System.Drawing.Size(124, 35);
            this.removeMSToolStripButton.Text = "Remove Mapping Set";
            this.removeMSToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.removeMSToolStripButton.ToolTipText = "Remove Mapping Set";
            this.removeMSToolStripButton.Click += new System.EventHandler(this.removeMappingSetToolStripMenuItem_Click);
            // 
            // showHeaderInfoButton
            // 
            this.showHeaderInfoButton.Enabled = false;
            this.showHeaderInfoButton.Image = global::org.ralralor.ma.Properties.Resources.view;
            this.showHeaderInfoButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showHeaderInfoButton.Name = "showHeaderInfoButton";
            this.showHeaderInfoButton.Size = new System.Drawing.Size(73, 35);
            this.showHeaderInfoButton.Text = "Header Info";
            this.showHeaderInfoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.showHeaderInfoButton.Click += new System.EventHandler(this.showHeaderInfoButton_Click);
            // 
            // copyButton
            // 
            this.copyButton.Enabled = false;
            this.copyButton.Image = global::org.ralralor.ma.Properties.Resources.add;
            this.copyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new System.Drawing.Size(138, 35);
            this.copyButton.Text = "Copy from Mapping Set";
            this.copyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
            // 
            // btnSetInProduction
            // 
            this.btnSetInProduction.Enabled = false;
            this.btnSetInProduction.Image = global::org.ralralor.ma.Properties.Resources.arrow_up;
            this.btnSetInProduction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetInProduction.Name = "btnSetInProduction";
            this.btnSetInProduction.Size = new System.Drawing.Size(113, 35);
            this.btnSetInProduction.Text = "Set into Production";
            this.btnSetInProduction.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSetInProduction.Click += new System.EventHandler(this.btnSetInProduction_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "category.png");
            this.imageList1.Images.SetKeyName(1, "dfd.png");
            this.imageList1.Images.SetKeyName(2, "mapping_set.png");
            // 
            // dataflowContextMenuStrip
            // 
            this.dataflowContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMappingSetToolStripMenuItem,
            this.headerInfoToolStripMenuItem,
            this.copyFromMappingSetToolStripMenuItem,
            this.productionToolStripMenuItem,
            this.toggleToolStripMenuItem});
            this.dataflowContextMenuStrip.Name = "dataflowContextMenuStrip";
            this.dataflowContextMenuStrip.Size = new System.Drawing.Size(202, 136);
            // 
            // newMappingSetToolStripMenuItem
            // 
            this.newMappingSetToolStripMenuItem.Image = global::org.ralralor.ma.Properties.Resources.add;
            this.newMappingSetToolStripMenuItem.Name = "newMappingSetToolStripMenuItem";
            this.newMappingSetToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.newMappingSetToolStripMenuItem.Text = "New Mapping Set";
            this.newMappingSetToolStripMenuItem.ToolTipText = "Add a new Mapping set to the dataflow";
            this.newMappingSetToolStripMenuItem.Click += new System.EventHandler(this.newMappingSetToolStripMenuItem_Click);
            // 
            // headerInfoToolStripMenuItem
            // 
            this.headerInfoToolStripMenuItem.Image = global::org.ralralor.ma.Properties.Resources.view;
            this.headerInfoToolStripMenuItem.Name = "headerInfoToolStripMenuItem";
            this.headerInfoToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.headerInfoToolStripMenuItem.Text = "Header Info";
            this.headerInfoToolStripMenuItem.Click += new System.EventHandler(this.showHeaderInfoButton_Click);
            // 
            // copyFromMappingSetToolStripMenuItem
            // 
            this.copyFromMappingSetToolStripMenuItem.Image = global::org.ralralor.ma.Properties.Resources.add;
            this.copyFromMappingSetToolStripMenuItem.Name = "copyFromMappingSetToolStripMenuItem";
            this.copyFromMappingSetToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.copyFromMappingSetToolStripMenuItem.Text = "Copy from Mapping Set";
            this.copyFromMappingSetToolStripMenuItem.Click += new System.EventHandler(this.copyButton_Click);
            // 
            // productionToolStripMenuItem
            // 
            this.productionToolStripMenuItem.Image = global::org.ralralor.ma.Properties.Resources.arrow_up;
            this.productionToolStripMenuItem.Name = "productionToolStripMenuItem";
            this.productionToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.productionToolStripMenuItem.Text = "Set In Production";
            this.productionToolStripMenuItem.Click += new System.EventHandler(this.btnSetInProduction_Click);
            // 
            // toggleToolStripMenuItem
            // 
            this.toggleToolStripMenuItem.Image = global::org.ralralor.ma.Properties.Resources.usageout;
            this.toggleToolStripMenuItem.Name = "toggleToolStripMenuItem";
            this.toggleToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.toggleToolStripMenuItem.Text = "Set External Usage";
            this.toggleToolStripMenuItem.Click += new System.EventHandler(this.btnSetExternalUsage_Click);
            // 
            // categorySchemeSource
            // 
            this.categorySchemeSource.DataMember = "CategorySchemeSet";
            this.categorySchemeSource.DataSource = this.maStoreDataSet;
            // 
            // maStoreDataSet
            // 
            this.maStoreDataSet.DataSetName = "MaStoreDataSet";
            this.maStoreDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // categoryBindingSource
            // 
            this.categoryBindingSource.DataMember = "CategorySet";
            this.categoryBindingSource.DataSource = this.maStoreDataSet;
            // 
            // dataflowSource
            // 
            this.dataflowSource.DataMember = "DataflowSet";
            this.dataflowSource.DataSource = this.maStoreDataSet;
            // 
            // mappingSetContextMenuStrip
            // 
            this.mappingSetContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeMappingSetToolStripMenuItem,
            this.toolStripSeparator1,
            this.mappingSetEdittoolStripMenuItem,
            this.propertiesToolStripMenuItem});
            this.mappingSetContextMenuStrip.Name = "mappingSetContextMenuStrip";
            this.mappingSetContextMenuStrip.Size = new System.Drawing.Size(188, 76);
            // 
            // removeMappingSetToolStripMenuItem
            // 
            this.removeMappingSetToolStripMenuItem.Image = global::org.ralralor.ma.Properties.Resources.remove;
            this.removeMappingSetToolStripMenuItem.Name = "removeMappingSetToolStripMenuItem";
            this.removeMappingSetToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.removeMappingSetToolStripMenuItem.Text = "Remove Mapping Set";
            this.removeMappingSetToolStripMenuItem.Click += new System.EventHandler(this.removeMappingSetToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(184, 6);
            // 
            // mappingSetEdittoolStripMenuItem
            // 
            this.mappingSetEdittoolStripMenuItem.Image = global::org.ralralor.ma.Properties.Resources.show;
            this.mappingSetEdittoolStripMenuItem.Name = "mappingSetEdittoolStripMenuItem";
            this.mappingSetEdittoolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.mappingSetEdittoolStripMenuItem.Text = "Edit Mappings";
            this.mappingSetEdittoolStripMenuItem.Click += new System.EventHandler(this.mappingSetEdittoolStripMenuItem_Click);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Image = global::org.ralralor.ma.Properties.Resources.mapping_set;
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.propertiesToolStripMenuItem.Text = "Properties";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // mappingBindingSource
            // 
            this.mappingBindingSource.DataMember = "MAPPING_SET";
            this.mappingBindingSource.DataSource = this.maStoreDataSet;
            // 
            // btnSetExternalUsage
            // 
            this.btnSetExternalUsage.Enabled = false;
            this.btnSetExternalUsage.Image = global::org.ralralor.ma.Properties.Resources.usageout;
            this.btnSetExternalUsage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetExternalUsage.Name = "btnSetExternalUsage";
            this.btnSetExternalUsage.Size = new System.Drawing.Size(106, 35);
            this.btnSetExternalUsage.Text = "Set External Usage";
            this.btnSetExternalUsage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSetExternalUsage.Click += new System.EventHandler(this.btnSetExternalUsage_Click);
            // 
            // MappingSetTreeUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "MappingSetTreeUC";
            this.Size = new System.Drawing.Size(376, 624);
            this.Load += new System.EventHandler(this.DataflowTreeUC_Load);
            this.groupBox1.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.dataflowContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.categorySchemeSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maStoreDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataflowSource)).EndInit();
            this.mappingSetContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mappingBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ContextMenuStrip dataflowContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem newMappingSetToolStripMenuItem;
        private System.Windows.Forms.BindingSource categorySchemeSource;
        private MaStoreDataSet maStoreDataSet;
        private System.Windows.Forms.BindingSource categoryBindingSource;
        private System.Windows.Forms.BindingSource dataflowSource;
        private System.Windows.Forms.ContextMenuStrip mappingSetContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem removeMappingSetToolStripMenuItem;
        private System.Windows.Forms.BindingSource mappingBindingSource;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mappingSetEdittoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton addToolStripButton;
        private System.Windows.Forms.ToolStripButton removeMSToolStripButton;
        private System.Windows.Forms.ToolStripButton showHeaderInfoButton;
        private System.Windows.Forms.ToolStripMenuItem headerInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton copyButton;
        private System.Windows.Forms.ToolStripMenuItem copyFromMappingSetToolStripMenuItem;
        private org.ralralor.ma.gui.userControls.structure.Tree.MappingSetCategoryTree categoryTree1;
        private System.Windows.Forms.ToolStripButton btnSetInProduction;
        private System.Windows.Forms.ToolStripMenuItem productionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toggleToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnSetExternalUsage;
    }
}

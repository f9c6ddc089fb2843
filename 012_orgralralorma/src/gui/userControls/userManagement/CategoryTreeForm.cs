using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using org.ralralor.ma.gui.userControls.structure.Tree;
using org.ralralor.ma.helpers;

namespace org.ralralor.ma.gui.userControls.userManagement
{
    /// <summary>
    /// Form for displaying the treeview of the Categories
    /// </summary>
    public partial class CategoryTreeForm : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryTreeForm"/>.
        /// </summary>
        public CategoryTreeForm()
        {
            this.InitializeComponent();

            // Empty defaults, so the tree gets empty collections if the caller sets nothing.
            this.Categories = new HashSet<long>();
            this.DataFlows = new DataTable();
            this.CheckedCategories = new List<long>();
            this.CheckedDataFlows = new List<long>();
        }

        /// <summary>
        /// Contains a list of all categories
        /// </summary>
        public ISet<long> Categories { get; set; }

        /// <summary>
        /// Contains the checked Categories
        /// </summary>
        public List<long> CheckedCategories { get; set; }

        /// <summary>
        /// Contains the checked DataFlows
        /// </summary>
        public List<long> CheckedDataFlows { get; set; }

        /// <summary>
        /// Contains the list of DataFlows
        /// </summary>
        public DataTable DataFlows { get; set; }

        /// <summary>
        /// Fills the treeview with data
        /// </summary>
        /// <param name="e">
        /// <see cref="EventArgs">
        /// </see></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Read only here, on load, so the caller must set Categories and DataFlows before
            // ShowDialog.
            this.categoryTree1.Categories = this.Categories;
            this.categoryTree1.DataFlows = this.DataFlows;
            // The tree is built asynchronously; it stays disabled until TreePopulateCompleted, so
            // nothing can be checked in a partly built tree.
            this.categoryTree1.Enabled = false;
            this.categoryTree1.TreePopulateCompleted += (sender, args) =>
            {
                this.categoryTree1.Enabled = true;
            };
            // The tree is built in the language currently selected in LanguageHelper.
            this.categoryTree1.BeginBuildTreeAsync(LanguageHelper.CurrentLanguage);
        }

        /// <summary>
        /// Closes the form with DialogResult == DialogResult.Cancel
        /// </summary>
        /// <param name="sender">
        /// Unused parameter
        /// </param>
        /// <param name="e">
        /// Unused parameter
        /// </param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Closes the form with DialogResult == DialogResult.OK
        /// </summary>
        /// <param name="sender">
        /// Unused parameter
        /// </param>
        /// <param name="e">
        /// Unused parameter
        /// </param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only Category and Dataflow nodes are collected, split by type; other checked node
            // types are ignored. The lists are appended to, not cleared.
            foreach (NodeTag tag in this.categoryTree1.CheckedNodes)
            {
                if (tag.NodeType == CategoryTreeNodeType.Category)
                {
                    this.CheckedCategories.Add(tag.SystemId);
                }

                if (tag.NodeType == CategoryTreeNodeType.Dataflow)
                {
                    this.CheckedDataFlows.Add(tag.SystemId);
                }
            }

            // CategoriesUC applies the checked ids only when the result is OK.
            this.DialogResult = DialogResult.OK;
        }

        #region Designer Generated

        #region Component Designer generated code

        /// <summary> 
        /// Release unmanaged resources.
        /// </summary>
        /// <param name="disposing">
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoryTreeForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.maStoreDataSet = new MaStoreDataSet();
            this.categoryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataflowSource = new System.Windows.Forms.BindingSource(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.categoryTree1 = new org.ralralor.ma.gui.userControls.structure.Tree.UserCategoryTree();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.languageSelector1 = new LanguageSelector();
            ((System.ComponentModel.ISupportInitialize)(this.maStoreDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataflowSource)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();

            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "category.png");
            this.imageList1.Images.SetKeyName(1, "dfd.png");
            this.imageList1.Images.SetKeyName(2, "mapping_set.png");

            // maStoreDataSet
            // 
            this.maStoreDataSet.DataSetName = "MaStoreDataSet";
            this.maStoreDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            // categoryBindingSource
            // 
            this.categoryBindingSource.DataMember = "CategorySet";
            this.categoryBindingSource.DataSource = this.maStoreDataSet;

            // dataflowSource
            // 
            this.dataflowSource.DataMember = "DataflowSet";
            this.dataflowSource.DataSource = this.maStoreDataSet;

            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 28);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;

            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.categoryTree1);

            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer1.Panel2.Controls.Add(this.btnOk);
            this.splitContainer1.Size = new System.Drawing.Size(354, 434);
            this.splitContainer1.SplitterDistance = 385;
            this.splitContainer1.TabIndex = 4;

            // categoryTree1
            // 
            this.categoryTree1.CategoryTreeMode = CategoryTreeModes.UserManagement;
            this.categoryTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryTree1.Location = new System.Drawing.Point(0, 0);
            this.categoryTree1.Name = "categoryTree1";
            this.categoryTree1.SelectedNode = null;
            this.categoryTree1.Size = new System.Drawing.Size(354, 385);
            this.categoryTree1.TabIndex = 0;
            this.categoryTree1.TreeBackColor = System.Drawing.SystemColors.Window;
            this.categoryTree1.TreeForeColor = System.Drawing.SystemColors.WindowText;

            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(186, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(267, 10);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageSelector1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(354, 30);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";

            // languageSelector1
            // 
            this.languageSelector1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.languageSelector1.BackColor = System.Drawing.Color.Transparent;
            this.languageSelector1.Name = "languageSelector1";
            this.languageSelector1.Size = new System.Drawing.Size(127, 27);
            this.languageSelector1.Text = "languageSelector1";

            // CategoryTreeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 462);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.splitContainer1);
            this.Name = "CategoryTreeForm";
            this.Text = "Category Tree";
            ((System.ComponentModel.ISupportInitialize)(this.maStoreDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataflowSource)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// The component container used by the designer
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Contains the images used for the treeview
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;

        /// <summary>
        /// A typed data set containing all the tables used for persisting the mapping store.
        /// </summary>
        private MaStoreDataSet maStoreDataSet;

        /// <summary>
        /// BindingSource used for accessing the datasource of the CategoryTree
        /// </summary>
        private System.Windows.Forms.BindingSource categoryBindingSource;

        /// <summary>
        /// BindingSource used for accessing the datasource of the CategoryTree
        /// </summary>
        private System.Windows.Forms.BindingSource dataflowSource;

        /// <summary>
        /// Control used for splitting the form into 2 sections.
        /// The bottom section containing the OK and Cancel buttons
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;

        /// <summary>
        /// Cancel button
        /// </summary>
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Ok button
        /// </summary>
        private System.Windows.Forms.Button btnOk;

        /// <summary>
        /// Control for displaying the tree
        /// </summary>
        private org.ralralor.ma.gui.userControls.structure.Tree.UserCategoryTree categoryTree1;

        /// <summary>
        /// Toolstrip shown on top that holds the language selector to be used
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip1;

        /// <summary>
        /// Language selector to be used
        /// </summary>
        private LanguageSelector languageSelector1;

        #endregion
    }
}

namespace org.ralralor.ma.gui.userControls
{
    partial class Base2PanelUC
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.SplitContainer treeSplitContainer;

        private System.Windows.Forms.ToolStrip toolStrip2;

        private System.Windows.Forms.ToolStripButton hidetoolStripButton1;

        protected System.Windows.Forms.GroupBox treeGroupBox;

        private System.Windows.Forms.SplitContainer masterSplitContainer;

        private System.Windows.Forms.SplitContainer datasetSplitContainer;

        private System.Windows.Forms.ToolStrip toolStrip3;

        private System.Windows.Forms.ToolStripButton showToolStripButton;

        private System.Windows.Forms.SplitContainer detailFormSplitContainer;

        protected System.Windows.Forms.Button closeButton;

        private System.Windows.Forms.Button saveButton;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     true if managed resources should be disposed; otherwise, false.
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
        ///     Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeSplitContainer = new System.Windows.Forms.SplitContainer();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.hidetoolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.treeGroupBox = new System.Windows.Forms.GroupBox();
            this.masterSplitContainer = new System.Windows.Forms.SplitContainer();
            this.datasetSplitContainer = new System.Windows.Forms.SplitContainer();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.showToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.detailFormSplitContainer = new System.Windows.Forms.SplitContainer();
            this.closeButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.treeSplitContainer.Panel1.SuspendLayout();
            this.treeSplitContainer.Panel2.SuspendLayout();
            this.treeSplitContainer.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.masterSplitContainer.Panel1.SuspendLayout();
            this.masterSplitContainer.Panel2.SuspendLayout();
            this.masterSplitContainer.SuspendLayout();
            this.datasetSplitContainer.Panel1.SuspendLayout();
            this.datasetSplitContainer.Panel2.SuspendLayout();
            this.datasetSplitContainer.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.detailFormSplitContainer.Panel2.SuspendLayout();
            this.detailFormSplitContainer.SuspendLayout();
            this.SuspendLayout();

            // treeSplitContainer
            this.treeSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.treeSplitContainer.IsSplitterFixed = true;
            this.treeSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.treeSplitContainer.Name = "treeSplitContainer";
            this.treeSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.treeSplitContainer.Panel1.Controls.Add(this.toolStrip2);
            this.treeSplitContainer.Panel2.Controls.Add(this.treeGroupBox);
            this.treeSplitContainer.Size = new System.Drawing.Size(212, 491);
            this.treeSplitContainer.SplitterDistance = 25;
            this.treeSplitContainer.TabIndex = 0;
            this.treeSplitContainer.TabStop = false;

            // toolStrip2
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.hidetoolStripButton1 });
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(212, 25);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "Hide Connection tree";

            // hidetoolStripButton1
            this.hidetoolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.hidetoolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.hidetoolStripButton1.Image = org.ralralor.ma.Properties.Resources.hide;
            this.hidetoolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.hidetoolStripButton1.Name = "hidetoolStripButton1";
            this.hidetoolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.hidetoolStripButton1.Text = "Hide Connection Tree";
            this.hidetoolStripButton1.Click += new System.EventHandler(this.hidetoolStripButton1_Click);

            // treeGroupBox
            this.treeGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeGroupBox.Location = new System.Drawing.Point(0, 0);
            this.treeGroupBox.Name = "treeGroupBox";
            this.treeGroupBox.Size = new System.Drawing.Size(212, 462);
            this.treeGroupBox.TabIndex = 0;
            this.treeGroupBox.TabStop = false;
            this.treeGroupBox.Text = "Connections";

            // masterSplitContainer
            this.masterSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.masterSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.masterSplitContainer.Name = "masterSplitContainer";
            this.masterSplitContainer.Panel1.Controls.Add(this.treeSplitContainer);
            this.masterSplitContainer.Panel2.Controls.Add(this.datasetSplitContainer);
            this.masterSplitContainer.Panel2MinSize = 100;
            this.masterSplitContainer.Size = new System.Drawing.Size(700, 491);
            this.masterSplitContainer.SplitterDistance = 212;
            this.masterSplitContainer.TabIndex = 2;
            this.masterSplitContainer.TabStop = false;

            // datasetSplitContainer
            this.datasetSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datasetSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.datasetSplitContainer.IsSplitterFixed = true;
            this.datasetSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.datasetSplitContainer.Name = "datasetSplitContainer";
            this.datasetSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.datasetSplitContainer.Panel1.Controls.Add(this.toolStrip3);
            this.datasetSplitContainer.Panel2.Controls.Add(this.detailFormSplitContainer);
            this.datasetSplitContainer.Size = new System.Drawing.Size(484, 491);
            this.datasetSplitContainer.SplitterDistance = 25;
            this.datasetSplitContainer.TabIndex = 0;
            this.datasetSplitContainer.TabStop = false;

            // toolStrip3
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.showToolStripButton });
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(484, 25);
            this.toolStrip3.TabIndex = 3;
            this.toolStrip3.Text = "toolStrip3";

            // showToolStripButton
            this.showToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.showToolStripButton.Image = org.ralralor.ma.Properties.Resources.show;
            this.showToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showToolStripButton.Name = "showToolStripButton";
            this.showToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.showToolStripButton.Text = "Show Connection Tree";
            this.showToolStripButton.Visible = false;
            this.showToolStripButton.Click += new System.EventHandler(this.showToolStripButton_Click);

            // detailFormSplitContainer
            this.detailFormSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailFormSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.detailFormSplitContainer.IsSplitterFixed = true;
            this.detailFormSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.detailFormSplitContainer.Name = "detailFormSplitContainer";
            this.detailFormSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.detailFormSplitContainer.Panel1.Enter += new System.EventHandler(this.splitContainer1_Panel1_Enter);
            this.detailFormSplitContainer.Panel2.Controls.Add(this.closeButton);
            this.detailFormSplitContainer.Panel2.Controls.Add(this.saveButton);
            this.detailFormSplitContainer.Size = new System.Drawing.Size(484, 462);
            this.detailFormSplitContainer.SplitterDistance = 406;
            this.detailFormSplitContainer.TabIndex = 0;
            this.detailFormSplitContainer.TabStop = false;
            this.detailFormSplitContainer.Validating += new System.ComponentModel.CancelEventHandler(this.detailFormSplitContainer_Validating);

            // closeButton
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.closeButton.Location = new System.Drawing.Point(395, 16);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 13;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);

            // saveButton
            this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.saveButton.Enabled = false;
            this.saveButton.Location = new System.Drawing.Point(314, 16);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 12;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);

            // Base2PanelUC
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.masterSplitContainer);
            this.Name = "Base2PanelUC";
            this.Size = new System.Drawing.Size(700, 491);
            this.Load += new System.EventHandler(this.Base2PanelUC_Load);
            this.Resize += new System.EventHandler(this.Base2PanelUC_Resize);
            this.treeSplitContainer.Panel1.ResumeLayout(false);
            this.treeSplitContainer.Panel1.PerformLayout();
            this.treeSplitContainer.Panel2.ResumeLayout(false);
            this.treeSplitContainer.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.masterSplitContainer.Panel1.ResumeLayout(false);
            this.masterSplitContainer.Panel2.ResumeLayout(false);
            this.masterSplitContainer.ResumeLayout(false);
            this.datasetSplitContainer.Panel1.ResumeLayout(false);
            this.datasetSplitContainer.Panel1.PerformLayout();
            this.datasetSplitContainer.Panel2.ResumeLayout(false);
            this.datasetSplitContainer.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.detailFormSplitContainer.Panel2.ResumeLayout(false);
            this.detailFormSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

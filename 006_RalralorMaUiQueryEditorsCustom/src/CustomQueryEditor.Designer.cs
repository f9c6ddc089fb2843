namespace Ralralor.Ma.Ui.QueryEditors.Custom
{
    partial class CustomQueryEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomQueryEditor));
            this.txtQuery = new UrielGuy.SyntaxHighlightingTextBox.SyntaxHighlightingTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbApplySQLChanges = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tsbtnPreviewQuery = new System.Windows.Forms.ToolStripButton();
            this.previewQueryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtQuery
            // 
            this.txtQuery.CaseSensitive = false;
            this.txtQuery.ContextMenuStrip = this.contextMenuStrip1;
            this.txtQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtQuery.FilterAutoComplete = false;
            this.txtQuery.Location = new System.Drawing.Point(0, 0);
            this.txtQuery.MaxUndoRedoSteps = 50;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(581, 200);
            this.txtQuery.TabIndex = 0;
            this.txtQuery.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previewQueryToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(157, 48);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnPreviewQuery,
            this.tsbApplySQLChanges});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(581, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbApplySQLChanges
            // 
            this.tsbApplySQLChanges.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbApplySQLChanges.Image = ((System.Drawing.Image)(resources.GetObject("tsbApplySQLChanges.Image")));
            this.tsbApplySQLChanges.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbApplySQLChanges.Name = "tsbApplySQLChanges";
            this.tsbApplySQLChanges.Size = new System.Drawing.Size(103, 22);
            this.tsbApplySQLChanges.Text = "Apply SQL changes";
            this.tsbApplySQLChanges.Click += new System.EventHandler(this.TsbApplySqlChangesClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtQuery);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(581, 200);
            this.panel1.TabIndex = 2;
            // 
            // tsbtnPreviewQuery
            // 
            this.tsbtnPreviewQuery.Image = global::Ralralor.Ma.Ui.Properties.Resources.view;
            this.tsbtnPreviewQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPreviewQuery.Name = "tsbtnPreviewQuery";
            this.tsbtnPreviewQuery.Size = new System.Drawing.Size(98, 22);
            this.tsbtnPreviewQuery.Text = "Preview Query";
            this.tsbtnPreviewQuery.Click += new System.EventHandler(this.TsbtnPreviewQueryClick);
            // 
            // previewQueryToolStripMenuItem
            // 
            this.previewQueryToolStripMenuItem.Name = "previewQueryToolStripMenuItem";
            this.previewQueryToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.previewQueryToolStripMenuItem.Text = "Preview Query";
            this.previewQueryToolStripMenuItem.Click += new System.EventHandler(this.PreviewQueryToolStripMenuItemClick);
            // 
            // CustomQueryEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CustomQueryEditor";
            this.Size = new System.Drawing.Size(581, 225);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion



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

        private UrielGuy.SyntaxHighlightingTextBox.SyntaxHighlightingTextBox txtQuery;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripButton tsbApplySQLChanges;
        private System.Windows.Forms.ToolStripButton tsbtnPreviewQuery;
        private System.Windows.Forms.ToolStripMenuItem previewQueryToolStripMenuItem;
    }
}

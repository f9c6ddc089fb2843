namespace org.ralralor.ma.gui
{
    partial class CodeListSelectView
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
            this.codeGroup = new System.Windows.Forms.GroupBox();
            this.codeDataGridView = new System.Windows.Forms.DataGridView();
            this.codeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.parentCodeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.codeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.codeDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // codeGroup
            // 
            this.codeGroup.AutoSize = true;
            this.codeGroup.Controls.Add(this.codeDataGridView);
            this.codeGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.codeGroup.Location = new System.Drawing.Point(0, 0);
            this.codeGroup.Name = "codeGroup";
            this.codeGroup.Size = new System.Drawing.Size(462, 330);
            this.codeGroup.TabIndex = 13;
            this.codeGroup.TabStop = false;
            this.codeGroup.Text = "Codes";
            // 
            // codeDataGridView
            // 
            this.codeDataGridView.AllowUserToAddRows = false;
            this.codeDataGridView.AllowUserToDeleteRows = false;
            this.codeDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.codeDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.codeDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.codeColumn,
            this.descriptionColumn,
            this.parentCodeColumn});
            this.codeDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.codeDataGridView.Location = new System.Drawing.Point(3, 16);
            this.codeDataGridView.Name = "codeDataGridView";
            this.codeDataGridView.ReadOnly = true;
            this.codeDataGridView.RowHeadersVisible = false;
            this.codeDataGridView.Size = new System.Drawing.Size(456, 311);
            this.codeDataGridView.TabIndex = 12;
            // 
            // codeColumn
            // 
            this.codeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.codeColumn.HeaderText = "Code";
            this.codeColumn.Name = "codeColumn";
            this.codeColumn.ReadOnly = true;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descriptionColumn.HeaderText = "Description";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.ReadOnly = true;
            // 
            // parentCodeColumn
            // 
            this.parentCodeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.parentCodeColumn.HeaderText = "Parent Code";
            this.parentCodeColumn.Name = "parentCodeColumn";
            this.parentCodeColumn.ReadOnly = true;
            // 
            // CodeListSelectView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.codeGroup);
            this.Name = "CodeListSelectView";
            this.Size = new System.Drawing.Size(462, 330);
            this.codeGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.codeDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox codeGroup;
        private System.Windows.Forms.DataGridView codeDataGridView;


        private System.Windows.Forms.DataGridViewTextBoxColumn codeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn descriptionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn parentCodeColumn;



    }
}

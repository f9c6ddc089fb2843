namespace org.ralralor.ma.gui.userControls.userManagement
{
    /// <summary>
    /// Handles the component model of the CategoriesUC control
    /// </summary>
    public partial class CategoriesUC
    {
        /// <summary>
        /// The component container used by the designer
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Shows the categories and dataflows associated with the item
        /// </summary>
        private System.Windows.Forms.TextBox txtCategories;

        /// <summary>
        /// Opens the category tree
        /// </summary>
        private System.Windows.Forms.Button btnShowCategories;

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

        #region Component Designer generated code

        /// <summary>
        /// Initializes the controls of the user control
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCategories = new System.Windows.Forms.TextBox();
            this.btnShowCategories = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // txtCategories
            // 
            this.txtCategories.Location = new System.Drawing.Point(0, 0);
            this.txtCategories.Name = "txtCategories";
            this.txtCategories.ReadOnly = true;
            this.txtCategories.Size = new System.Drawing.Size(324, 20);
            this.txtCategories.TabIndex = 0;

            // btnShowCategories
            // 
            this.btnShowCategories.Location = new System.Drawing.Point(326, 1);
            this.btnShowCategories.Name = "btnShowCategories";
            this.btnShowCategories.Size = new System.Drawing.Size(36, 19);
            this.btnShowCategories.TabIndex = 1;
            this.btnShowCategories.Text = "...";
            this.btnShowCategories.UseVisualStyleBackColor = true;
            this.btnShowCategories.Click += new System.EventHandler(this.btnShowCategories_Click);

            // CategoriesUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            // Inherit: on Mono a scaled parent moves this control but keeps its size while Font scales its children.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btnShowCategories);
            this.Controls.Add(this.txtCategories);
            this.Name = "CategoriesUC";
            this.Size = new System.Drawing.Size(364, 21);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

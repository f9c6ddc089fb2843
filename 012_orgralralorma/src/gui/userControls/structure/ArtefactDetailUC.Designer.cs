namespace org.ralralor.ma.gui.userControls.structure
{
    partial class ArtefactDetailUC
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
            this.artefactInformation1 = new Ralralor.Ma.Ui.Controls.ObjectInformation();
            this.SuspendLayout();
            // 
            // artefactInformation1
            // 
            this.artefactInformation1.AutoScroll = true;
            this.artefactInformation1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.artefactInformation1.Location = new System.Drawing.Point(0, 0);
            this.artefactInformation1.Name = "artefactInformation1";
            this.artefactInformation1.Size = new System.Drawing.Size(360, 352);
            this.artefactInformation1.TabIndex = 0;
            // 
            // ArtefactDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.artefactInformation1);
            this.Name = "ArtefactDetailUC";
            this.Size = new System.Drawing.Size(360, 352);
            this.ResumeLayout(false);
        }

        #endregion

        private Ralralor.Ma.Ui.Controls.ObjectInformation artefactInformation1;
    }
}

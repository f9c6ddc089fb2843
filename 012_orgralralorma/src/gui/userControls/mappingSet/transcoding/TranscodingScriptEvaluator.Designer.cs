#region

using UrielGuy.SyntaxHighlightingTextBox;

#endregion

namespace org.ralralor.ma.gui.userControls.mappingSet.transcoding
{
    partial class TranscodingScriptEvaluator
    {
        #region Component Designer generated code
        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
        {
            this.txtScript = new SyntaxHighlightingTextBox();
            this.SuspendLayout();
            // 
            // txtScript
            // 
            this.txtScript.CaseSensitive = false;
            this.txtScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtScript.FilterAutoComplete = false;
            this.txtScript.Location = new System.Drawing.Point(0, 0);
            this.txtScript.MaxUndoRedoSteps = 50;
            this.txtScript.Name = "txtScript";
            this.txtScript.Size = new System.Drawing.Size(548, 162);
            this.txtScript.TabIndex = 0;
            this.txtScript.Text = string.Empty;
            // 
            // TranscodingScriptEvaluator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtScript);
            this.Name = "TranscodingScriptEvaluator";
            this.Size = new System.Drawing.Size(548, 162);
            this.ResumeLayout(false);

        }
        #endregion

        private SyntaxHighlightingTextBox txtScript;

        private System.ComponentModel.IContainer components;
    }
}

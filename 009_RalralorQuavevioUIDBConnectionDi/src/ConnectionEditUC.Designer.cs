using Ralralor.Quavevio.UI.DBConnectionDialog.Properties;

namespace Ralralor.Quavevio.UI.DBConnectionDialog
{
    public partial class ConnectionEditUC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.SplitContainer splitContainer1;

        private System.Windows.Forms.SplitContainer splitContainer2;

        private System.Windows.Forms.ComboBox providerNameComboBox;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.Button testButton;

        private System.ComponentModel.BackgroundWorker testBackroundWorker;

        private System.Windows.Forms.GroupBox connectionParametersPanel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.providerNameComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.connectionParametersPanel = new System.Windows.Forms.GroupBox();
            this.testButton = new System.Windows.Forms.Button();
            this.testBackroundWorker = new System.ComponentModel.BackgroundWorker();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();

            // splitContainer1
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.testButton);
            this.splitContainer1.Size = new System.Drawing.Size(605, 438);
            this.splitContainer1.SplitterDistance = 380;
            this.splitContainer1.TabIndex = 1;
            this.splitContainer1.TabStop = false;

            // splitContainer2
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.providerNameComboBox);
            this.splitContainer2.Panel1.Controls.Add(this.label3);
            this.splitContainer2.Panel2.Controls.Add(this.connectionParametersPanel);
            this.splitContainer2.Size = new System.Drawing.Size(605, 380);
            this.splitContainer2.SplitterDistance = 53;
            this.splitContainer2.TabIndex = 0;
            this.splitContainer2.TabStop = false;

            // providerNameComboBox
            this.providerNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.providerNameComboBox.FormattingEnabled = true;
            this.providerNameComboBox.Location = new System.Drawing.Point(150, 16);
            this.providerNameComboBox.Name = "providerNameComboBox";
            this.providerNameComboBox.Size = new System.Drawing.Size(207, 21);
            this.providerNameComboBox.TabIndex = 2;
            this.providerNameComboBox.SelectedIndexChanged += new System.EventHandler(this.ProviderNameComboBoxSelectedIndexChanged);

            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(36, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = Resources.Database_type;

            // connectionParametersPanel
            this.connectionParametersPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectionParametersPanel.Location = new System.Drawing.Point(0, 0);
            this.connectionParametersPanel.Name = "connectionParametersPanel";
            this.connectionParametersPanel.Size = new System.Drawing.Size(605, 323);
            this.connectionParametersPanel.TabIndex = 1;
            this.connectionParametersPanel.TabStop = false;
            this.connectionParametersPanel.Text = Resources.Connection_parameters;

            // testButton
            this.testButton.Enabled = false;
            this.testButton.Location = new System.Drawing.Point(12, 15);
            this.testButton.Name = "testButton";
            this.testButton.Size = new System.Drawing.Size(110, 23);
            this.testButton.TabIndex = 9;
            this.testButton.Text = Resources.Test_connection;
            this.testButton.UseVisualStyleBackColor = true;
            this.testButton.Click += new System.EventHandler(this.TestButtonClick);

            // testBackroundWorker
            this.testBackroundWorker.WorkerSupportsCancellation = true;
            this.testBackroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.TestBackroundWorkerDoWork);
            this.testBackroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.TestBackroundWorkerRunWorkerCompleted);

            // ConnectionEditUC
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ConnectionEditUC";
            this.Size = new System.Drawing.Size(605, 438);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

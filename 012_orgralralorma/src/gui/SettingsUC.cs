using System;
using System.ComponentModel;
using System.Windows.Forms;

using log4net;
using org.ralralor.ma.Properties;

namespace org.ralralor.ma.gui
{
    /// <summary>
    /// Class SettingsUC
    /// Implements the <see cref="System.Windows.Forms.UserControl" />
    /// </summary>
    /// <seealso cref="System.Windows.Forms.UserControl" />
    public class SettingsUC : UserControl
    {
        /// <summary>
        /// The components
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The create dataflow group box
        /// </summary>
        private GroupBox createDataflowGroupBox;
        /// <summary>
        /// The alwaysask radio button
        /// </summary>
        private RadioButton alwaysaskRadioButton;
        /// <summary>
        /// The neverask radio button
        /// </summary>
        private RadioButton neveraskRadioButton;
        /// <summary>
        /// The create dataflow label
        /// </summary>
        private Label createDataflowLabel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsUC" /> class.
        /// </summary>
        public SettingsUC()
        {
            // Must run first, because it creates the radio buttons and attaches the handlers that
            // the lines below trigger.
            this.InitializeComponent();
            // Because the handlers are already attached, checking a button here runs one of them
            // and saves the loaded value back unchanged.
            if (Settings.Default.AskInsertDataflowForDsd)
            {
                this.alwaysaskRadioButton.Checked = true;
            }
            else
            {
                this.neveraskRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the alwaysaskRadioButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void AlwaysaskRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // This runs on both checking and unchecking. Switching buttons fires both handlers,
            // and each derives the same value, so the setting stays consistent and saved in either
            // order.
            Settings.Default.AskInsertDataflowForDsd = this.alwaysaskRadioButton.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// Handles the CheckedChanged event of the neveraskRadioButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void NeveraskRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The value is negated because a checked "never ask" means no prompt, while an
            // unchecked one means "always ask" is selected.
            Settings.Default.AskInsertDataflowForDsd = !this.neveraskRadioButton.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Component initialization method
        /// Required for Windows Form Designer
        /// </summary>
        private void InitializeComponent()
        {
            this.createDataflowGroupBox = new GroupBox();
            this.alwaysaskRadioButton = new RadioButton();
            this.neveraskRadioButton = new RadioButton();
            this.createDataflowLabel = new Label();
            this.createDataflowGroupBox.SuspendLayout();
            this.SuspendLayout();

            this.createDataflowGroupBox.Controls.Add(this.alwaysaskRadioButton);
            this.createDataflowGroupBox.Controls.Add(this.neveraskRadioButton);
            this.createDataflowGroupBox.Location = new System.Drawing.Point(135, 14);
            this.createDataflowGroupBox.Name = "createDataflowGroupBox";
            this.createDataflowGroupBox.Size = new System.Drawing.Size(179, 42);
            this.createDataflowGroupBox.TabIndex = 12;
            this.createDataflowGroupBox.TabStop = false;

            this.alwaysaskRadioButton.AutoSize = true;
            this.alwaysaskRadioButton.Location = new System.Drawing.Point(98, 16);
            this.alwaysaskRadioButton.Name = "alwaysaskRadioButton";
            this.alwaysaskRadioButton.Size = new System.Drawing.Size(77, 17);
            this.alwaysaskRadioButton.TabIndex = 1;
            this.alwaysaskRadioButton.TabStop = true;
            this.alwaysaskRadioButton.Text = "always ask";
            this.alwaysaskRadioButton.UseVisualStyleBackColor = true;
            this.alwaysaskRadioButton.CheckedChanged += new EventHandler(this.AlwaysaskRadioButton_CheckedChanged);
            
            this.neveraskRadioButton.AutoSize = true;
            this.neveraskRadioButton.Location = new System.Drawing.Point(7, 16);
            this.neveraskRadioButton.Name = "neveraskRadioButton";
            this.neveraskRadioButton.Size = new System.Drawing.Size(72, 17);
            this.neveraskRadioButton.TabIndex = 0;
            this.neveraskRadioButton.TabStop = true;
            this.neveraskRadioButton.Text = "never ask";
            this.neveraskRadioButton.UseVisualStyleBackColor = true;
            this.neveraskRadioButton.CheckedChanged += new EventHandler(this.NeveraskRadioButton_CheckedChanged);

            this.createDataflowLabel.Location = new System.Drawing.Point(17, 14);
            this.createDataflowLabel.Name = "createDataflowLabel";
            this.createDataflowLabel.Size = new System.Drawing.Size(111, 47);
            this.createDataflowLabel.TabIndex = 11;
            this.createDataflowLabel.Text = "Create dataflow associated with the DSD?";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.createDataflowGroupBox);
            this.Controls.Add(this.createDataflowLabel);
            this.Name = "SettingsUC";
            this.Size = new System.Drawing.Size(591, 294);
            this.createDataflowGroupBox.ResumeLayout(false);
            this.createDataflowGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

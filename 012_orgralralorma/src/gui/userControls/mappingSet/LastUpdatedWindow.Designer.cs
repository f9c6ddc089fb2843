using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralralor.Ma.Ui;

namespace org.ralralor.ma.gui.userControls.mappingSet
{
    partial class LastUpdatedWindow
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.offRadioButton = new System.Windows.Forms.RadioButton();
            this.constantRadioButton = new System.Windows.Forms.RadioButton();
            this.datasetColumnRadioButton = new System.Windows.Forms.RadioButton();
            this.constantDatePicker = new System.Windows.Forms.DateTimePicker();
            this.datasetColumnCombo = new System.Windows.Forms.ComboBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // offRadioButton
            // 
            this.offRadioButton.AutoSize = true;
            this.offRadioButton.Checked = true;
            this.offRadioButton.Location = new System.Drawing.Point(12, 17);
            this.offRadioButton.Name = "offRadioButton";
            this.offRadioButton.Size = new System.Drawing.Size(79, 17);
            this.offRadioButton.TabIndex = 0;
            this.offRadioButton.TabStop = true;
            this.offRadioButton.Text = "Off(Default)";
            this.offRadioButton.UseVisualStyleBackColor = true;
            this.offRadioButton.CheckedChanged += new System.EventHandler(this.offRadioButton_CheckedChanged);
            // 
            // constantRadioButton
            // 
            this.constantRadioButton.AutoSize = true;
            this.constantRadioButton.Location = new System.Drawing.Point(12, 49);
            this.constantRadioButton.Name = "constantRadioButton";
            this.constantRadioButton.Size = new System.Drawing.Size(97, 17);
            this.constantRadioButton.TabIndex = 1;
            this.constantRadioButton.Text = "Constant Value";
            this.constantRadioButton.UseVisualStyleBackColor = true;
            this.constantRadioButton.CheckedChanged += new System.EventHandler(this.constantRadioButton_CheckedChanged);
            // 
            // datasetColumnRadioButton
            // 
            this.datasetColumnRadioButton.AutoSize = true;
            this.datasetColumnRadioButton.Location = new System.Drawing.Point(12, 81);
            this.datasetColumnRadioButton.Name = "datasetColumnRadioButton";
            this.datasetColumnRadioButton.Size = new System.Drawing.Size(99, 17);
            this.datasetColumnRadioButton.TabIndex = 2;
            this.datasetColumnRadioButton.Text = "Dataset column";
            this.datasetColumnRadioButton.UseVisualStyleBackColor = true;
            this.datasetColumnRadioButton.CheckedChanged += new System.EventHandler(this.datasetColumnRadioButton_CheckedChanged);
            // 
            // constantDatePicker
            // 
            this.constantDatePicker.Enabled = false;
            this.constantDatePicker.Location = new System.Drawing.Point(127, 49);
            this.constantDatePicker.Name = "constantDatePicker";
            this.constantDatePicker.Size = new System.Drawing.Size(192, 20);
            this.constantDatePicker.TabIndex = 3;
            // 
            // datasetColumnCombo
            // 
            this.datasetColumnCombo.Enabled = false;
            this.datasetColumnCombo.FormattingEnabled = true;
            this.datasetColumnCombo.Location = new System.Drawing.Point(127, 81);
            this.datasetColumnCombo.Name = "datasetColumnCombo";
            this.datasetColumnCombo.Size = new System.Drawing.Size(192, 21);
            this.datasetColumnCombo.TabIndex = 4;
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(145, 133);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(226, 133);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 6;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // LastUpdatedWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(323, 168);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.datasetColumnCombo);
            this.Controls.Add(this.constantDatePicker);
            this.Controls.Add(this.datasetColumnRadioButton);
            this.Controls.Add(this.constantRadioButton);
            this.Controls.Add(this.offRadioButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LastUpdatedWindow";
            this.Text = "Last Updated Date";
            this.Load += new System.EventHandler(this.LastUpdatedWindow_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton offRadioButton;
        private System.Windows.Forms.RadioButton constantRadioButton;
        private System.Windows.Forms.RadioButton datasetColumnRadioButton;
        private System.Windows.Forms.DateTimePicker constantDatePicker;
        private System.Windows.Forms.ComboBox datasetColumnCombo;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button saveButton;
    }
}

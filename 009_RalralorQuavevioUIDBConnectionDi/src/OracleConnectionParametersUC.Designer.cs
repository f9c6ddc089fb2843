using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Data;
using global::System.Drawing;
using global::System.Text;
using global::System.Windows.Forms;
using global::Ralralor.Quavevio.UI.DBConnectionDialog.Properties;

namespace Ralralor.Quavevio.UI.DBConnectionDialog
{
    internal partial class OracleConnectionParametersUC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private MaskedTextBox portMaskedTextBox;
        private Label label10;
        private Label label9;
        private TextBox userIdtextBox;
        private Label label7;
        private TextBox databaseTextBox;
        private Label label6;
        private Label label5;
        private Label label4;
        private TextBox dataSouceTextBox;
        private TextBox passwordTextBox;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.portMaskedTextBox = new MaskedTextBox();
            this.label10 = new Label();
            this.label9 = new Label();
            this.userIdtextBox = new TextBox();
            this.label7 = new Label();
            this.databaseTextBox = new TextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.dataSouceTextBox = new TextBox();
            this.passwordTextBox = new TextBox();

            this.SuspendLayout();

            // portMaskedTextBox
            //
            this.portMaskedTextBox.AllowPromptAsInput = false;
            this.portMaskedTextBox.Location = new Point(162, 56);
            this.portMaskedTextBox.Mask = Resources.Mask;
            this.portMaskedTextBox.Name = "portMaskedTextBox";
            this.portMaskedTextBox.Size = new Size(55, 20);
            this.portMaskedTextBox.TabIndex = 30;
            this.portMaskedTextBox.TextChanged += this.OnChangedHandler;

            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new Point(219, 56);
            this.label10.Name = "label10";
            this.label10.Size = new Size(162, 13);
            this.label10.TabIndex = 40;
            this.label10.Text = Resources.Default_port;

            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new Point(5, 63);
            this.label9.Name = "label9";
            this.label9.Size = new Size(112, 13);
            this.label9.TabIndex = 39;
            this.label9.Text = Resources.Port_number;

            //
            // userIdtextBox
            //
            this.userIdtextBox.Location = new Point(162, 88);
            this.userIdtextBox.Name = "userIdtextBox";
            this.userIdtextBox.Size = new Size(219, 20);
            this.userIdtextBox.TabIndex = 31;
            this.userIdtextBox.TextChanged += this.OnChangedHandler;

            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new Point(5, 95);
            this.label7.Name = "label7";
            this.label7.Size = new Size(41, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = Resources.User_Id;

            //
            // databaseTextBox
            //
            this.databaseTextBox.Location = new Point(162, 30);
            this.databaseTextBox.Name = "databaseTextBox";
            this.databaseTextBox.Size = new Size(219, 20);
            this.databaseTextBox.TabIndex = 29;
            this.databaseTextBox.TextChanged += this.OnChangedHandler;

            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new Point(5, 4);
            this.label6.Name = "label6";
            this.label6.Size = new Size(38, 13);
            this.label6.TabIndex = 34;
            this.label6.Text = Resources.Server;

            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new Point(5, 30);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = Resources.Database;

            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new Point(5, 117);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = Resources.Password;

            //
            // dataSouceTextBox
            //
            this.dataSouceTextBox.Location = new Point(162, 4);
            this.dataSouceTextBox.Name = "dataSouceTextBox";
            this.dataSouceTextBox.Size = new Size(219, 20);
            this.dataSouceTextBox.TabIndex = 28;
            this.dataSouceTextBox.TextChanged += this.OnChangedHandler;

            //
            // passwordTextBox
            //
            this.passwordTextBox.Location = new Point(162, 114);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new Size(219, 20);
            this.passwordTextBox.TabIndex = 32;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.TextChanged += this.OnChangedHandler;

            // this
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.portMaskedTextBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.userIdtextBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.databaseTextBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dataSouceTextBox);
            this.Controls.Add(this.passwordTextBox);
            this.Name = "OracleConnectionParametersUC";
            this.Size = new Size(400, 151);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

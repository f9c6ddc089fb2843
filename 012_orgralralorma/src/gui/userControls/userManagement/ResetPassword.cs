/*
 * Checks the input, hashes the new password and leaves the hash in PasswordHash for the caller. On
 * any failed check OK shows an error and keeps the dialog open, because the OK button sets no
 * DialogResult itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using org.ralralor.ma.helpers;

namespace org.ralralor.ma.gui.userControls.userManagement
{
    /// <summary>
    /// Asks for a new password of a user and gives its hash; the caller stores it. Users changing
    /// their own password must give the current one first.
    /// </summary>
    public class ResetPassword : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private Label currentLabel;
        private Label newLabel;
        private Label repeatLabel;
        private TextBox currentTextBox;
        private TextBox newTextBox;
        private TextBox repeatTextBox;
        private Button okButton;
        private Button cancelButton;

        public ResetPassword()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The user whose password is set.
        /// </summary>
        public long UserID { get; set; }

        /// <summary>
        /// The stored hash before, the new hash after OK; empty for an empty password.
        /// </summary>
        public string PasswordHash { get; set; }

        private bool MustGiveCurrent
        {
            // Only users editing their own account who already have a stored hash are asked for
            // the current password; an empty hash skips the question.
            get { return this.UserID == SecuritySystem.UserID && !string.IsNullOrEmpty(this.PasswordHash); }
        }

        private static string Hash(string password)
        {
            // An empty password maps to an empty string instead of a hash, matching the empty
            // PasswordHash of a user without one.
            return password.Length == 0 ? string.Empty : SecuritySystem.GetPasswordHash(password);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.currentLabel.Visible = this.currentTextBox.Visible = this.MustGiveCurrent;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            if (this.MustGiveCurrent && Hash(this.currentTextBox.Text) != this.PasswordHash)
            {
                MessageBox.Show("The current password is wrong.", "Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (this.newTextBox.Text != this.repeatTextBox.Text)
            {
                MessageBox.Show("The two new passwords differ.", "Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // PasswordHash changes only here, so Cancel or a failed check leaves the value the
            // caller set.
            this.PasswordHash = Hash(this.newTextBox.Text);
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.currentLabel = new Label { Location = new Point(12, 15), Size = new Size(110, 13), Text = "Current password" };
            this.newLabel = new Label { Location = new Point(12, 45), Size = new Size(110, 13), Text = "New password" };
            this.repeatLabel = new Label { Location = new Point(12, 75), Size = new Size(110, 13), Text = "Repeat password" };
            this.currentTextBox = new TextBox { Location = new Point(128, 12), Name = "currentTextBox", Size = new Size(170, 20), TabIndex = 0, UseSystemPasswordChar = true };
            this.newTextBox = new TextBox { Location = new Point(128, 42), Name = "newTextBox", Size = new Size(170, 20), TabIndex = 1, UseSystemPasswordChar = true };
            this.repeatTextBox = new TextBox { Location = new Point(128, 72), Name = "repeatTextBox", Size = new Size(170, 20), TabIndex = 2, UseSystemPasswordChar = true };
            this.okButton = new Button { Location = new Point(142, 106), Name = "okButton", Size = new Size(75, 23), TabIndex = 3, Text = "OK" };
            this.cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(223, 106), Name = "cancelButton", Size = new Size(75, 23), TabIndex = 4, Text = "Cancel" };
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            this.SuspendLayout();

            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(314, 141);
            this.Controls.AddRange(new Control[] { this.currentLabel, this.currentTextBox, this.newLabel, this.newTextBox, this.repeatLabel, this.repeatTextBox, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResetPassword";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Set Password";
            this.ResumeLayout(false);
        }
    }
}

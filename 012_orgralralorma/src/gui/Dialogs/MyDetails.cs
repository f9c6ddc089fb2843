using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using org.ralralor.ma.gui.userControls.userManagement;
using org.ralralor.ma.helpers;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Lets a user who is not an administrator see the own account and change the own password.
    /// The account editor of the Users panel does the work; for such users it locks the name and
    /// type.
    /// </summary>
    public class MyDetails : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private UserEditUC userEditUC;
        private Button saveButton;
        private Button closeButton;

        public MyDetails()
        {
            // The editor reloads the row by USER_ID, so a row holding only the key is enough.
            var key = new DataTable();
            key.Columns.Add("USER_ID", typeof(long));
            this.userEditUC = new UserEditUC(null, key.Rows.Add(SecuritySystem.UserID));
            this.InitializeComponent();
        }

        private void SaveButtonClick(object sender, EventArgs e)
        {
            if (this.userEditUC.Save())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void CloseButtonClick(object sender, EventArgs e)
        {
            this.userEditUC.Cancel();
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.saveButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(486, 262), Name = "saveButton", Size = new Size(75, 23), Text = "Save" };
            this.closeButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(567, 262), Name = "closeButton", Size = new Size(75, 23), Text = "Close" };
            this.saveButton.Click += new EventHandler(this.SaveButtonClick);
            this.closeButton.Click += new EventHandler(this.CloseButtonClick);
            this.userEditUC.Location = new Point(0, 0);
            this.userEditUC.Size = new Size(654, 250);
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(654, 297);
            this.Controls.AddRange(new Control[] { this.userEditUC, this.saveButton, this.closeButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyDetails";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "My Details";
            this.ResumeLayout(false);
        }
    }
}

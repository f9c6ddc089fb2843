/*
 * Modal read-only text viewer: Show builds one, sets the caption and the text, shows it and
 * disposes it when it returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// A message box for long texts: the message sits in a scrollable read-only text box.
    /// </summary>
    public class ScrollableMessageBox : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private TextBox messageTextBox;
        private Button okButton;

        public ScrollableMessageBox()
        {
            this.InitializeComponent();
        }

        public string Message
        {
            set { this.messageTextBox.Text = value; }
        }

        public static void Show(string text, string caption)
        {
            using (var messageBox = new ScrollableMessageBox())
            {
                messageBox.Text = caption;
                messageBox.Message = text;
                messageBox.ShowDialog();
            }
        }

        /// <summary>
        /// WordWrap off with both scroll bars keeps long lines whole and lets them scroll sideways;
        /// the anchors let the box grow with the form, which stays resizable.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageTextBox = new TextBox
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(12, 12),
                Multiline = true,
                Name = "messageTextBox",
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                Size = new Size(460, 300),
                WordWrap = false
            };
            this.okButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.OK, Location = new Point(397, 322), Name = "okButton", Size = new Size(75, 23), Text = "OK" };
            this.SuspendLayout();

            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(484, 357);
            this.Controls.AddRange(new Control[] { this.messageTextBox, this.okButton });
            this.Name = "ScrollableMessageBox";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

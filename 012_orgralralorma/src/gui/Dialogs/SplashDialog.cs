/*
 * Fixed splash form with a title, a status line and a marquee bar; with no control box and no
 * close logic of its own, it relies on its owner to close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Splash screen shown modally while MainForm tests the mapping store connection. MainForm
    /// closes it when the test ends.
    /// </summary>
    public class SplashDialog : Form
    {
        private Label titleLabel;
        private Label statusLabel;
        private ProgressBar progressBar;

        public SplashDialog()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.titleLabel = new Label();
            this.statusLabel = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();

            this.titleLabel.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold);
            this.titleLabel.Location = new Point(12, 20);
            this.titleLabel.Size = new Size(376, 32);
            this.titleLabel.Text = "Mapping Assistant";
            this.titleLabel.TextAlign = ContentAlignment.MiddleCenter;

            this.statusLabel.Location = new Point(12, 64);
            this.statusLabel.Size = new Size(376, 20);
            this.statusLabel.Text = "Connecting to the Mapping Store...";
            this.statusLabel.TextAlign = ContentAlignment.MiddleCenter;

            this.progressBar.Location = new Point(42, 96);
            this.progressBar.Size = new Size(316, 18);
            this.progressBar.Style = ProgressBarStyle.Marquee;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 136);
            this.ControlBox = false;
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "SplashDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}

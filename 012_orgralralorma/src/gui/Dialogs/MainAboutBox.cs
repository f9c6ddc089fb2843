/*
 * Static about dialog whose only runtime value is the version line, read from the executing
 * assembly's version when the box is built.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// About box: product name, version and purpose of the program.
    /// </summary>
    public class MainAboutBox : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private Label productLabel;
        private Label versionLabel;
        private Label descriptionLabel;
        private Button okButton;

        public MainAboutBox()
        {
            this.InitializeComponent();
            // Appended as Version.ToString() gives it, so a four-part assembly version shows all
            // four parts.
            this.versionLabel.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void InitializeComponent()
        {
            this.productLabel = new Label { Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold), Location = new Point(12, 12), Size = new Size(360, 26), Text = "Mapping Assistant" };
            this.versionLabel = new Label { Location = new Point(12, 44), Size = new Size(360, 18) };
            this.descriptionLabel = new Label
            {
                Location = new Point(12, 70),
                Size = new Size(360, 60),
                Text = "Maps the tables of dissemination databases to SDMX structures (dataflows, data structure definitions, codelists) and keeps the mappings in the Mapping Store."
            };
            this.okButton = new Button { DialogResult = DialogResult.OK, Location = new Point(297, 138), Name = "okButton", Size = new Size(75, 23), Text = "OK" };
            this.SuspendLayout();

            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(384, 173);
            this.Controls.AddRange(new Control[] { this.productLabel, this.versionLabel, this.descriptionLabel, this.okButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainAboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About Mapping Assistant";
            this.ResumeLayout(false);
        }
    }
}

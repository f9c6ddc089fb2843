/*
 * Shows a fixed welcome title and a list of the File menu choices, and sets the main form's status
 * bar text to "Ready" when created.
 */
using System.Drawing;
using System.Windows.Forms;

namespace org.ralralor.ma.gui
{
    /// <summary>
    /// Welcome panel that MainForm opens when the setup wizard opened no other panel.
    /// </summary>
    public class InitiationScreen : UserControl
    {
        private Label titleLabel;
        private Label textLabel;

        public InitiationScreen(MainForm mainForm)
        {
            this.InitializeComponent();
            mainForm.StatusBarText = "Ready";
        }

        private void InitializeComponent()
        {
            this.titleLabel = new Label { AutoSize = true, Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold), Location = new Point(24, 24), Text = "Welcome to Mapping Assistant" };
            this.textLabel = new Label
            {
                Location = new Point(26, 64),
                Size = new Size(560, 160),
                Text = "Choose what to work on from the File menu:\r\n\r\n"
                    + "  Manage Categories and Structures - import and organise SDMX structures\r\n"
                    + "  DDB Connections - connections to the dissemination databases\r\n"
                    + "  Datasets - queries on a dissemination database\r\n"
                    + "  Mapping Sets - map the dataset columns to the components of a dataflow\r\n"
                    + "  Settings - program settings"
            };
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.textLabel);
            this.Name = "InitiationScreen";
            this.Size = new Size(620, 260);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

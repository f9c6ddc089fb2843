/*
 * Shows the component details that a ComponentInformationInfo loads, laid out as property
 * categories in an ObjectInformation panel, with a Close button that Escape also triggers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Ui.Controls;
using org.ralralor.ma.gui.userControls.structure;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Shows the details of a DSD component: its type, concept, representation and the rest that
    /// ComponentInformationInfo builds.
    /// </summary>
    public class ComponentInformation : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private readonly ComponentInformationInfo _info;
        private ObjectInformation componentInformation;
        private Button closeButton;

        public ComponentInformation(ComponentInformationInfo info)
        {
            this._info = info;
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Loading runs here rather than in the constructor. A failure is logged and shown,
                // and the dialog closes instead of opening half filled.
                this._info.Load();
                this.componentInformation.DisplayProperties(this._info.ComponentPropertyCategories);
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        private void InitializeComponent()
        {
            this.componentInformation = new ObjectInformation
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AutoScroll = true,
                Location = new Point(12, 12),
                Name = "componentInformation",
                Size = new Size(460, 380)
            };
            this.closeButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel, Location = new Point(397, 402), Name = "closeButton", Size = new Size(75, 23), Text = "Close" };
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(484, 437);
            this.Controls.AddRange(new Control[] { this.componentInformation, this.closeButton });
            this.Name = "ComponentInformation";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Component Information";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Builds the category tree asynchronously and keeps OK disabled until it is complete. The caller
 * hands in the category ids to check before showing the dialog and reads the checked nodes back
 * after OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using org.ralralor.ma.gui.userControls.structure.Tree;
using org.ralralor.ma.helpers;

namespace org.ralralor.ma.gui.userControls.userManagement
{
    /// <summary>
    /// A category tree with check boxes: the categories of a dataflow's categorisations start
    /// checked, and the checked ones are read back on OK.
    /// </summary>
    public class AttachedCategoriesTree : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private AttachToCategoryTree categoryTree1;
        private Button okButton;
        private Button cancelButton;

        public AttachedCategoriesTree()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// System ids of the categories to check; set before the dialog is shown.
        /// </summary>
        public ICollection<long> Categories
        {
            // Copied into a new set, so repeated ids collapse and later changes to the caller's
            // collection do not reach the tree.
            set { this.categoryTree1.Categories = new HashSet<long>(value); }
        }

        public List<NodeTag> CheckedCategories
        {
            get { return this.categoryTree1.CheckedNodes; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Nothing can be checked until the tree is complete.
            this.okButton.Enabled = false;
            // OK comes back only when population completes; if it never does, only Cancel can
            // close the dialog.
            this.categoryTree1.TreePopulateCompleted += (sender, args) => this.okButton.Enabled = true;
            // Runs after the handler is attached, so a completion signal is not missed.
            this.categoryTree1.BeginBuildTreeAsync(LanguageHelper.CurrentLanguage);
        }

        private void InitializeComponent()
        {
            this.categoryTree1 = new AttachToCategoryTree
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(0, 0),
                Name = "categoryTree1",
                Size = new Size(354, 390)
            };
            this.okButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.OK, Location = new Point(186, 400), Name = "okButton", Size = new Size(75, 23), Text = "OK" };
            this.cancelButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel, Location = new Point(267, 400), Name = "cancelButton", Size = new Size(75, 23), Text = "Cancel" };
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(354, 433);
            this.Controls.AddRange(new Control[] { this.categoryTree1, this.okButton, this.cancelButton });
            this.Name = "AttachedCategoriesTree";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Attach Dataflow to Categories";
            this.ResumeLayout(false);
        }
    }
}

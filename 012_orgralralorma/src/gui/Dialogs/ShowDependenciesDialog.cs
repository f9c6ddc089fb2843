/*
 * Shows why an item cannot be removed: SetIdentifier fills the header sentence, and
 * SetDependencies turns a map of record kinds to flat entry lists into a two-level tree with one
 * top node per kind and one child per record.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Lists the records that block the removal of an item, grouped by the kind of record.
    /// </summary>
    public class ShowDependenciesDialog : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private Label messageLabel;
        private TreeView dependenciesTreeView;
        private Button okButton;

        public ShowDependenciesDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets the item that cannot be removed, e.g. "Dataflow \"DF1\"".
        /// </summary>
        public void SetIdentifier(string identifier)
        {
            this.messageLabel.Text = identifier + " cannot be removed because the following items use it:";
        }

        /// <summary>
        /// Shows the dependencies as given by MaGuiDataAdapter.GetDependencies: per kind, the
        /// "column : value" entries of each record, records separated by an empty entry.
        /// </summary>
        public void SetDependencies(Dictionary<string, List<string>> dependencies)
        {
            // BeginUpdate and EndUpdate bracket the rebuild so the tree repaints once; Clear lets
            // the method be called again.
            this.dependenciesTreeView.BeginUpdate();
            this.dependenciesTreeView.Nodes.Clear();
            foreach (var dependency in dependencies)
            {
                TreeNode kindNode = this.dependenciesTreeView.Nodes.Add(dependency.Key);
                var record = new List<string>();
                foreach (string entry in dependency.Value)
                {
                    // Example: "ID : DF1", "VERSION : 1.0", "", "ID : DF2" gives the children "ID
                    // : DF1, VERSION : 1.0" and "ID : DF2".
                    if (entry.Length > 0)
                    {
                        record.Add(entry);
                    }
                    else if (record.Count > 0)
                    {
                        // Repeated empty entries add nothing, since record is empty after the
                        // first one.
                        kindNode.Nodes.Add(string.Join(", ", record));
                        record.Clear();
                    }
                }

                // The last record needs no trailing empty entry; it is flushed here.
                if (record.Count > 0)
                {
                    kindNode.Nodes.Add(string.Join(", ", record));
                }
            }

            this.dependenciesTreeView.ExpandAll();
            this.dependenciesTreeView.EndUpdate();
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label { Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, Location = new Point(12, 9), Size = new Size(400, 32) };
            this.dependenciesTreeView = new TreeView
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(12, 44),
                Name = "dependenciesTreeView",
                Size = new Size(400, 250)
            };
            this.okButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.OK, Location = new Point(337, 303), Name = "okButton", Size = new Size(75, 23), Text = "OK" };
            this.SuspendLayout();

            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(424, 338);
            this.Controls.AddRange(new Control[] { this.messageLabel, this.dependenciesTreeView, this.okButton });
            this.Name = "ShowDependenciesDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dependencies";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Runs a step-by-step dialog built on a tab control whose pages are the steps. Next passes the
 * coming index to loadTab so a subclass can add that page, selects the page if it now exists, then
 * calls nextTab and refreshes the buttons. Back selects the previous page and removes the one that
 * was shown, so loadTab must add it again on the next Next. Finish passes the current index to
 * HandleFinish. startProgressBar and stopProgressBar work as a pair: the first disables the tab
 * control during long work and the second re-enables it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Base of the wizards: a tab control whose pages are the steps, with Back, Next, Finish and
    /// Cancel below. Subclasses add the pages of later steps in loadTab; Back takes the current
    /// page away again.
    /// </summary>
    public class WizardTemplate : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        protected TabControl mastoreTabControl;
        protected TabPage firstTabPage;
        /// <summary>
        /// Second page from the start, holding the Action/Result grid; hideRemoveTabs removes it
        /// along with any later page.
        /// </summary>
        protected TabPage resultsTabPage;
        protected DataGridView resultsdataGridView;
        protected Label label6;
        protected Button backButton;
        protected Button nextButton;
        protected Button finishButton;
        /// <summary>
        /// Set as the form's CancelButton and given DialogResult.Cancel, so clicking it or pressing
        /// Escape closes the dialog with Cancel without a click handler.
        /// </summary>
        private Button cancelButton;
        private Panel buttonsPanel;
        private ProgressBar progressBar;

        public WizardTemplate()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Called by Finish with the index of the current page. By default closes with OK.
        /// </summary>
        protected virtual void HandleFinish(int tabIndex)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Called by Next before the page at tabIndex is shown; adds the page when missing.
        /// </summary>
        protected virtual void loadTab(int tabIndex)
        {
        }

        /// <summary>
        /// Called by Next after the page at tabIndex is shown.
        /// </summary>
        protected virtual void nextTab(int tabIndex)
        {
        }

        /// <summary>
        /// Enables the buttons that fit the current page.
        /// </summary>
        protected virtual void setButtonsState()
        {
            // Index 0 is the first page, so Back is off there and on every later page; an index of
            // -1, with no page selected, also keeps it off.
            this.backButton.Enabled = this.mastoreTabControl.SelectedIndex > 0;
        }

        /// <summary>
        /// Leaves only the first page; later pages are added step by step.
        /// </summary>
        protected void hideRemoveTabs()
        {
            // Pages are removed from the end so the indices of the rest never shift; with 3 pages,
            // index 2 goes and then index 1. With one page or none the loop does nothing.
            while (this.mastoreTabControl.TabPages.Count > 1)
            {
                this.mastoreTabControl.TabPages.RemoveAt(this.mastoreTabControl.TabPages.Count - 1);
            }
        }

        protected void startProgressBar()
        {
            this.Cursor = Cursors.WaitCursor;
            this.mastoreTabControl.Enabled = false;
            this.progressBar.Visible = true;
        }

        protected void stopProgressBar()
        {
            this.Cursor = Cursors.Default;
            this.mastoreTabControl.Enabled = true;
            this.progressBar.Visible = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Every selection change, including those made by Next and Back, refreshes the
            // buttons; the check skips the moment when no page is selected.
            this.mastoreTabControl.SelectedIndexChanged += (sender, args) =>
            {
                if (this.mastoreTabControl.SelectedTab != null)
                {
                    this.setButtonsState();
                }
            };
        }

        private void NextButtonClick(object sender, EventArgs e)
        {
            // loadTab receives the index before the bounds check so it can add that page. On page
            // 0 with one page, index is 1: if loadTab adds a page, TabCount becomes 2 and page 1
            // is selected; otherwise the selection stays where it was.
            int index = this.mastoreTabControl.SelectedIndex + 1;
            this.loadTab(index);
            if (index < this.mastoreTabControl.TabCount)
            {
                this.mastoreTabControl.SelectedIndex = index;
            }

            // nextTab runs even when no page was added, and then gets an index equal to TabCount.
            this.nextTab(index);
            this.setButtonsState();
        }

        private void BackButtonClick(object sender, EventArgs e)
        {
            int index = this.mastoreTabControl.SelectedIndex;
            if (index > 0)
            {
                // The page is taken before the selection moves, because SelectedTab would then be
                // the previous page; removing it afterwards means the selected page is never the
                // one removed.
                TabPage page = this.mastoreTabControl.SelectedTab;
                this.mastoreTabControl.SelectedIndex = index - 1;
                this.mastoreTabControl.TabPages.Remove(page);
            }

            this.setButtonsState();
        }

        private void FinishButtonClick(object sender, EventArgs e)
        {
            // Passes -1 when no page is selected.
            this.HandleFinish(this.mastoreTabControl.SelectedIndex);
        }

        private void InitializeComponent()
        {
            this.mastoreTabControl = new TabControl();
            this.firstTabPage = new TabPage();
            this.resultsTabPage = new TabPage();
            this.resultsdataGridView = new DataGridView();
            this.label6 = new Label();
            this.buttonsPanel = new Panel();
            this.progressBar = new ProgressBar { Location = new Point(8, 10), Size = new Size(120, 18), Style = ProgressBarStyle.Marquee, Visible = false };
            this.backButton = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, Enabled = false, Location = new Point(231, 8), Name = "backButton", Size = new Size(75, 23), Text = "< Back" };
            this.nextButton = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(312, 8), Name = "nextButton", Size = new Size(75, 23), Text = "Next >" };
            this.finishButton = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(393, 8), Name = "finishButton", Size = new Size(75, 23), Text = "Finish", Visible = false };
            this.cancelButton = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, DialogResult = DialogResult.Cancel, Location = new Point(474, 8), Name = "cancelButton", Size = new Size(75, 23), Text = "Cancel" };
            this.backButton.Click += new EventHandler(this.BackButtonClick);
            this.nextButton.Click += new EventHandler(this.NextButtonClick);
            this.finishButton.Click += new EventHandler(this.FinishButtonClick);
            this.mastoreTabControl.SuspendLayout();
            this.firstTabPage.SuspendLayout();
            this.resultsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.resultsdataGridView).BeginInit();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();

            this.mastoreTabControl.Controls.Add(this.firstTabPage);
            this.mastoreTabControl.Controls.Add(this.resultsTabPage);
            this.mastoreTabControl.Dock = DockStyle.Fill;
            this.mastoreTabControl.Name = "mastoreTabControl";

            this.firstTabPage.Controls.Add(this.label6);
            this.firstTabPage.Name = "firstTabPage";
            this.firstTabPage.Padding = new Padding(3);
            this.firstTabPage.Text = "Welcome";
            this.firstTabPage.UseVisualStyleBackColor = true;

            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
            this.label6.Location = new Point(26, 18);
            this.label6.Name = "label6";
            this.label6.Text = "Welcome";

            this.resultsTabPage.Controls.Add(this.resultsdataGridView);
            this.resultsTabPage.Name = "resultsTabPage";
            this.resultsTabPage.Padding = new Padding(3);
            this.resultsTabPage.Text = "Results";
            this.resultsTabPage.UseVisualStyleBackColor = true;

            this.resultsdataGridView.AllowUserToAddRows = false;
            this.resultsdataGridView.AllowUserToDeleteRows = false;
            this.resultsdataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.resultsdataGridView.Columns.Add("actionColumn", "Action");
            this.resultsdataGridView.Columns.Add("resultColumn", "Result");
            this.resultsdataGridView.Dock = DockStyle.Fill;
            this.resultsdataGridView.Name = "resultsdataGridView";
            this.resultsdataGridView.ReadOnly = true;
            this.resultsdataGridView.RowHeadersVisible = false;

            this.buttonsPanel.Controls.AddRange(new Control[] { this.progressBar, this.backButton, this.nextButton, this.finishButton, this.cancelButton });
            this.buttonsPanel.Dock = DockStyle.Bottom;
            this.buttonsPanel.Size = new Size(555, 39);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(555, 331);
            this.Controls.Add(this.mastoreTabControl);
            this.Controls.Add(this.buttonsPanel);
            this.MinimizeBox = false;
            this.Name = "WizardTemplate";
            this.StartPosition = FormStartPosition.CenterParent;
            this.mastoreTabControl.ResumeLayout(false);
            this.firstTabPage.ResumeLayout(false);
            this.firstTabPage.PerformLayout();
            this.resultsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.resultsdataGridView).EndInit();
            this.buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

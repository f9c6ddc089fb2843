namespace org.ralralor.ma.gui.userControls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using org.ralralor.ma.helpers;

    /// <summary>
    ///     The base 2 panel uc.
    /// </summary>
    public partial class Base2PanelUC : UserControl
    {
        /// <summary>
        ///     The is editable.
        /// </summary>
        private bool _isEditable = true;

        /// <summary>
        ///     The is entered.
        /// </summary>
        private bool _isEntered;

        /// <summary>
        ///     The detail form.
        /// </summary>
        private IDetailForm detailForm;

        /// <summary>
        ///     The main controller of the application
        /// </summary>
        private readonly MainForm mainForm;

        /// <summary>
        ///     The unsaved.
        /// </summary>
        private bool unsaved;

        /// <summary>
        ///     Initializes a new instance of the <see cref="Base2PanelUC" /> class.
        /// </summary>
        public Base2PanelUC()
        {
            this.InitializeComponent();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Base2PanelUC" /> class.
        /// </summary>
        /// <param name="mainForm">
        ///     The main Form.
        /// </param>
        public Base2PanelUC(MainForm mainForm)
        {
            // The main form is stored before InitializeComponent so that early progress can show
            // on its status bar while the child controls are built.
            this.mainForm = mainForm;
            mainForm.StatusProgressBar = 5;
            mainForm.StatusBarText = @"Initialising Components..";
            this.InitializeComponent();
            // Save and Close stay hidden until SetDetailsControl puts an editor in the right pane.
            saveButton.Visible = false;
            closeButton.Visible = false;
        }

        /// <summary>
        ///     Gets or sets the group box text.
        /// </summary>
        public string GroupBoxText
        {
            get
            {
                // Returns null rather than throwing if read before InitializeComponent has created
                // the group box.
                return this.treeGroupBox != null ? this.treeGroupBox.Text : null;
            }

            set
            {
                if (this.treeGroupBox != null)
                {
                    this.treeGroupBox.Text = value;
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is editable.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return this._isEditable;
            }

            set
            {
                this._isEditable = value;
                // Turning editing off hides both buttons at once. Turning it back on does not show
                // them; they reappear only on the next SetDetailsControl.
                if (!value)
                {
                    this.saveButton.Visible = false;
                    this.closeButton.Visible = false;
                }
            }
        }

        /// <summary>
        ///     Gets or sets the Status of the Status Bar.
        /// </summary>
        public string StatusBarText
        {
            get
            {
                // Without a main form, as with the parameterless constructor, this reads null and
                // writes are dropped.
                return this.mainForm != null ? this.mainForm.StatusBarText : null;
            }

            set
            {
                if (this.mainForm != null)
                {
                    this.mainForm.StatusBarText = value;
                }
            }
        }

        /// <summary>
        ///     Gets or sets the Status of the Status Bar.
        /// </summary>
        public int StatusProgressBar
        {
            get
            {
                // Without a main form this reads 0 and writes are dropped.
                return this.mainForm != null ? this.mainForm.StatusProgressBar : 0;
            }

            set
            {
                if (this.mainForm != null)
                {
                    this.mainForm.StatusProgressBar = value;
                }
            }
        }

        /// <summary>
        ///     Return true if the element has data that have been changed but have not yet been saved
        /// </summary>
        public bool IsUnsaved()
        {
            return this.unsaved;
        }

        /// <summary>
        ///     Refresh the navigation tree...
        /// </summary>
        public virtual void RefreshNavigation()
        {
            this.FillNavigationControlWithData();
        }

        /// <summary>
        ///     The clear details control.
        /// </summary>
        protected void ClearDetailsControl()
        {
            // Unhooked before disposal so that a late Changed event from the old editor cannot
            // mark this panel unsaved. The unsaved flag itself is not reset here; callers do that.
            if (this.detailForm != null)
            {
                this.detailForm.Changed -= this.Base2PanelUC_Changed;
            }

            this.detailFormSplitContainer.Panel1.Controls.Clear();
            var userControl = this.detailForm as UserControl;
            if (userControl != null)
            {
                userControl.Dispose();
            }

            this.detailForm = null;
            this.saveButton.Visible = false;
            this.closeButton.Visible = false;
        }

        /// <summary>
        ///     The fill navigation control with data.
        /// </summary>
        /// <exception cref="NotImplementedException">
        /// </exception>
        protected virtual void FillNavigationControlWithData()
        {
            // Subclasses must override this. OnLoad calls it at run time, so a subclass that does
            // not override it throws when loaded.
            throw new NotImplementedException("Must Implement this method in order to fill our navigation control with data.");
        }

        /// <summary>
        ///     Checks any user contol in the UI has any pending changes.
        /// </summary>
        /// <returns></returns>
        protected virtual bool HasPendingChanges()
        {
            // Reports pending changes only when validating the parent form's enabled children
            // fails. It returns false when there is no editor or no parent form.
            bool retVal = false;

            if (this.detailForm != null && this.ParentForm != null)
            {
                if (!this.ParentForm.ValidateChildren(ValidationConstraints.Enabled))
                {
                    retVal = true;
                    var control = this.detailForm as Control;
                    if (control != null)
                    {
                        // Focus goes back to the editor so the failing input is in view.
                        control.Focus();
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        ///     The on load.
        /// </summary>
        /// <param name="e">
        ///     The e.
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Skipped in the designer, where the base method would throw.
            if (!this.DesignMode)
            {
                this.FillNavigationControlWithData();
            }
        }

        /// <summary>
        ///     The set details control.
        /// </summary>
        /// <param name="c">
        ///     The c.
        /// </param>
        /// <exception cref="Exception">
        /// </exception>
        protected void SetDetailsControl(Control c)
        {
            if (this.detailForm != null)
            {
                // Any current editor is unhooked and disposed before the new one is added.
                this.ClearDetailsControl();
            }

            // Only IDetailForm controls are accepted, because Save, Cancel and change tracking go
            // through that interface. If the check fails, the previous editor has already been
            // cleared.
            if (c is IDetailForm)
            {
                this.detailFormSplitContainer.Panel1.Controls.Add(c);
                c.Dock = DockStyle.Fill;
                this.detailForm = (IDetailForm)c;
                this.detailForm.Changed += this.Base2PanelUC_Changed;
                // Save is shown but stays disabled until an edit counts as unsaved.
                if (this.IsEditable)
                {
                    this.saveButton.Visible = true;
                    this.closeButton.Visible = true;
                }

                c.Focus();
            }
            else
            {
                throw new Exception("Only Controls that implement IDetailForm can be added in the right panel.");
            }
        }

        /// <summary>
        ///     The set navigation control.
        /// </summary>
        /// <param name="c">
        ///     The c.
        /// </param>
        /// <param name="text">
        ///     The text.
        /// </param>
        protected void SetNavigationControl(Control c, string text)
        {
            this.treeGroupBox.Text = text;
            this.treeGroupBox.Controls.Add(c);
            c.Dock = DockStyle.Fill;
        }

        /// <summary>
        ///     The set unsaved.
        /// </summary>
        /// <param name="isUnsave">
        ///     The is unsave.
        /// </param>
        protected virtual void SetUnsaved(bool isUnsave)
        {
            // A change counts only after the user has entered the editor panel, so Changed events
            // raised before that leave the panel saved. _isEntered is never cleared, so later
            // editors count changes at once.
            this.unsaved = isUnsave && this._isEntered;
            this.saveButton.Enabled = this.unsaved && this._isEntered;
        }

        /// <summary>
        ///     The show loose changes message.
        /// </summary>
        /// <returns>
        ///     The System.Boolean.
        /// </returns>
        private static bool ShowLooseChangesMessage()
        {
            // Returns true when the user answers No, which means keep the edits and abort the
            // action.
            return MessageBox.Show(@"There are unsaved changes. Are you sure you want to lose them ?", @"Unsaved changes", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes;
        }

        /// <summary>
        ///     The base 2 panel uc_ changed.
        /// </summary>
        /// <param name="source">
        ///     The source.
        /// </param>
        private void Base2PanelUC_Changed(object source)
        {
            this.SetUnsaved();
        }

        /// <summary>
        ///     The base 2 panel uc_ load.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void Base2PanelUC_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                // Needed by mono to calculate correct size
                if (this.Parent != null)
                {
                    this.Size = this.Parent.Size;
                }

                this.Dock = DockStyle.Fill;
                this.masterSplitContainer.AutoSize = true;
                // The split container is sized 3 pixels smaller on each axis before docking; for
                // example, 700x491 gives 697x488.
                this.masterSplitContainer.Size = new System.Drawing.Size(this.Size.Width - 3, this.Size.Height - 3);
                this.masterSplitContainer.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        ///     The base 2 panel uc_ resize.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void Base2PanelUC_Resize(object sender, EventArgs e)
        {
            if (!this.DesignMode && this.Parent != null)
            {
                // Resizing only when the size differs stops the Size assignment below from
                // re-entering this handler without end.
                if (!this.Size.Equals(this.Parent.Size))
                {
                    // Layout is suspended so that both size changes are laid out together.
                    this.SuspendLayout();
                    this.Size = this.Parent.Size;
                    this.masterSplitContainer.Size = new System.Drawing.Size(this.Size.Width - 3, this.Size.Height - 3);
                    this.PerformLayout();
                    this.ResumeLayout(false);
                }
            }
        }

        /// <summary>
        ///     The close button_ click.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void closeButton_Click(object sender, EventArgs e)
        {
            if (this.ParentForm != null)
            {
                // The prompt is shown only when hosted on a form with unsaved edits. Answering No
                // leaves the editor open.
                if (this.IsUnsaved())
                {
                    if (ShowLooseChangesMessage())
                    {
                        return;
                    }
                }
            }

            // The flag is cleared first so that the Validating handler will not ask again for this
            // editor.
            this.SetUnsaved(false);
            this.detailForm.Cancel();
            this.ClearDetailsControl();
        }

        /// <summary>
        ///     The detail form split container_ validating.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void detailFormSplitContainer_Validating(object sender, CancelEventArgs e)
        {
            // Answering No cancels validation and keeps focus in the editor. Answering Yes clears
            // the editor without calling its Cancel.
            if (this.IsUnsaved())
            {
                if (ShowLooseChangesMessage())
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                    this.SetUnsaved(false);
                    this.ClearDetailsControl();
                }
            }
        }

        /// <summary>
        ///     The hide toolstrip button 1_ click.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void hidetoolStripButton1_Click(object sender, EventArgs e)
        {
            // Collapsing the tree pane also hides its toolbar, so the show button on the detail
            // toolbar is the only way back.
            this.masterSplitContainer.Panel1Collapsed = true;
            this.showToolStripButton.Visible = true;
        }

        /// <summary>
        ///     The save button_ click.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // Only a successful save clears the flag and reloads the tree. On false, Save stays
            // enabled.
            if (this.detailForm.Save())
            {
                this.SetUnsaved(false);
                this.closeButton.Select();
                this.RefreshNavigation();
            }
        }

        /// <summary>
        ///     The set unsaved.
        /// </summary>
        private void SetUnsaved()
        {
            this.SetUnsaved(true);
        }

        /// <summary>
        ///     The show toolstrip button_ click.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void showToolStripButton_Click(object sender, EventArgs e)
        {
            this.masterSplitContainer.Panel1Collapsed = false;
            this.showToolStripButton.Visible = false;
        }

        /// <summary>
        ///     The split container 1_ panel 1_ enter.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void splitContainer1_Panel1_Enter(object sender, EventArgs e)
        {
            // Arms change tracking for SetUnsaved.
            this._isEntered = true;
        }
    }
}

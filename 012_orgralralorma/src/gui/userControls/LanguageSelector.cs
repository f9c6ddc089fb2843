using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Ralralor.Ma.Helpers;
using org.ralralor.ma.Controller;
using org.ralralor.ma.helpers;
using org.ralralor.ma.store;
using org.ralralor.ma.store.maTableAdapters;
using Properties = org.ralralor.ma.Properties.Settings;

namespace org.ralralor.ma.gui.userControls
{
	using System.Collections.Generic;

	/// <summary>
	/// ComboBox for selecting language. Also subscribes to events of <see cref="LanguageHelper"/> and 
	/// updates its datawhen a new mapping store is connected
	/// </summary>
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
	public class LanguageSelector : ToolStripControlHost
    {
	    /// <summary>
	    /// The language control combo box
	    /// </summary>
	    private readonly ComboBox cmb = new ComboBox();

	    /// <summary>
	    /// The control panel
	    /// </summary>
	    private readonly FlowLayoutPanel controlPanel;

	    /// <summary>
	    /// True if events should not be handled
	    /// </summary>
	    private bool _stopEvents;

	    /// <summary>
	    /// Initializes a new instance of the <see cref="LanguageSelector" /> class.
	    /// </summary>
	    public LanguageSelector()
            : base(new FlowLayoutPanel())
        {
            // The base constructor is given a new FlowLayoutPanel and Control returns that same
            // panel, so this cast always succeeds.
            controlPanel = (FlowLayoutPanel)this.Control;
            controlPanel.BackColor = Color.Transparent;
            //will auto-select width of contained flow layout panel
            cmb.AutoSize = true;
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;

            controlPanel.Controls.Add(cmb);

            // On first run, or with no connection string, the combo stays empty until
            // LanguageSelectorMustReloadData calls InitCombo.
            if (   !Properties.Default.firstRun
				&& MappingStoreDbManager.HasConnectionString())
            {
                InitCombo();
            }

            // These LanguageHelper events are reached through the type, so they keep this instance
            // referenced until the Disposed handler detaches them.
            LanguageHelper.CurrentLanguageChanged += this.LanguageHelper_CurrentLanguageChanged;
            LanguageHelper.LanguageSelectorMustReloadData += this.LanguageHelper_LanguageSelectorMustReloadData;
            this.Disposed += this.LanguageSelector_Disposed;
        }

	    /// <summary>Subscribe events of combo box</summary>
	    /// <param name="control">The ComboBox.</param>
	    protected override void OnSubscribeControlEvents(Control control)
        {
            base.OnSubscribeControlEvents(control);
            // Attached and detached in matching overrides, so the combo's handler is hooked only
            // while the host is subscribed.
            cmb.SelectedIndexChanged += this.cmb_SelectedIndexChanged;
        }

	    /// <summary>Un-subscribe events of combo box</summary>
	    /// <param name="control">The ComboBox.</param>
	    protected override void OnUnsubscribeControlEvents(Control control)
        {
            base.OnUnsubscribeControlEvents(control);
            cmb.SelectedIndexChanged -= this.cmb_SelectedIndexChanged;
        }

	    /// <summary>Handles the SelectedIndexChanged event of the cmb control.</summary>
	    /// <param name="sender">The source of the event.</param>
	    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
	    private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_stopEvents)
            {
                // Passing this as sender lets LanguageHelper_CurrentLanguageChanged skip the echo
                // of its own change.
                LanguageHelper.SetCurrentLanguage(this, cmb.SelectedValue.ToString());
            }
        }

	    /// <summary>Initializes the language combo box. Gets the languages from the table LOCALISED_STRING</summary>
	    private void InitCombo()
        {
            // In the designer there is no mapping store to query, so the combo is left unbound.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                DataTable dtLangs = new DataTable();

                // A DbException is only logged; the combo is then bound to the empty table and
                // lists no languages.
                try
                {
                    if (MappingStoreDbManager.Connection != null)
                    {
                        using (MaGuiDataAdapter aLocalisedStringDataAdapter = new MaGuiDataAdapter(false, "LOCALISED_STRING"))
                        {
                            List<MaGuiParameter> parameters = new List<MaGuiParameter>();
                            aLocalisedStringDataAdapter.CustomFill(dtLangs, "SELECT DISTINCT LANGUAGE FROM LOCALISED_STRING", parameters);
                        }
                    }
                }
                catch (DbException exc)
                {
                    LogHelper.Write(exc);
                }

                // Rebinding raises SelectedIndexChanged; without the flag, binding would set the
                // current language to the first row before the real value is selected.
                this._stopEvents = true;

                // A private BindingContext keeps the combo's position apart from other controls
                // bound to the same view.
                cmb.BindingContext = new BindingContext();
                cmb.DisplayMember = "LANGUAGE";
                cmb.ValueMember   = "LANGUAGE";
                cmb.DataSource = dtLangs.DefaultView;
                cmb.SelectedValue = LanguageHelper.CurrentLanguage;

                this._stopEvents = false;
            }
        }

	    /// <summary>
	    /// Handles the <see cref="LanguageHelper.CurrentLanguageChanged" /> event to update the combo box
	    /// </summary>
	    /// <param name="sender">The source of the event.</param>
	    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
	    private void LanguageHelper_CurrentLanguageChanged(object sender, EventArgs e)
        {
            // Only changes made elsewhere are mirrored; this selector's own change is already
            // shown.
            if (!sender.Equals(this))
            {
                // Suppressed so that mirroring the new value does not call SetCurrentLanguage
                // again.
                _stopEvents = true;
                cmb.SelectedValue = LanguageHelper.CurrentLanguage;
                _stopEvents = false;
            }
        }

	    /// <summary>Handles the <see cref="LanguageHelper.LanguageSelectorMustReloadData" /> event.</summary>
	    /// <param name="sender">The source of the event.</param>
	    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
	    private void LanguageHelper_LanguageSelectorMustReloadData(object sender, EventArgs e)
        {
            InitCombo();
        }

	    /// <summary>Handles the <see cref="Control.Disposed" /> event of the LanguageSelector control.</summary>
	    /// <param name="sender">The source of the event.</param>
	    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
	    private void LanguageSelector_Disposed(object sender, EventArgs e)
        {
            LanguageHelper.CurrentLanguageChanged -= this.LanguageHelper_CurrentLanguageChanged;
            LanguageHelper.LanguageSelectorMustReloadData -= this.LanguageHelper_LanguageSelectorMustReloadData;
        }
    }
}

namespace org.ralralor.ma.gui.userControls
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using org.ralralor.ma.Controller;
    using org.ralralor.ma.helpers;
    using org.ralralor.ma.store.maTableAdapters;

    /// <summary>
    ///     Class that implements a custom language chooser control
    /// </summary>
    public class LanguageChooser : ComboBox
    {
        /// <summary>
        ///     The fail safe lang.
        /// </summary>
        private const string FailSafeLang = "en";

        /// <summary>
        ///     The i is updating data source.
        /// </summary>
        private bool _iIsUpdatingDataSource;

        /// <summary>
        ///     Hold the Languages that exist in the mapping store
        /// </summary>
        private System.Collections.Generic.ICollection<string> arLanguagesExistInMs = new System.Collections.Generic.List<string>();

        /// <summary>
        ///     Initializes a new instance of the <see cref="LanguageChooser" /> class.
        /// </summary>
        public LanguageChooser()
        {
            // Handlers are attached only after InitCombo, so the initial binding and selection
            // raise no LanguageChanged.
            this.InitCombo();
            this.SelectedIndexChanged += this.cmb_SelectedIndexChanged;
            LostFocus += LanguageChooser_LostFocus;
        }

        /// <summary>
        ///     The language changed event
        /// </summary>
        public event EventHandler LanguageChanged;

        /// <summary>
        ///     Gets or sets the current language
        /// </summary>
        /// <value>
        ///     The language.
        /// </value>
        public string Language
        {
            get
            {
                // Falls back to "en" when nothing is selected, for example at design time.
                return this.SelectedValue != null ? this.SelectedValue.ToString() : FailSafeLang;
            }

            set
            {
                this.SelectedValue = value;
            }
        }

        /// <summary>
        ///     Gets or sets the previous language
        /// </summary>
        public string PreviousLanguage { get; set; }

        /// <summary>
        ///     Use to mark the languages that already exist in the Mapping store
        /// </summary>
        /// <param name="langs">The list of languages that exist in the Mapping store</param>
        public void MarkLanguages(System.Collections.Generic.ICollection<string> langs)
        {
            // Keeps the caller's collection itself rather than a copy, so later changes to it show
            // on the next redraw.
            this.arLanguagesExistInMs = langs;
            this.Update();
        }

        /// <summary>
        ///     Function to draw the combo list
        /// </summary>
        /// <param name="e">Event Argument</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            e.DrawBackground();
            Brush myBrush;
            var tFont = this.Font;
            string iItem = string.Empty;

            // Items that are not DataRowView are drawn with empty text.
            if (e.Index >= 0 && this.Items[e.Index] is DataRowView)
            {
                iItem = ((DataRowView)this.Items[e.Index]).Row["LANGUAGE"].ToString();
            }

            bool bMarked = false;

            // The selected item is drawn plain white. Marking applies only to unselected items.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // The item is currently selected in the control.
                myBrush = Brushes.White;
            }
            else
            {
                // Matching is exact and case-sensitive.
                foreach (var s in this.arLanguagesExistInMs)
                {
                    if (iItem == s)
                    {
                        bMarked = true;
                    }
                }

                if (bMarked)
                {
                    myBrush = Brushes.Green;
                    tFont = new Font(tFont, FontStyle.Bold);
                    e.Graphics.FillRectangle(
                        new SolidBrush(Color.LightGray), 
                        e.Bounds);
                }
                else
                {
                    myBrush = Brushes.Black;
                }
            }

            // Draw the current item text
            e.Graphics.DrawString(iItem, tFont, myBrush, e.Bounds.X, e.Bounds.Y);
        }

        /// <summary>
        ///     Selected Index changed event handler
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The event args</param>
        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // PreviousLanguage is updated after the event is raised, so handlers can still read
            // the old value from it.
            if (!this._iIsUpdatingDataSource)
            {
                this.OnLanguageChanged();
                this.PreviousLanguage = this.Language;
            }
        }

        /// <summary>
        ///     Handles the complex logic of initializing the control
        /// </summary>
        private void InitCombo()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                var metadataDb = MappingStoreDbManager.Connection;

                var languagesTable = new DataTable();
                var dmaLanguages = new MaGuiDataAdapter(true, "LOCALISED_STRING");

                // Every distinct stored language is listed. An empty store gets a single "en" row,
                // so the list is never empty.
                dmaLanguages.CustomFill(languagesTable, "SELECT DISTINCT LANGUAGE FROM LOCALISED_STRING", new System.Collections.Generic.List<MaGuiParameter>());

                if (languagesTable.Rows.Count == 0)
                {
                    var nr = languagesTable.NewRow();

                    nr["LANGUAGE"] = FailSafeLang;

                    languagesTable.Rows.Add(nr);
                }

                this._iIsUpdatingDataSource = true;
                var iCurrentLanguage = LanguageHelper.CurrentLanguage;

                // Its own BindingContext keeps this combo's position independent of the parent's
                // context.
                this.BindingContext = new BindingContext();
                this.DisplayMember = "LANGUAGE";
                this.ValueMember = "LANGUAGE";

                this.DataSource = languagesTable.DefaultView;
                this.SelectedValue = iCurrentLanguage;
                // DropDown lets the user type a language that is not listed; LostFocus then adds
                // it.
                this.DropDownStyle = ComboBoxStyle.DropDown;
                this.DrawMode = DrawMode.OwnerDrawFixed;
                this._iIsUpdatingDataSource = false;
                this.PreviousLanguage = iCurrentLanguage;
            }
        }

        /// <summary>
        ///     Event Handler raised when the Language Chooser loses the focus
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event Arguments</param>
        private void LanguageChooser_LostFocus(object sender, EventArgs e)
        {
            // Typed text is trimmed and lower-cased before comparison, so " FR " becomes "fr".
            // Over 50 characters, the previous language is restored.
            var iEnteredLanguage = this.Text.Trim().ToLower();
            if (iEnteredLanguage.Length > 50)
            {
                MessageBox.Show("Language characters are too many... Please insert less characters.");
                this.SelectedValue = this.PreviousLanguage;
            }
            else if (iEnteredLanguage.Length == 0)
            {
                this.SelectedValue = this.PreviousLanguage;
            }
            else
            {
                var langExist = this.WrittenTextExistInList(iEnteredLanguage);

                if (!this._iIsUpdatingDataSource && !langExist)
                {
                    this._iIsUpdatingDataSource = true;
                    // The new language is added only to the in-memory view. The flag mutes
                    // SelectedIndexChanged, so LanguageChanged is raised once, explicitly, below.
                    var nrw = ((DataView)this.DataSource).AddNew();
                    nrw["LANGUAGE"] = iEnteredLanguage;
                    this.SelectedItem = nrw;
                    this.Update();
                    this._iIsUpdatingDataSource = false;
                    this.OnLanguageChanged();
                    this.PreviousLanguage = this.Language;
                }
                else if (!this._iIsUpdatingDataSource && langExist && this.PreviousLanguage != iEnteredLanguage)
                {
                    // Selecting an existing different language raises LanguageChanged through
                    // SelectedIndexChanged.
                    this.SelectedValue = iEnteredLanguage;
                }
            }
        }

        /// <summary>
        ///     Raises the Language changed event
        /// </summary>
        private void OnLanguageChanged()
        {
            if (this.LanguageChanged != null)
            {
                this.LanguageChanged(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Checks to see if the language entered exist in the mapping store
        /// </summary>
        /// <param name="languageEntered">The language that the user entered in the combo</param>
        /// <returns>True if the language exist in the comboBox</returns>
        private bool WrittenTextExistInList(string languageEntered)
        {
            foreach (DataRowView i in this.Items)
            {
                // Rows with null or DBNull LANGUAGE are skipped.
                if (i["LANGUAGE"] != null && i["LANGUAGE"] != System.DBNull.Value && languageEntered == i["LANGUAGE"].ToString())
                {
                    return true;
                }
            }

            return false;
        }
    }
}

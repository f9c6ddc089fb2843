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
    /// User Control for Language Selecting using listbox and not combo box.
    /// </summary>
    public class LanguageChooserList : ListBox
    {
        /// <summary>
        ///     The fail safe lang.
        /// </summary>
        private const string FailSafeLang = "en";

        /// <summary>
        ///     The is updating data source.
        /// </summary>
        private bool _isUpdatingDataSource;

        /// <summary>
        /// The languages existing in Mapping Store
        /// </summary>
        private System.Collections.Generic.ICollection<string> _arLanguagesExistInMs = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageChooserList"/> class.
        /// </summary>
        public LanguageChooserList()
        {
            // Handlers are attached only after InitListBox, so the initial binding raises no
            // LanguageChanged.
            InitListBox();
            this.SelectedIndexChanged += this.CmbSelectedIndexChanged;
        }

        /// <summary>
        ///     The on language change.
        /// </summary>
        public event EventHandler LanguageChanged;

        /// <summary>
        ///     Gets or sets the language.
        /// </summary>
        public string Language
        {
            get
            {
                // Unlike the combo, this falls back to LanguageHelper.CurrentLanguage rather than
                // "en".
                return this.SelectedValue != null ? this.SelectedValue.ToString() : LanguageHelper.CurrentLanguage;
            }

            set
            {
                this.SelectedValue = value;
            }
        }

        /// <summary>
        ///     Gets or sets the previous language.
        /// </summary>
        public string PreviousLanguage { get; set; }

        /// <summary>
        /// The get list.
        /// </summary>
        /// <param name="type">
        /// The type of item that we are accessing
        /// </param>
        /// <param name="id">
        /// The ID of item
        /// </param>
        public void GetList(string type, long id)
        {
            var metadataDb = MappingStoreDbManager.Connection;
            var dt = new DataTable();
            var paramList = new System.Collections.Generic.List<MaGuiParameter>();

            var ds = new MaGuiDataAdapter(true, "LOCALISED_STRING");

            // Only "CategoryDialog" and "DataFlowDialog" query the store. Any other type leaves
            // the table empty, so the list shows only "en".
            if (type == "CategoryDialog")
            {
                // The id is passed as an Int64 parameter, not spliced into the SQL.
                paramList.Add(new MaGuiParameter("item_id", DbType.Int64, id));
                ds.CustomFill(dt, "SELECT DISTINCT LANGUAGE FROM LOCALISED_STRING WHERE ITEM_ID = @item_id", paramList);
            }
            else if (type == "DataFlowDialog")
            {
                paramList.Add(new MaGuiParameter("art_id", DbType.Int64, id));

                ds.CustomFill(dt, "SELECT DISTINCT LANGUAGE FROM LOCALISED_STRING WHERE ART_ID = @art_id", paramList);
            }

            if (dt.Rows.Count == 0)
            {
                // This case should not happened.
                if (!dt.Columns.Contains("LANGUAGE"))
                {
                    dt.Columns.Add("LANGUAGE", typeof(string));
                }

                var nr = dt.NewRow();

                nr["LANGUAGE"] = FailSafeLang;

                dt.Rows.Add(nr);
            }

            // Rebinding here does not set the updating flag, so the selection changes it makes can
            // reach LanguageChanged.
            this.DataSource = dt.DefaultView;

            // Selects the first returned language, or "en" when nothing matched.
            this.SelectedValue = dt.Rows[0][0];

            this.Update();
        }

        /// <summary>
        /// Mark languages that are already existing in the languages list
        /// </summary>
        /// <param name="langs">
        /// The languages that we are considering existing in Mapping Assistant Database
        /// </param>
        public void MarkLanguages(System.Collections.Generic.ICollection<string> langs)
        {
            this._arLanguagesExistInMs = langs;
            this.Update();
        }
        /// <summary>
        /// Method to draw the combo list items
        /// </summary>
        /// <param name="e">
        /// Event Arguments
        /// </param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // An index of -1 means there is no item to draw, so nothing is painted.
            if (e.Index >= 0)
            {
                base.OnDrawItem(e);
                e.DrawBackground();
                Brush myBrush;
                var tFont = this.Font;
                string iItem = string.Empty;
                var dataRowView = Items[e.Index] as DataRowView;
                
                if (dataRowView != null)
                {
                    iItem = dataRowView.Row["LANGUAGE"].ToString();
                }

                bool bMarked = false;

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    // The item is currently selected in the control.
                    myBrush = Brushes.White;
                }
                else
                {
                    // Matching is exact and case-sensitive.
                    foreach (var s in this._arLanguagesExistInMs)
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
        }

        /// <summary>
        ///     The cmb_ selected index changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void CmbSelectedIndexChanged(object sender, EventArgs e)
        {
            // PreviousLanguage is updated after the event is raised, so handlers can still read
            // the old value from it.
            if (!this._isUpdatingDataSource)
            {
                this.OnLanguageChanged();
                this.PreviousLanguage = this.Language;
            }
        }

        /// <summary>
        /// Handle the complex Listbox code logic
        /// </summary>
        private void InitListBox()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                var metadataDb = MappingStoreDbManager.Connection;

                var languagesTable = new DataTable();
                var dmaLanguages = new MaGuiDataAdapter(true, "LOCALISED_STRING");
                // All stored languages are read only to test whether any exist. They are not bound
                // to the list.
                dmaLanguages.CustomFill(languagesTable, "SELECT DISTINCT LANGUAGE FROM LOCALISED_STRING", new System.Collections.Generic.List<MaGuiParameter>());

                DataTable dLanguages = new DataTable();
                dLanguages.Columns.Add("LANGUAGE", typeof(string));
                DataRow nrw = dLanguages.NewRow();
                var iCurrentLanguage = LanguageHelper.CurrentLanguage;

                // The list starts with one row: "en" when the store holds no languages, otherwise
                // the current language.
                if (languagesTable.Rows.Count == 0)
                {
                    nrw["LANGUAGE"] = FailSafeLang;
                }
                else
                {
                    nrw["LANGUAGE"] = iCurrentLanguage;
                }

                dLanguages.Rows.Add(nrw);

                this._isUpdatingDataSource = true;

                this.BindingContext = new BindingContext();
                this.DisplayMember = "LANGUAGE";
                this.ValueMember = "LANGUAGE";
                this.DataSource = dLanguages.DefaultView;
                // When the store is empty, the current language may not match the single "en" row.
                this.SelectedValue = iCurrentLanguage;
                this.Size = new Size(94, 160);
                this.SelectionMode = SelectionMode.One;
                this.DrawMode = DrawMode.OwnerDrawFixed;
                this._isUpdatingDataSource = false;
                this.PreviousLanguage = iCurrentLanguage;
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
    }
}

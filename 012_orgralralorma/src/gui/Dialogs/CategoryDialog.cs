/*
 * Builds a WinForms dialog that creates or edits one category, keeping a map of name and
 * description per language behind a single pair of text boxes. The constructor lays out labels,
 * buttons and inputs, then seeds empty entries for the default language. Assigning CategorySetRow
 * afterwards switches the dialog to edit mode and loads the stored texts. Language switches, Add
 * and Remove move text between the boxes and the TranslatedNames and TranslatedDescriptions maps,
 * which are keyed by language code. Save first copies the visible text into the current language,
 * then CreateCategoryVo turns the maps into a category object that the manager inserts or updates,
 * depending on edit mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using org.ralralor.ma.Extension;
using org.ralralor.ma.gui.userControls.structure.Tree;
using Ralralor.Ma.Helpers;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Manager;
using org.ralralor.ma.Model;
using Ralralor.Sri.MappingStore.Store.Extension;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Overwritting ValidatingDialog just to integrate the UI components destribution
    /// </summary>
    public class CategoryDialog : TemplateValidatingDialog
    {

        /// <summary>
        /// Runs the uniqueness check and the insert or update of the category.
        /// </summary>
        private readonly CategoryDialogManager _manager;
        /// <summary>
        /// Set only when Save stores a new category, so it stays null in edit mode and before
        /// saving.
        /// </summary>
        private NodeTag _nodeTag;
        /// <summary>
        /// Tree node of the owning category scheme, used when the new category has no parent
        /// category.
        /// </summary>
        private NodeTag categorySchemeSetRow;
        /// <summary>
        /// Node of the category being edited. CreateCategoryVo reads this field directly, so null
        /// still means a new category.
        /// </summary>
        private NodeTag categorySetRow;
        private TextBox descTextBox;
        private TextBox idTextBox;
        /// <summary>
        /// Set only by the CategorySetRow setter; it makes IsUnique pass and sends Save down the
        /// update path.
        /// </summary>
        private bool _isEditMode;
        private org.ralralor.ma.gui.userControls.LanguageChooserList _listLanguage;
        private TextBox _nameTextBox;
        /// <summary>
        /// Node of the parent category when adding a child; the CategoryScheme root above it
        /// supplies the scheme id.
        /// </summary>
        private NodeTag _parentCategorySetRow;

        public CategoryDialog()
        {
            // Layout is suspended while the label and input columns are added, then resumed once.
            this.fieldsTableLayoutPanel.SuspendLayout();

            AddLabels();
            // Must run before _listLanguage is read below, because this call creates the language
            // list.
            this.initTextBoxes();
            this.Text = "New Category";

            this.fieldsTableLayoutPanel.PerformLayout();
            this.fieldsTableLayoutPanel.ResumeLayout(false);

            this.TranslatedNames = new Dictionary<string, string>();
            this.TranslatedDescriptions = new Dictionary<string, string>();
            // Seeds the default language, lower-cased, with empty texts so that the list marks it
            // as present from the start.
            if (_listLanguage.Language != null)
            {
                this._nameTextBox.Text = string.Empty;
                this.descTextBox.Text = string.Empty;
                this.TranslatedNames[_listLanguage.Language.ToLower()] = this._nameTextBox.Text;
                this.TranslatedDescriptions[_listLanguage.Language.ToLower()] = this.descTextBox.Text;
                this.LanguageAdded();
            }
            this.RemovedLanguages = new List<string>();

            LanguageList = this._listLanguage;
            this._manager = new CategoryDialogManager();
        }

        public NodeTag CategorySchemeSetRow
        {
            get { return categorySchemeSetRow; }
            set { this.categorySchemeSetRow = value; }
        }

        /// <summary>
        /// The getter never returns null, because it creates an empty NodeTag on first read.
        /// Setting it puts the dialog in edit mode, locks the identifier and fills the language
        /// maps with the object's stored names and descriptions.
        /// </summary>
        public NodeTag CategorySetRow
        {
            get
            {
                if (categorySetRow == null)
                {
                    categorySetRow = new NodeTag();
                }
                return categorySetRow;
            }
            set
            {
                _isEditMode = true;

                this.categorySetRow = value;
                this.Text = "Edit Category";
                idTextBox.Enabled = false;
                // Drops the seed entries for the current language before the stored texts are
                // copied in.
                if (_listLanguage.Language != null)
                {
                    if (TranslatedNames.ContainsKey(_listLanguage.Language))
                    {
                        TranslatedNames.Remove(_listLanguage.Language);
                    }

                    if (TranslatedDescriptions.ContainsKey(_listLanguage.Language))
                    {
                        TranslatedDescriptions.Remove(_listLanguage.Language);
                    }
                }
                // The locale becomes the key, so a later duplicate locale overwrites an earlier
                // one.
                foreach (var itextTypeWrapper in categorySetRow.SdmxObject.Names)
                {
                    TranslatedNames[itextTypeWrapper.Locale] = itextTypeWrapper.Value;
                }
                foreach (var itextTypeWrapper in categorySetRow.SdmxObject.Descriptions)
                {
                    TranslatedDescriptions[itextTypeWrapper.Locale] = itextTypeWrapper.Value;
                }

                idTextBox.Text = categorySetRow.SdmxObject.Id;
                // The boxes show the stored text for the current language, or stay empty when the
                // object has none for it.
                _nameTextBox.Text = TranslatedNames.ContainsKey(_listLanguage.Language) ? TranslatedNames[_listLanguage.Language] : string.Empty;
                descTextBox.Text = TranslatedDescriptions.ContainsKey(_listLanguage.Language) ? TranslatedDescriptions[_listLanguage.Language] : string.Empty;
                _listLanguage.GetList("CategoryDialog", categorySetRow.SystemId);
            }
        }

        /// <summary>
        /// Backing rows of the language list; each row carries its code in the LANGUAGE column.
        /// </summary>
        public DataView ListLanguage
        {
            get { return (DataView)this._listLanguage.DataSource; }
        }

        /// <summary>
        /// Node created by the last Save of a new category.
        /// </summary>
        public NodeTag NodeTag
        {
            get { return this._nodeTag; }
        }

        public NodeTag ParentCategorySetRow
        {
            get { return this._parentCategorySetRow; }
            set { this._parentCategorySetRow = value; }
        }

        /// <summary>
        /// Languages the user removed and has not added again since; each appears at most once.
        /// </summary>
        public List<string> RemovedLanguages { get; set; }

        public Dictionary<string, string> TranslatedDescriptions { get; set; }
        public Dictionary<string, string> TranslatedNames { get; set; }

        /// <summary>
        /// In edit mode the identifier box is disabled, so no check is made. For a new category,
        /// the scheme is either the one given directly or the CategoryScheme root above the parent
        /// category. The manager checks the typed identifier against that scheme's reference.
        /// </summary>
        protected override bool IsUnique()
        {
            if (_isEditMode)
            {
                return true;
            }
            // CategoryScheme was not null check if it exists.
            var categoryScheme = this.categorySchemeSetRow
                                 ?? this._parentCategorySetRow.GetRoot(CategoryTreeNodeType.CategoryScheme);

            return _manager.IsUnique(((IMaintainableMutableObject)(object)categoryScheme.SdmxObject).AsReference(), this.idTextBox.Text);
        }

        protected override void Save()
        {
            // The text boxes hold only the visible language, so they are written back first;
            // otherwise the last edits would be missing from the saved object.
            this.TranslatedNames[_listLanguage.Language] = this._nameTextBox.Text;
            this.TranslatedDescriptions[_listLanguage.Language] = this.descTextBox.Text;
            this.LanguageAdded();
            // Errors are logged and shown, then rethrown so the caller sees the failure. The
            // language selector is reloaded only after a successful save.
            var category = this.CreateCategoryVo();
            try
            {
                if (!_isEditMode)
                {
                    this._nodeTag = this._manager.Save(category);
                }
                else
                {
                    this._manager.UpdateCategoryText(category);
                    // update the language in the object, in case they opened new language and it was saved through manager but not updated on object
                    categorySetRow.SdmxObject = category.MutableObject;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
                MessageBox.Show("An unexpected error was raised while trying to save the Category. The error is :" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
            LanguageHelper.LanguageSelectorReloadData(this);
        }

        /// <summary>
        /// Opens a dialog to pick a new language code, validated against the LANGUAGE column of the
        /// current list. On OK, any typed text is first stored under the current language, then a
        /// lower-cased row is added and selected. The new language receives the texts still in the
        /// boxes. For example, typing "Prices" under "en" and then adding "fr" leaves both "en" and
        /// "fr" with "Prices" until one is edited.
        /// </summary>
        private void AddButtonClick(object sender, EventArgs e)
        {
            using (LanguageAddDialog languageAddDialog = new LanguageAddDialog(new LocaleValidationHelper(this.ListLanguage, "LANGUAGE")))
            {
                if (languageAddDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (this._nameTextBox.Text != string.Empty || this.descTextBox.Text != string.Empty)
                    {
                        // An empty list has no current language to store the text under.
                        if (this._listLanguage.Items.Count != 0)
                        {
                            this.TranslatedNames[this._listLanguage.Language] = this._nameTextBox.Text;
                            this.TranslatedDescriptions[this._listLanguage.Language] = this.descTextBox.Text;
                            this.LanguageAdded();
                        }
                    }

                    var items = (DataView)_listLanguage.DataSource;
                    var row = items.AddNew();

                    row["LANGUAGE"] = languageAddDialog.ID.ToLower();
                    this._listLanguage.Language = languageAddDialog.ID.ToLower();
                    this._listLanguage.SelectedItem = row;
                    this._listLanguage.DataSource = items;
                    this._listLanguage.Update();

                    this.TranslatedNames[languageAddDialog.ID.ToLower()] = this._nameTextBox.Text;
                    this.TranslatedDescriptions[languageAddDialog.ID.ToLower()] = this.descTextBox.Text;
                    this.LanguageAdded();
                    // Adding a removed language again cancels its removal.
                    if (this.RemovedLanguages.Contains(languageAddDialog.ID.ToLower()))
                    {
                        this.RemovedLanguages.Remove(languageAddDialog.ID.ToLower());
                    }
                }
            }
        }

        /// <summary>
        /// Fills column 0, with rows that match the inputs initTextBoxes places in column 1. The
        /// identifier is in row 0 and the language list spans rows 1 to 3, beside the Language
        /// label and the Add and Remove buttons. Name is in row 4 and description in row 5.
        /// </summary>
        private void AddLabels()
        {
            Label idLabel = new Label();
            idLabel.Text = "Identifier";
            this.fieldsTableLayoutPanel.Controls.Add(idLabel, 0, 0);

            Label nameLabel = new Label();
            nameLabel.Text = "Language";
            this.fieldsTableLayoutPanel.Controls.Add(nameLabel, 0, 1);

            Button addButton = new Button();
            addButton.Name = "AddButton";
            addButton.Size = new Size(73, 23);
            addButton.TabIndex = 0;
            addButton.Text = "Add";
            addButton.UseVisualStyleBackColor = true;
            this.fieldsTableLayoutPanel.Controls.Add(addButton, 0, 2);
            addButton.Click += new EventHandler(this.AddButtonClick);

            var removeButton = new Button();
            removeButton.Name = "RemoveButton";
            removeButton.Size = new Size(73, 23);
            removeButton.TabIndex = 0;
            removeButton.Text = "Remove";
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += this.removeButton_Click;
            this.fieldsTableLayoutPanel.Controls.Add(removeButton, 0, 3);

            Label descLabel = new Label();
            descLabel.Text = "Name";
            this.fieldsTableLayoutPanel.Controls.Add(descLabel, 0, 4);

            Label annotationLabel = new Label();
            annotationLabel.Text = "Description";
            this.fieldsTableLayoutPanel.Controls.Add(annotationLabel, 0, 5);
        }

        /// <summary>
        /// Builds the value object from the maps, skipping blank or whitespace-only texts, so a
        /// language with an empty name gets no name entry. Which ids are set depends on the case.
        /// Editing sets only SysId. A new top-level category takes the scheme's SystemId. A new
        /// child takes the parent's SystemId and the SystemId of its CategoryScheme root.
        /// </summary>
        private CategoryVo CreateCategoryVo()
        {
            var categoryMutableObject = new Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.CategoryScheme.CategoryMutableCore();
            categoryMutableObject.Id = this.idTextBox.Text;
            foreach (var nametranslation in TranslatedNames)
            {
                if (!string.IsNullOrWhiteSpace(nametranslation.Value))
                {
                    categoryMutableObject.AddName(nametranslation.Key, nametranslation.Value);
                }
            }
            foreach (var destranslation in TranslatedDescriptions)
            {
                if (!string.IsNullOrWhiteSpace(destranslation.Value))
                {
                    categoryMutableObject.AddDescription(destranslation.Key, destranslation.Value);
                }
            }

            var category = new CategoryVo { MutableObject = categoryMutableObject };
            // Reads the field, not the property, because the getter would create a node and turn
            // every save into the edit case.
            if (this.categorySetRow == null)
            {
                if (this._parentCategorySetRow == null)
                {
                    category.CategorySchemeSysId = this.categorySchemeSetRow.SystemId;
                }
                else
                {
                    category.ParentCategorySysId = this._parentCategorySetRow.SystemId;
                    category.CategorySchemeSysId = this._parentCategorySetRow.GetRoot(CategoryTreeNodeType.CategoryScheme).SystemId;
                }
            }
            else
            {
                category.SysId = this.categorySetRow.SystemId;
            }
            return category;
        }

        private void initTextBoxes()
        {
            this.idTextBox = new TextBox() { Name = "idTextBox" };
            this._nameTextBox = new TextBox() { Name = "nameTextBox" };
            this.descTextBox = new TextBox() { Name = "descTextBox" };
            this._listLanguage = new org.ralralor.ma.gui.userControls.LanguageChooserList() { Name = "listLanguage" };

            // Identifier and name are mandatory; description is optional.
            this.MandatoryFields.AddRange(new TextBox[] { this.idTextBox, this._nameTextBox });

            //names
            this.idTextBox.MaxLength = 50;
            this._nameTextBox.MaxLength = MaxTextSize;
            this.descTextBox.MaxLength = MaxTextSize;
            this.descTextBox.Multiline = true;

            this.fieldsTableLayoutPanel.Controls.Add(this.idTextBox, 1, 0);
            this.fieldsTableLayoutPanel.Controls.Add(this._listLanguage, 1, 1);
            // The list spans rows 1 to 3, the height of the Language label and both buttons in
            // column 0.
            this.fieldsTableLayoutPanel.SetRowSpan(this._listLanguage, 3);
            this.fieldsTableLayoutPanel.Controls.Add(this._nameTextBox, 1, 4);
            this.fieldsTableLayoutPanel.Controls.Add(this.descTextBox, 1, 5);
            this.fieldsTableLayoutPanel.SetRowSpan(this.descTextBox, 2);

            this._listLanguage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.idTextBox.Anchor =
                AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._nameTextBox.Anchor =
                AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.descTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.idTextBox.TabIndex = 0;
            this._listLanguage.TabIndex = 1;
            this._nameTextBox.TabIndex = 2;
            this.descTextBox.TabIndex = 3;
            this.UniqueTextBox = this.idTextBox;
            this._listLanguage.LanguageChanged += new EventHandler(this.listLanguage_LanguageChanged);
        }

        /// <summary>
        /// Marks in the list each language that has a name entry; entries with only a description
        /// are not marked.
        /// </summary>
        private void LanguageAdded()
        {
            this._listLanguage.MarkLanguages(this.TranslatedNames.Keys);
        }

        /// <summary>
        /// Runs when the selected language changes. Typed text is stored under the previous
        /// language only when something is typed, an item is selected and the list holds more than
        /// one item. The boxes are then filled from the maps for the new language, or cleared when
        /// it has no entry. Example: switching from "en" to "de" with the name "Total" stores
        /// TranslatedNames["en"] = "Total" and shows the "de" name if one exists.
        /// </summary>
        private void listLanguage_LanguageChanged(object sender, EventArgs e)
        {
            if (this._nameTextBox.Text != string.Empty || this.descTextBox.Text != string.Empty)
            {
                if (this._listLanguage.SelectedItem != null && ((this._listLanguage.Items.Count != 1)))
                {
                    this.TranslatedNames[this._listLanguage.PreviousLanguage] = this._nameTextBox.Text;
                    this.TranslatedDescriptions[this._listLanguage.PreviousLanguage] = this.descTextBox.Text;
                    this.LanguageAdded();
                }
            }

            if (TranslatedNames.ContainsKey(this._listLanguage.Language))
            {
                this._nameTextBox.Text = TranslatedNames[this._listLanguage.Language];
            }
            else
            {
                this._nameTextBox.Text = string.Empty;
            }

            if (TranslatedDescriptions.ContainsKey(this._listLanguage.Language))
            {
                this.descTextBox.Text = TranslatedDescriptions[this._listLanguage.Language];
            }
            else
            {
                this.descTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Removes the selected language from both maps and records it in RemovedLanguages without
        /// duplicates. The boxes are cleared before the row is deleted. After the data source is
        /// reassigned to refresh the list, they show the texts of whichever language is now
        /// current. Nothing happens when no row is selected.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            DataRowView datarowview = (DataRowView)this._listLanguage.SelectedItem;
            if (datarowview != null)
            {
                if (this.TranslatedNames.ContainsKey(datarowview["LANGUAGE"].ToString()))
                {
                    this.TranslatedNames.Remove(datarowview["LANGUAGE"].ToString());
                }
                if (this.TranslatedDescriptions.ContainsKey(datarowview["LANGUAGE"].ToString()))
                {
                    this.TranslatedDescriptions.Remove(datarowview["LANGUAGE"].ToString());
                }
                if (!this.RemovedLanguages.Contains(datarowview["LANGUAGE"].ToString()))
                {
                    this.RemovedLanguages.Add(datarowview["LANGUAGE"].ToString());
                }

                this._nameTextBox.Text = string.Empty;
                this.descTextBox.Text = string.Empty;
                this._listLanguage.BeginUpdate();
                datarowview.Delete();
                this._listLanguage.DataSource = (DataView)this._listLanguage.DataSource;
                this._listLanguage.EndUpdate();
                if (this.TranslatedNames.ContainsKey(this._listLanguage.Language))
                {
                    this._nameTextBox.Text = this.TranslatedNames[this._listLanguage.Language];
                }
                else
                {
                    this._nameTextBox.Text = string.Empty;
                }

                if (this.TranslatedDescriptions.ContainsKey(this._listLanguage.Language))
                {
                    this.descTextBox.Text = this.TranslatedDescriptions[this._listLanguage.Language];
                }
                else
                {
                    this.descTextBox.Text = string.Empty;
                }
            }
        }
    }
}

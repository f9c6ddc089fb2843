/*
 * Builds a WinForms dialog that creates a new category scheme from an identifier, a version, an
 * agency and names and descriptions per language. The constructor lays out the labels and inputs,
 * then creates empty language maps. The language list and the Add and Remove buttons move text
 * between one pair of text boxes and the TranslatedNames and TranslatedDescriptions maps, keyed by
 * language code. IsUnique checks the agency, identifier and version through the manager. Save
 * writes the visible text into the current language, builds a CategorySchemeMutableCore from the
 * maps and hands it to the manager, whose returned node is exposed as NodeTag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralralor.Ma.Helpers;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Manager;
using org.ralralor.ma.Model;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
using Org.Sdmxsource.Util.Extensions;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;

using org.ralralor.ma.gui.userControls.structure.Tree;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Overwritting ValidatingDialog just to integrate the UI componnets destribution
    /// </summary>
    internal class CategorySchemeDialog : TemplateValidatingDialog
    {
        /// <summary>
        /// Checks uniqueness and stores new schemes.
        /// </summary>
        private readonly CategorySchemeDialogManager _categorySchemeManager;
        /// <summary>
        /// Null until Save succeeds; then holds the node returned for the stored scheme.
        /// </summary>
        private NodeTag _nodeTag;
        /// <summary>
        /// Languages removed with the Remove button and not added again; each is listed once.
        /// </summary>
        private List<string> _removedLanguages;
        private Button addButton;
        private TextBox agencyTextBox;
        private TextBox descTextBox;
        private TextBox idTextBox;
        private userControls.LanguageChooserList listLanguage;
        private TextBox nameTextBox;
        private Button removeButton;
        private TextBox versionTextBox;

        public CategorySchemeDialog()
        {
            // Layout is suspended while labels and inputs are added, then resumed once.
            this.fieldsTableLayoutPanel.SuspendLayout();
            this.AddLabels();
            this.Text = "Category Scheme";
            this.initTextBoxes();

            this.fieldsTableLayoutPanel.PerformLayout();
            this.fieldsTableLayoutPanel.ResumeLayout(false);

            // The maps start empty; unlike the category dialog, no entry is seeded for the default
            // language.
            this.TranslatedNames = new Dictionary<string, string>();
            this.TranslatedDescriptions = new Dictionary<string, string>();
            this._removedLanguages = new List<string>();
            this._categorySchemeManager = new CategorySchemeDialogManager();
        }

        /// <summary>
        /// Node of the scheme created by the last successful Save.
        /// </summary>
        public NodeTag NodeTag
        {
            get { return this._nodeTag; }
        }

        public Dictionary<string, string> TranslatedDescriptions { get; set; }
        public Dictionary<string, string> TranslatedNames { get; set; }

        /// <summary>
        /// The three typed values form the maintainable reference that the manager checks for
        /// uniqueness.
        /// </summary>
        protected override bool IsUnique()
        {
            return
                this._categorySchemeManager.IsUnique(
                    new MaintainableRefObjectImpl(this.agencyTextBox.Text, this.idTextBox.Text, this.versionTextBox.Text));
        }

        protected override void Save()
        {
            // The boxes hold only the visible language, so writing them back first keeps the
            // latest edits in the saved scheme.
            this.TranslatedNames[this.listLanguage.Language] = this.nameTextBox.Text;
            this.TranslatedDescriptions[this.listLanguage.Language] = this.descTextBox.Text;
            this.LanguageAdded();

            var id = this.idTextBox.Text;
            var version = this.versionTextBox.Text;
            var agency = this.agencyTextBox.Text;

            ICategorySchemeMutableObject newBeanMutable = new CategorySchemeMutableCore();
            newBeanMutable.Id = id;
            newBeanMutable.Version = version;
            newBeanMutable.AgencyId = agency;
            // Every map entry is added, including empty texts, because no filtering is done here.
            newBeanMutable.Names.AddAll(
                this.TranslatedNames.Select(
                    pair => new TextTypeWrapperMutableCore(pair.Key, pair.Value)));
            newBeanMutable.Descriptions.AddAll(
                this.TranslatedDescriptions.Select(
                    pair => new TextTypeWrapperMutableCore(pair.Key, pair.Value)));

            // On failure the error is logged, shown and rethrown. The selector reload runs only
            // after a successful save.
            try
            {
                this._nodeTag = this._categorySchemeManager.Save(newBeanMutable);
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
                MessageBox.Show("An unexpected error was raised while trying to save the Category Scheme. The error is :" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
            LanguageHelper.LanguageSelectorReloadData(this);
        }

        /// <summary>
        /// Adds a language picked in LanguageAddDialog, validated against the LANGUAGE column. If
        /// either box has non-whitespace text, it is stored under the current language, and the new
        /// lower-cased language then receives the same texts. For example, the name "Rates" under
        /// "en" followed by adding "it" gives both keys the value "Rates".
        /// </summary>
        private void AddButtonClick(object sender, EventArgs e)
        {
            var dataView = (DataView)this.listLanguage.DataSource;
            using (LanguageAddDialog languageAddDialog = new LanguageAddDialog(new LocaleValidationHelper(dataView, "LANGUAGE")))
            {
                if (languageAddDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(this.nameTextBox.Text) || !string.IsNullOrWhiteSpace(this.descTextBox.Text))
                    {
                        this.TranslatedNames[this.listLanguage.Language] = this.nameTextBox.Text;
                        this.TranslatedDescriptions[this.listLanguage.Language] = this.descTextBox.Text;
                        this.LanguageAdded();
                    }

                    var row = dataView.AddNew();
                    var language = languageAddDialog.ID.ToLower();
                    row["LANGUAGE"] = language;
                    this.listLanguage.Language = language;
                    this.listLanguage.SelectedItem = row;
                    this.listLanguage.DataSource = dataView;
                    this.listLanguage.Update();

                    this.TranslatedNames[language] = this.nameTextBox.Text;
                    this.TranslatedDescriptions[language] = this.descTextBox.Text;
                    this.LanguageAdded();
                    // List.Remove does nothing when the language was never removed, so no Contains
                    // check is needed.
                    this._removedLanguages.Remove(language);
                }
            }
        }

        /// <summary>
        /// Fills column 0: identifier in row 0, version in row 1, agency in row 2, the Language
        /// label in row 3, Add in row 4, Remove in row 5, name in row 6 and description in row 7.
        /// initTextBoxes places the inputs in the same rows of column 1.
        /// </summary>
        private void AddLabels()
        {
            Label idLabel = new Label();
            idLabel.Text = "Identifier";
            this.fieldsTableLayoutPanel.Controls.Add(idLabel, 0, 0);

            Label versionLabel = new Label();
            versionLabel.Text = "Version";
            this.fieldsTableLayoutPanel.Controls.Add(versionLabel, 0, 1);

            Label agencyLabel = new Label();
            agencyLabel.Text = "Agency";
            this.fieldsTableLayoutPanel.Controls.Add(agencyLabel, 0, 2);

            Label nameLabel = new Label();
            nameLabel.Text = "Language";
            this.fieldsTableLayoutPanel.Controls.Add(nameLabel, 0, 3);

            this.addButton = new Button();
            this.addButton.Name = "AddButton";
            this.addButton.Size = new Size(73, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.fieldsTableLayoutPanel.Controls.Add(this.addButton, 0, 4);
            this.addButton.Click += new EventHandler(this.AddButtonClick);

            this.removeButton = new Button();
            this.removeButton.Name = "RemoveButton";
            this.removeButton.Size = new Size(73, 23);
            this.removeButton.TabIndex = 0;
            this.removeButton.Text = "Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new EventHandler(this.removeButton_Click);
            this.fieldsTableLayoutPanel.Controls.Add(this.removeButton, 0, 5);

            Label descLabel = new Label();
            descLabel.Text = "Name";
            this.fieldsTableLayoutPanel.Controls.Add(descLabel, 0, 6);

            Label annotationLabel = new Label();
            annotationLabel.Text = "Description";
            this.fieldsTableLayoutPanel.Controls.Add(annotationLabel, 0, 7);
        }

        /// <summary>
        /// When either box has text, it is stored under the previous language. The new language's
        /// texts are then loaded, or the boxes are cleared if it has none. Unlike the category
        /// dialog, storing the text does not depend on the selected item or on how many items the
        /// list holds.
        /// </summary>
        private void cmbLanguage_LanguageChanged(object sender, EventArgs e)
        {
            if (this.nameTextBox.Text != string.Empty || this.descTextBox.Text != string.Empty)
            {
                this.TranslatedNames[this.listLanguage.PreviousLanguage] = this.nameTextBox.Text;
                this.TranslatedDescriptions[this.listLanguage.PreviousLanguage] = this.descTextBox.Text;
                this.LanguageAdded();
            }
            if (this.TranslatedNames.ContainsKey(this.listLanguage.Language))
            {
                this.nameTextBox.Text = this.TranslatedNames[this.listLanguage.Language];
            }
            else
            {
                this.nameTextBox.Text = string.Empty;
            }

            if (this.TranslatedDescriptions.ContainsKey(this.listLanguage.Language))
            {
                this.descTextBox.Text = this.TranslatedDescriptions[this.listLanguage.Language];
            }
            else
            {
                this.descTextBox.Text = string.Empty;
            }
        }

        private void initTextBoxes()
        {
            this.idTextBox = new TextBox();
            this.versionTextBox = new TextBox();
            this.agencyTextBox = new TextBox();
            this.nameTextBox = new TextBox();
            this.descTextBox = new TextBox();
            this.listLanguage = new org.ralralor.ma.gui.userControls.LanguageChooserList();

            // Identifier, version, agency and name must be filled; description is optional.
            this.MandatoryFields.AddRange(new TextBox[] { this.idTextBox, this.versionTextBox, this.agencyTextBox, this.nameTextBox });

            // Version and agency start with default values that the user may overwrite.
            this.versionTextBox.Text = "1.0";
            this.agencyTextBox.Text = "RALRALOR";
            this.idTextBox.MaxLength = 50;
            this.versionTextBox.MaxLength = 50;
            this.agencyTextBox.MaxLength = 50;
            this.nameTextBox.MaxLength = MaxTextSize;
            this.descTextBox.MaxLength = MaxTextSize;
            this.descTextBox.Multiline = true;

            this.fieldsTableLayoutPanel.Controls.Add(this.idTextBox, 1, 0);
            this.fieldsTableLayoutPanel.Controls.Add(this.versionTextBox, 1, 1);
            this.fieldsTableLayoutPanel.Controls.Add(this.agencyTextBox, 1, 2);
            this.fieldsTableLayoutPanel.Controls.Add(this.listLanguage, 1, 3);
            // Spans rows 3 to 5, beside the Language label and both buttons.
            this.fieldsTableLayoutPanel.SetRowSpan(this.listLanguage, 3);
            this.fieldsTableLayoutPanel.Controls.Add(this.nameTextBox, 1, 6);
            this.fieldsTableLayoutPanel.Controls.Add(this.descTextBox, 1, 7);
            this.fieldsTableLayoutPanel.SetRowSpan(this.descTextBox, 2);

            this.idTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.descTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.idTextBox.TabIndex = 0;
            this.versionTextBox.TabIndex = 1;
            this.agencyTextBox.TabIndex = 2;
            this.listLanguage.TabIndex = 3;
            this.nameTextBox.TabIndex = 4;
            this.descTextBox.TabIndex = 5;
            this.UniqueTextBox = this.idTextBox;
            this.listLanguage.LanguageChanged += new EventHandler(this.cmbLanguage_LanguageChanged);
        }

        /// <summary>
        /// Only languages with a name entry are marked; entries with only a description are not.
        /// </summary>
        private void LanguageAdded()
        {
            this.listLanguage.MarkLanguages(this.TranslatedNames.Keys);
        }

        /// <summary>
        /// Removes the selected language from both maps, where Dictionary.Remove ignores a missing
        /// key, and records it once in _removedLanguages. The boxes are cleared, the row is deleted
        /// and the data source is reassigned to refresh the list. The boxes then show the texts of
        /// the language that is now current. If no row is selected, nothing changes.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            var datarowview = (DataRowView)this.listLanguage.SelectedItem;
            if (datarowview != null)
            {
                var language = datarowview["LANGUAGE"].ToString();
                this.TranslatedNames.Remove(language);
                this.TranslatedDescriptions.Remove(language);
                if (!this._removedLanguages.Contains(language))
                {
                    this._removedLanguages.Add(language);
                }

                this.nameTextBox.Text = string.Empty;
                this.descTextBox.Text = string.Empty;
                this.listLanguage.BeginUpdate();
                datarowview.Delete();
                this.listLanguage.DataSource = (DataView)this.listLanguage.DataSource;
                this.listLanguage.EndUpdate();
                if (this.TranslatedNames.ContainsKey(this.listLanguage.Language))
                {
                    this.nameTextBox.Text = this.TranslatedNames[this.listLanguage.Language];
                }
                else
                {
                    this.nameTextBox.Text = string.Empty;
                }

                if (this.TranslatedDescriptions.ContainsKey(this.listLanguage.Language))
                {
                    this.descTextBox.Text = this.TranslatedDescriptions[this.listLanguage.Language];
                }
                else
                {
                    this.descTextBox.Text = string.Empty;
                }
            }
        }
    }
}

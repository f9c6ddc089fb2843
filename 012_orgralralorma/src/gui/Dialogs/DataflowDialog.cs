/*
 * Dialog for creating or editing an SDMX dataflow: its ID, version, agency, final flag, names and
 * descriptions per language, and a reference to a final DSD picked from a combo box. Its controls
 * are built in code and placed into the inherited table layout. A new dialog starts in create
 * mode, while setting DataflowSetRow loads a stored dataflow, locks its identity fields and
 * switches to edit mode. Names and descriptions live per language in TranslatedNames and
 * TranslatedDescriptions, written back whenever the language changes, a language is added or Save
 * runs. DsdTable must be set before DataflowSetRow for the stored DSD to be preselected.
 */
#region

using org.ralralor.ma.gui.userControls;
using org.ralralor.ma.gui.userControls.structure.Tree;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.MetadataStructure;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
using Org.Sdmxsource.Util.Extensions;
using log4net;
using org.ralralor.ma.Extension;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Manager;
using org.ralralor.ma.Model;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;
using Ralralor.Sri.MappingStore.Store.Extension;
using Ralralor.Sri.MappingStore.Store.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

#endregion

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Summary description for Dataflow.
    /// </summary>
    public class DataflowDialog : TemplateValidatingDialog
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(DataflowDialog));

        /// <summary>
        /// The dsd identifier
        /// </summary>
        private const string DsdID = "DSD_ID";

        /// <summary>
        /// The _manager
        /// </summary>
        private readonly DataflowDialogManager _manager;

        /// <summary>
        /// The _dataflow mutable object
        /// </summary>
        private IDataflowMutableObject _dataflowMutableObject;

        /// <summary>
        /// The add button
        /// </summary>
        private Button addButton;

        /// <summary>
        /// The agency text box
        /// </summary>
        private TextBox agencyTextBox;

        /// <summary>
        /// The category set row
        /// </summary>
        private NodeTag categorySetRow;

        /// <summary>
        /// The chk is final
        /// </summary>
        private CheckBox chkIsFinal;

        /// <summary>
        /// The dataflow set row
        /// </summary>
        private NodeTag dataflowSetRow;

        /// <summary>
        /// The desc text box
        /// </summary>
        private TextBox descTextBox;

        /// <summary>
        /// The dsd combo box
        /// </summary>
        private ComboBox dsdComboBox;

        /// <summary>
        /// The dsd table
        /// </summary>
        private MaStoreDataSet.DSDSetDataTable dsdTable;

        /// <summary>
        /// The id text box
        /// </summary>
        private TextBox idTextBox;

        /// <summary>
        /// The is edit mode
        /// </summary>
        private bool isEditMode;

        /// <summary>
        /// The list language
        /// </summary>
        private LanguageChooserList listLanguage;

        /// <summary>
        /// The maximum width
        /// </summary>
        private int maxWidth;

        /// <summary>
        /// The name text box
        /// </summary>
        private TextBox nameTextBox;

        /// <summary>
        /// The remove button
        /// </summary>
        private Button removeButton;

        /// <summary>
        /// The version text box
        /// </summary>
        private TextBox versionTextBox;
        /// <summary>
        /// Designer container; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataflowDialog" /> class.
        /// </summary>
        public DataflowDialog()
        {
            InitializeComponent();
            // Prefixes the inherited uniqueness message so it reads as being about a dataflow.
            UniqueErrorMessage = "A dataflow " + UniqueErrorMessage;
            // Layout is suspended while the labels, boxes and combo box are added, so the panel
            // lays them out once at the end.
            fieldsTableLayoutPanel.SuspendLayout();
            addLabels();
            Text = "New Dataflow";
            initTextBoxes();

            initComboBoxes();

            fieldsTableLayoutPanel.PerformLayout();

            fieldsTableLayoutPanel.ResumeLayout(false);

            TranslatedNames = new Dictionary<string, string>();
            TranslatedDescriptions = new Dictionary<string, string>();

            // When the chooser already has a language, empty name and description entries are
            // seeded for it under its lower-cased code, so the chooser marks it as used.
            if (listLanguage.Language != null)
            {
                nameTextBox.Text           = string.Empty;
                descTextBox.Text           = string.Empty;
                TranslatedNames[listLanguage.Language.ToLower()] = nameTextBox.Text;
                TranslatedDescriptions[listLanguage.Language.ToLower()] = descTextBox.Text;
                LanguageAdded();
            }

            RemovedLanguages = new List<string>();

            // Hands the chooser to the inherited LanguageList.
            LanguageList = listLanguage;

            // The manager performs the uniqueness check, insert and update against the store.
            _manager = new DataflowDialogManager();
        }
        /// <summary>
        /// Gets or sets the category set row.
        /// </summary>
        public NodeTag CategorySetRow
        {
            get
            {
                return categorySetRow;
            }

            set
            {
                categorySetRow = value;
                // Pre-fills the ID with the category ID and an underscore, e.g. a category "ECON"
                // gives "ECON_".
                if (idTextBox != null)
                {
                    idTextBox.Text = categorySetRow.Id + "_";
                }
            }
        }

        /// <summary>
        /// Gets or sets the dataflow set row.
        /// </summary>
        public NodeTag DataflowSetRow
        {
            get
            {
                // Lazily creates an empty tag, so this getter never returns null, unlike the field
                // that CreateDataflowVo reads.
                if (dataflowSetRow == null)
                {
                    dataflowSetRow = new NodeTag();
                }

                return dataflowSetRow;
            }

            set
            {
                // Edit mode and the title are set even when null is assigned; only a non-null row
                // loads values and locks fields.
                isEditMode = true;
                Text = "Edit Dataflow";
                dataflowSetRow = value;
                if (dataflowSetRow != null)
                {
                    // The identity (ID, version, agency), the DSD and the name box of a stored
                    // dataflow cannot be changed here.
                    addButton.Enabled = false;
                    removeButton.Enabled = false;
                    idTextBox.Enabled = false;
                    versionTextBox.Enabled = false;
                    agencyTextBox.Enabled = false;
                    dsdComboBox.Enabled = false;
                    nameTextBox.Enabled = false;

                    // Disabled fields leave the mandatory set so validation does not require them.
                    MandatoryFields.Remove(nameTextBox);
                    MandatoryFields.Remove(idTextBox);

                    // Drops any entry under the current language before the stored translations
                    // are loaded below.
                    if (listLanguage.Language != null)
                    {
                        TranslatedNames.Remove(listLanguage.Language);
                        TranslatedDescriptions.Remove(listLanguage.Language);
                    }

                    // Cast with as, but the next line dereferences the result, so the tag must
                    // hold an IDataflowMutableObject.
                    _dataflowMutableObject = dataflowSetRow.SdmxObject as IDataflowMutableObject;
                    idTextBox.Text = _dataflowMutableObject.Id;
                    versionTextBox.Text = _dataflowMutableObject.Version;
                    agencyTextBox.Text = _dataflowMutableObject.AgencyId;
                    chkIsFinal.Checked = _dataflowMutableObject.FinalStructure.IsTrue;

                    // A final dataflow is read-only: saving, the description and the final flag
                    // are all locked.
                    if (_dataflowMutableObject.FinalStructure.IsTrue)
                    {
                        DisableSave();
                        descTextBox.Enabled = false;
                        chkIsFinal.Enabled = false;
                    }

                    DataRow dr;
                    var dsdRef = _dataflowMutableObject.DataStructureRef;
                    // Finds the DSD row whose agency, ID and version match the stored reference;
                    // the combo selects it by DSD_ID only when a row is found and its key is not
                    // null, otherwise the selection is left as is.
                    if (dsdTable != null &&
                        (dr = dsdTable.Select(string.Format(CultureInfo.InvariantCulture, "AGENCY='{0}' AND ID='{1}' AND VERSION='{2}'", dsdRef.AgencyId, dsdRef.MaintainableId, dsdRef.Version)).FirstOrDefault()) != null && !dr.IsNull(DsdID))
                    {
                        dsdComboBox.SelectedValue = dr[DsdID];
                    }
                    // Stored translations are keyed by locale; a later locale entry overwrites an
                    // earlier one with the same key.
                    foreach (var multilingualStringMutable in _dataflowMutableObject.Names)
                    {
                        TranslatedNames[multilingualStringMutable.Locale] = multilingualStringMutable.Value;
                    }

                    foreach (var multilingualStringMutable in _dataflowMutableObject.Descriptions)
                    {
                        TranslatedDescriptions[multilingualStringMutable.Locale] = multilingualStringMutable.Value;
                    }

                    string existingValue;
                    var language = listLanguage.Language;
                    // Shows the stored text for the current language, or blank boxes when there is
                    // no language or no entry for it.
                    if (language != null && TranslatedNames.TryGetValue(language, out existingValue))
                    {
                        nameTextBox.Text = existingValue;
                    }
                    else
                    {
                        nameTextBox.Text = string.Empty;
                    }

                    if (language != null && TranslatedDescriptions.TryGetValue(language, out existingValue))
                    {
                        descTextBox.Text = existingValue;
                    }
                    else
                    {
                        descTextBox.Text = string.Empty;
                    }

                    // Asks the chooser to load its language list for this stored dataflow's system
                    // id.
                    listLanguage.GetList("DataFlowDialog", dataflowSetRow.SystemId);
                    // The ID is fixed while editing, so the unique field assigned in initTextBoxes
                    // is cleared.
                    UniqueTextBox = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the DSD table.
        /// </summary>
        public MaStoreDataSet.DSDSetDataTable DsdTable
        {
            get
            {
                return dsdTable;
            }

            set
            {
                dsdTable = value;
                // Only final DSDs (IS_FINAL=1) are offered; the selected DataRow array is the data
                // source, and ValueMember makes SelectedValue the row's DSD_ID key.
                dsdComboBox.DataSource = dsdTable.Select("IS_FINAL=1");
                dsdComboBox.DisplayMember = "ID";
                dsdComboBox.ValueMember = DsdID;
            }
        }

        /// <summary>
        /// After a structure import: unless the AskInsertDataflowForDsd setting is "never ask", asks for
        /// each imported final DSD that no dataflow uses whether to create a dataflow for it, and on
        /// Yes opens this dialog with that DSD chosen.
        /// </summary>
        public static void AskToCreateDataflows(IList<ArtefactImportStatus> statuses)
        {
            // A false setting turns the prompt off entirely.
            if (!Properties.Settings.Default.AskInsertDataflowForDsd)
            {
                return;
            }

            // A fresh data set is filled with all DSDs and is also given to each dialog opened
            // below.
            var maStore = new MaStoreDataSet();
            new DSDSetTableAdapter().Fill(maStore.DSDSet);
            var database = new PluginManager().GetInstance<Database>();
            // The conditions short-circuit: the count query runs only for DSDs imported in this
            // batch, and the question is shown only when no dataflow refers to the DSD.
            foreach (MaStoreDataSet.DSDSetRow dsd in maStore.DSDSet.Select("IS_FINAL=1"))
            {
                if (statuses.Any(status => status.PrimaryKeyValue == dsd.DSD_ID)
                    && database.ExecuteScalar<long>("SELECT COUNT(*) FROM DATAFLOW WHERE DSD_ID = @dsdId", new { dsdId = dsd.DSD_ID }) == 0
                    && MessageBox.Show($"Create dataflow associated with the DSD {dsd.AGENCY}+{dsd.ID}+{dsd.VERSION}?", "Create dataflow", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // DsdTable is set in the initializer, so the combo box is bound before the DSD
                    // is preselected on the next line.
                    using (var dialog = new DataflowDialog { MaStore = maStore, DsdTable = maStore.DSDSet })
                    {
                        dialog.dsdComboBox.SelectedValue = dsd.DSD_ID;
                        dialog.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the list language.
        /// </summary>
        /// <value>
        /// The list language.
        /// </value>
        public DataView ListLanguage => (DataView)listLanguage.DataSource;

        /// <summary>
        /// Gets or sets the removed languages.
        /// </summary>
        public List<string> RemovedLanguages { get; set; }

        /// <summary>
        /// Gets or sets the translated descriptions.
        /// </summary>
        public Dictionary<string, string> TranslatedDescriptions { get; set; }

        /// <summary>
        /// Gets or sets the translated names.
        /// </summary>
        public Dictionary<string, string> TranslatedNames { get; set; }

        /// <summary>
        /// Determines whether this instance is unique.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is unique; otherwise, <c>false</c>.
        /// </returns>
        protected override bool IsUnique()
        {
            // Builds an agency, ID, version reference from the current fields and lets the manager
            // decide whether it is already in use.
            return _manager.IsUnique(new MaintainableRefObjectImpl(agencyTextBox.Text, UniqueTextBox.Text, versionTextBox.Text));
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        protected override void Save()
        {
            // A dataflow already stored as final is never written again.
            if (_dataflowMutableObject != null && TertiaryBoolEnumType.True == _dataflowMutableObject.FinalStructure)
            {
                return;
            }

            // The text in the boxes is stored under the current language first, so the last edit
            // is included in the dataflow built below.
            TranslatedNames[listLanguage.Language] = nameTextBox.Text;
            TranslatedDescriptions[listLanguage.Language] = descTextBox.Text;
            LanguageAdded();

            var dsdId = (long)dsdComboBox.SelectedValue;
            // SelectedItem is a DSDSetRow because the combo is bound to an array of DSD rows;
            // BuildDataflow takes the DSD reference from it.
            var selectedItem = (MaStoreDataSet.DSDSetRow)dsdComboBox.SelectedItem;
            string id = idTextBox.Text;
            string version = versionTextBox.Text;
            string agency = agencyTextBox.Text;
            bool isFinalChecked = chkIsFinal.Checked;

            try
            {
                // The immutable object is built first and its mutable copy is what gets stored.
                IDataflowObject dataflowObject = BuildDataflow(id, version, agency, isFinalChecked, selectedItem);
                var dataflowMutableObject = dataflowObject.MutableInstance;
                var dataflowVo = this.CreateDataflowVo(dataflowMutableObject);
                // In create mode the built object is kept and the returned tag becomes
                // dataflowSetRow, which CreateDataflowVo then uses for its SysId.
                if (!isEditMode)
                {
                    _dataflowMutableObject = dataflowMutableObject;
                    dataflowSetRow = _manager.Save(dataflowVo);
                }
                else
                {
                    // In edit mode the store is updated, then the final flag, names and
                    // descriptions are copied into the tag's own object so it matches what was
                    // saved.
                    _manager.Update(dataflowVo, isFinalChecked);

                    var originalDataflowMutableObject = (IDataflowMutableObject)dataflowSetRow.SdmxObject;
                    if (isFinalChecked)
                    {
                        originalDataflowMutableObject.FinalStructure = TertiaryBool.ParseBoolean(true);
                    }

                    originalDataflowMutableObject.Names.Clear();
                    originalDataflowMutableObject.Names.AddAll(dataflowMutableObject.Names);
                    originalDataflowMutableObject.Descriptions.Clear();
                    originalDataflowMutableObject.Descriptions.AddAll(dataflowMutableObject.Descriptions);
                }
            }
            catch (Exception ex)
            {
                _log.Error("While saving a dataflow", ex);
                MaStore.LOCALISED_STRING.RejectChanges();
                MessageBox.Show(@"An unexpected error was raised while trying to save the dataflow. The error is :" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }

            // Edit mode reloads the language selector after a successful save.
            if (isEditMode)
            {
                LanguageHelper.LanguageSelectorReloadData(this);
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // The validator checks the new code against the LANGUAGE column of the languages
            // already listed.
            DataView list = (DataView)listLanguage.DataSource;

            using (LanguageAddDialog l = new LanguageAddDialog(new LocaleValidationHelper(list, "LANGUAGE")))
            {
                if (l.ShowDialog() == DialogResult.OK)
                {
                    // Text typed for the shown language is stored before switching, but only
                    // when one of the boxes is not blank.
                    if (!string.IsNullOrWhiteSpace(nameTextBox.Text) || !string.IsNullOrWhiteSpace(descTextBox.Text))
                    {
                        TranslatedNames[listLanguage.Language] = nameTextBox.Text;
                        TranslatedDescriptions[listLanguage.Language] = descTextBox.Text;
                        LanguageAdded();
                    }

                    // The new language is added to the view lower-cased, made current and the list
                    // is rebound so it shows.
                    DataRowView dataRow = list.AddNew();
                    var languageCode = l.ID.ToLower();
                    dataRow["LANGUAGE"] = languageCode;
                    listLanguage.Language = languageCode;
                    listLanguage.SelectedItem = dataRow;
                    listLanguage.DataSource = list;
                    listLanguage.Update();
                    // The new language starts with whatever text is still in the boxes.
                    TranslatedNames[languageCode] = nameTextBox.Text;
                    TranslatedDescriptions[languageCode] = descTextBox.Text;
                    LanguageAdded();
                    // Re-adding a language that was removed earlier takes it off the removed list.
                    if (RemovedLanguages.Contains(languageCode))
                    {
                        RemovedLanguages.Remove(languageCode);
                    }
                }
            }
        }

        /// <summary>
        /// Labels go in column 0 at rows 0 to 8 and 10; row 9 is the lower half of the description
        /// box, which spans two rows.
        /// </summary>
        private void addLabels()
        {
            Label identifierLabel = new Label();
            identifierLabel.Text = "Identifier";
            fieldsTableLayoutPanel.Controls.Add(identifierLabel, 0, 0);

            Label versionLabel = new Label();
            versionLabel.Text = "Version";
            fieldsTableLayoutPanel.Controls.Add(versionLabel, 0, 1);

            Label isFinalLabel = new Label();
            isFinalLabel.Text = "Is Final";
            fieldsTableLayoutPanel.Controls.Add(isFinalLabel, 0, 2);

            Label agencyLabel = new Label();
            agencyLabel.Text = "Agency";
            fieldsTableLayoutPanel.Controls.Add(agencyLabel, 0, 3);

            Label languageLabel = new Label();
            languageLabel.Text = "Language";
            fieldsTableLayoutPanel.Controls.Add(languageLabel, 0, 4);

            // The Add and Remove buttons sit in rows 5 and 6, beside the language chooser that
            // spans rows 4 to 6.
            addButton = new Button();
            addButton.Name = "AddButton";
            addButton.Size = new Size(73, 23);
            addButton.TabIndex = 0;
            addButton.Text = "Add";
            addButton.UseVisualStyleBackColor = true;
            fieldsTableLayoutPanel.Controls.Add(addButton, 0, 5);
            addButton.Click += addButton_Click;

            removeButton = new Button();
            removeButton.Name = "RemoveButton";
            removeButton.Size = new Size(73, 23);
            removeButton.TabIndex = 0;
            removeButton.Text = "Remove";
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += removeButton_Click;
            fieldsTableLayoutPanel.Controls.Add(removeButton, 0, 6);

            Label nameLabel = new Label();
            nameLabel.Text = "Name";
            fieldsTableLayoutPanel.Controls.Add(nameLabel, 0, 7);

            Label descLabel = new Label();
            descLabel.Text = "Description";
            fieldsTableLayoutPanel.Controls.Add(descLabel, 0, 8);

            Label dsd = new Label();
            dsd.Text = "DSD";
            fieldsTableLayoutPanel.Controls.Add(dsd, 0, 10);
        }

        /// <summary>
        /// Builds the dataflow.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="version">The version.</param>
        /// <param name="agency">The agency.</param>
        /// <param name="isFinalChecked">if set to <c>true</c> [is final checked].</param>
        /// <param name="dsdRow">The DSD row.</param>
        /// <returns>The new dataflow object</returns>
        private IDataflowObject BuildDataflow(string id, String version, String agency, bool isFinalChecked, MaStoreDataSet.DSDSetRow dsdRow)
        {
            var dataflowMutableObject = new DataflowMutableCore();
            dataflowMutableObject.Id = id;
            // A null version falls back to "1.0"; an empty string is kept as it is.
            dataflowMutableObject.Version = version ?? "1.0";
            dataflowMutableObject.AgencyId = agency;
            dataflowMutableObject.FinalStructure = TertiaryBool.ParseBoolean(isFinalChecked);

            IDataflowMutableObject dataflow = dataflowMutableObject;

            // Every entry is added, including ones whose text is empty.
            foreach (KeyValuePair<string, string> item in TranslatedNames)
            {
                dataflow.AddName(item.Key, item.Value);
            }

            foreach (KeyValuePair<string, string> item in TranslatedDescriptions)
            {
                dataflow.AddDescription(item.Key, item.Value);
            }

            // The DSD is referenced by the row's agency, ID and version, with no child
            // identifiers.
            dataflow.DataStructureRef = new StructureReferenceImpl(dsdRow.AGENCY, dsdRow.ID, dsdRow.VERSION, Org.Sdmxsource.Sdmx.Api.Constants.SdmxStructureEnumType.Dsd, new string[0]);
            // Building the immutable form can throw, which the catch in Save reports and rethrows.
            return dataflow.ImmutableInstance;
        }

        /// <summary>
        /// Creates the dataflow vo.
        /// </summary>
        /// <param name="dataflowMutableObject">The dataflow mutable object.</param>
        /// <returns>
        /// The data flow vo.
        /// </returns>
        private DataflowVo CreateDataflowVo(IDataflowMutableObject dataflowMutableObject)
        {
            DataflowVo dataflowVo = new DataflowVo
            {
                MutableObject = dataflowMutableObject
            };
            // Under a category, the VO gets the category ID, the system id of the root category
            // scheme and the category's own system id.
            if (categorySetRow != null)
            {
                dataflowVo.CategoryId = categorySetRow.SdmxObject.Id;
                dataflowVo.CategorySchemeSysId = categorySetRow.GetRoot(CategoryTreeNodeType.CategoryScheme).SystemId;
                dataflowVo.ParentCategorySysId = categorySetRow.SystemId;
            }

            // The field is read directly rather than through the property, so a new dataflow has
            // no SysId.
            if (dataflowSetRow != null)
            {
                dataflowVo.SysId = dataflowSetRow.SystemId;
            }

            return dataflowVo;
        }

        private void dsdComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 is drawn for an empty selection and is skipped.
            if (dsdComboBox.DataSource != null && e.Index > -1)
            {
                // The final-DSD selection is repeated and indexed by position, relying on it
                // having the same order as the bound data source.
                var row = (MaStoreDataSet.DSDSetRow)dsdTable.Select("IS_FINAL=1")[e.Index];
                var text = $"{row.AGENCY}+{row.ID}+{row.VERSION}";
                var r = e.Bounds;
                // Each item is drawn as agency+ID+version across the widest width measured so far.
                r.Width = maxWidth;
                e.Graphics.DrawString(text, dsdComboBox.Font, Brushes.Black, r);
                e.DrawFocusRectangle();
            }
        }

        private void dsdComboBox_DropDown(object sender, EventArgs e)
        {
            // Widens the drop-down to the longest measured item.
            dsdComboBox.DropDownWidth = maxWidth;
        }

        private void dsdComboBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (dsdComboBox.DataSource != null && e.Index > -1)
            {
                var row = (MaStoreDataSet.DSDSetRow)dsdTable.Select("IS_FINAL=1")[e.Index];
                string text = $"{row.AGENCY}+{row.ID}+{row.VERSION}";
                // The text is measured in bold, so the measured width also fits the text in the
                // regular font.
                var textDimensions = e.Graphics.MeasureString(text, new Font(dsdComboBox.Font, FontStyle.Bold));
                e.ItemHeight = (int)textDimensions.Height;
                // maxWidth only grows: a 180-pixel label with a 17-pixel scroll bar raises it to
                // at least 197.
                maxWidth = Math.Max((int)textDimensions.Width + SystemInformation.VerticalScrollBarWidth, maxWidth);
                e.ItemWidth = maxWidth;
            }
        }

        private void initComboBoxes()
        {
            dsdComboBox = new ComboBox();
            dsdComboBox.Name = "dsdComboBox";
            // DropDownList allows no free text, and OwnerDrawVariable makes the measure and draw
            // handlers run for each item.
            dsdComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            dsdComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            dsdComboBox.DrawItem += this.dsdComboBox_DrawItem;
            dsdComboBox.MeasureItem += this.dsdComboBox_MeasureItem;
            dsdComboBox.DropDown += this.dsdComboBox_DropDown;
            fieldsTableLayoutPanel.Controls.Add(dsdComboBox, 1, 10);
            dsdComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dsdComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            dsdComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }

        private void initTextBoxes()
        {
            idTextBox = new TextBox { Name = "idTextBox" };
            versionTextBox = new TextBox { Name = "versionTextBox" };
            chkIsFinal = new CheckBox
            {
                Name = "chkIsFinal"
            };
            agencyTextBox = new TextBox { Name = "agencyTextBox" };
            nameTextBox = new TextBox { Name = "nameTextBox" };
            descTextBox = new TextBox
            {
                Name = "descTextBox"
            };
            listLanguage = new LanguageChooserList
            {
                Name = "listLanguage"
            };

            // ID, version, agency and name must be filled before the dialog saves; the
            // DataflowSetRow setter later drops name and ID again.
            MandatoryFields.AddRange(new[] { idTextBox, versionTextBox, agencyTextBox, nameTextBox });
            // New dataflows default to version 1.0 and a fixed agency.
            versionTextBox.Text = "1.0";
            agencyTextBox.Text = "RALRALOR";
            // ID, version and agency are limited to 50 characters; name and description use the
            // inherited MaxTextSize.
            idTextBox.MaxLength = 50;
            versionTextBox.MaxLength = 50;
            agencyTextBox.MaxLength = 50;
            nameTextBox.MaxLength = MaxTextSize;
            descTextBox.MaxLength = MaxTextSize;
            descTextBox.Multiline = true;

            fieldsTableLayoutPanel.Controls.Add(idTextBox, 1, 0);
            fieldsTableLayoutPanel.Controls.Add(versionTextBox, 1, 1);
            fieldsTableLayoutPanel.Controls.Add(chkIsFinal, 1, 2);
            fieldsTableLayoutPanel.Controls.Add(agencyTextBox, 1, 3);
            fieldsTableLayoutPanel.Controls.Add(listLanguage, 1, 4);
            // The chooser spans rows 4 to 6 and the description box rows 8 and 9.
            fieldsTableLayoutPanel.SetRowSpan(listLanguage, 3);
            fieldsTableLayoutPanel.Controls.Add(nameTextBox, 1, 7);
            fieldsTableLayoutPanel.Controls.Add(descTextBox, 1, 8);
            fieldsTableLayoutPanel.SetRowSpan(descTextBox, 2);
            listLanguage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            idTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            descTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            idTextBox.TabIndex = 0;
            versionTextBox.TabIndex = 1;
            chkIsFinal.TabIndex = 2;
            agencyTextBox.TabIndex = 3;
            listLanguage.TabIndex = 4;
            nameTextBox.TabIndex = 5;
            descTextBox.TabIndex = 6;

            // The ID box is the field whose value the uniqueness check reads.
            UniqueTextBox = idTextBox;

            listLanguage.LanguageChanged += listLanguage_LanguageChanged;
        }

        /// <summary>
        /// Languages the added.
        /// </summary>
        private void LanguageAdded()
        {
            // Marks every language that has a name entry, whether or not its text is blank.
            listLanguage.MarkLanguages(TranslatedNames.Keys);
        }

        /// <summary>
        /// Handles the LanguageChanged event of the listLanguage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void listLanguage_LanguageChanged(object sender, EventArgs e)
        {
            // The previous language's text is stored only when either box has text, so switching
            // away from a blank language creates no entry.
            if (nameTextBox.Text != string.Empty || descTextBox.Text != string.Empty)
            {
                TranslatedNames[listLanguage.PreviousLanguage] = nameTextBox.Text;
                TranslatedDescriptions[listLanguage.PreviousLanguage] = descTextBox.Text;
                LanguageAdded();
            }

            // The newly chosen language shows its stored text, or blank boxes when it has none.
            if (TranslatedNames.ContainsKey(listLanguage.Language))
            {
                nameTextBox.Text = TranslatedNames[listLanguage.Language];
            }
            else
            {
                nameTextBox.Text = string.Empty;
            }

            if (TranslatedDescriptions.ContainsKey(listLanguage.Language))
            {
                descTextBox.Text = TranslatedDescriptions[listLanguage.Language];
            }
            else
            {
                descTextBox.Text = string.Empty;
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // Nothing happens when no language is selected.
            DataRowView rowView = (DataRowView)listLanguage.SelectedItem;
            if (rowView != null)
            {
                if (TranslatedNames.ContainsKey(rowView["LANGUAGE"].ToString()))
                {
                    TranslatedNames.Remove(rowView["LANGUAGE"].ToString());
                }

                if (TranslatedDescriptions.ContainsKey(rowView["LANGUAGE"].ToString()))
                {
                    TranslatedDescriptions.Remove(rowView["LANGUAGE"].ToString());
                }

                // Each removed language is recorded once, so it is known to have been removed even
                // if it had no translation.
                if (!RemovedLanguages.Contains(rowView["LANGUAGE"].ToString()))
                {
                    RemovedLanguages.Add(rowView["LANGUAGE"].ToString());
                }

                nameTextBox.Text = string.Empty;
                descTextBox.Text = string.Empty;
                // The row is deleted between BeginUpdate and EndUpdate and the same view is
                // rebound, so the list redraws once without the row.
                listLanguage.BeginUpdate();
                rowView.Delete();
                listLanguage.DataSource = (DataView)listLanguage.DataSource;
                listLanguage.EndUpdate();
                // The boxes then show the text of whatever language the chooser reports as current
                // after the deletion.
                if (TranslatedNames.ContainsKey(listLanguage.Language))
                {
                    nameTextBox.Text = TranslatedNames[listLanguage.Language];
                }
                else
                {
                    nameTextBox.Text = string.Empty;
                }

                if (TranslatedDescriptions.ContainsKey(listLanguage.Language))
                {
                    descTextBox.Text = TranslatedDescriptions[listLanguage.Language];
                }
                else
                {
                    descTextBox.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; the base class handles
            // the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(496, 422);
            this.splitContainer1.SplitterDistance = 383;
            // 
            // fieldsTableLayoutPanel
            // 
            this.fieldsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.fieldsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            // 
            // DataflowDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(496, 422);
            this.Name = "DataflowDialog";
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

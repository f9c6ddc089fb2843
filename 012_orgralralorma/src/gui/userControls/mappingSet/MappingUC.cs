/*
 * Edits one mapping set, linking components of a DSD either to columns of a dataset or to constant
 * values. Links are staged in a typed MaStoreDataSet and written back to the mapping store. The
 * constructors load the store tables, then populateComponents builds the mapping set row, the
 * dataflow and DSD details, the connection and dataset combos, and the dictionaries of stored
 * mappings. The Load handler then marks mapped components and columns and fills the mappings grid.
 * The Map and Remove buttons change a set of shared dictionaries that must stay in step with the
 * grids. Save checks completeness, writes every staged row in one transaction and reloads
 * everything from the store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralralor.Ma.Model;
using Ralralor.Ma.PluginAPI.Manager;
using Ralralor.Ma.Ui.PreviewQuery;
using Ralralor.Sri.MappingStore.Store.Engine;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.MetadataStructure;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
using Org.Sdmxsource.Util;
using Org.Sdmxsource.Util.Extensions;
using org.ralralor.ma.Builder;
using org.ralralor.ma.gui.Dialogs;
using org.ralralor.ma.gui.userControls.mappingSet.transcoding;
using org.ralralor.ma.gui.userControls.mappingSet.util;
using org.ralralor.ma.gui.userControls.structure;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Manager;
using org.ralralor.ma.Services;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;
using Ralralor.Sdmxsource.Extension.Constant;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using log4net;

namespace org.ralralor.ma.gui.userControls.mappingSet
{
    /// <summary>
    /// Holds all of its state in instance fields shared by the event handlers. Nearly every handler
    /// assumes the constructor and the Load handler have already filled mappingsDict,
    /// mappedComponentsDict and mappedColumnsDict.
    /// </summary>
    public class MappingUC : UserControl
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(MappingUC));
        /// <summary>
        /// Resolved through PluginManager in the private constructor. fetchDataflowInformation uses
        /// it to turn the dataflow's system id into a maintainable reference.
        /// </summary>
        private readonly MaintainableRefRetrieverEngine _maintainableRefRetrieverEngine;
        private readonly IMappingService mappingService;
        /// <summary>
        /// The mutable dataflow whose annotations drive the reporting period checkbox. Toggling the
        /// box edits these annotations and saves the dataflow straight away, apart from the mapping
        /// set save.
        /// </summary>
        private readonly INameableMutableObject _dataflow;
        private readonly string mappingsetDescription;
        private readonly MappingSetUC mappingSetUC;
        private StructureRetrievalManager _structureRetrievalManager;
        /// <summary>
        /// Fetched lazily, only when still null, in fetchDataflowInformation. It is passed to
        /// TranscodedQueryTest when viewing mapped data.
        /// </summary>
        private IMaintainableRefObject _currentDataflow;
        private COM_COL_MAPPING_COLUMNTableAdapter compColMappingColumnTableAdapter;
        private COM_COL_MAPPING_COMPONENTTableAdapter compColMappingComponentTableAdapter;
        private COMPONENT_MAPPINGTableAdapter compMappingTableAdapter;
        private COMPONENTTableAdapter componentTableAdapter;
        private CONCEPTTableAdapter conceptTableAdapter;
        private BindingSource connectionSource;
        private DATAFLOWTableAdapter dataflowTableAdapter;
        private BindingSource datasetConnectionSource;
        /// <summary>
        /// DS_ID of the dataset chosen in tableComboBox. CheckDataset treats 0 as no dataset
        /// selected.
        /// </summary>
        private long datasetId;
        /// <summary>
        /// Stored mappings keyed by MAP_ID, each merged from several overview rows. Removal uses it
        /// to rebuild the mappingsDict key of a stored mapping from its id.
        /// </summary>
        private Dictionary<long, MappingItemVO> dbMappingsDict;
        private long dfId;
        private long dsdId;
        /// <summary>
        /// True while at least one entry of mappedCrossSectionMeasures is true. removeMappingForXS
        /// recomputes it with ContainsValue after clearing an entry.
        /// </summary>
        private bool hasMappedCrossSectionMeasure;
        /// <summary>
        /// True while at least one entry of mappedMeasureDimensions is true, kept the same way as
        /// hasMappedCrossSectionMeasure.
        /// </summary>
        private bool hasMappedMeasureDimension;
        private ITEMTableAdapter itemTableAdapter;
        /// <summary>
        /// True when built through the constructor that receives a dfId. It selects the new-set
        /// path in the loading methods and is cleared after a successful save, so the reload takes
        /// the existing-set path.
        /// </summary>
        private Boolean newMappingSet;

        /// <summary>
        /// Keyed by dataset column NAME, with true when a mapping uses the column. It is rebuilt on
        /// Load and whenever the dataset selection changes, with every column first set to false.
        /// </summary>
        private Dictionary<string, Boolean> mappedColumnsDict;
        /// <summary>
        /// Keyed by the component ID string, not COMP_ID. Several methods index it directly, so
        /// every row of the DSD grid needs an entry; the Load handler creates them.
        /// </summary>
        private IDictionary<string, bool> mappedComponentsDict;
        //Dictionary for checking XS measures or Measure dimension
        private Dictionary<long, Boolean> mappedCrossSectionMeasures;
        /// <summary>
        /// Keyed by COMP_ID of each measure dimension, holding whether it is mapped.
        /// buildDictForCrossSectional rebuilds it and newMapButton_Click and removeMappingForXS
        /// update it.
        /// </summary>
        private Dictionary<long, Boolean> mappedMeasureDimensions;
        /// <summary>
        /// Whether the primary measure (primaryMeasureId) is currently mapped. It takes part in the
        /// exclusion with cross-sectional measures checked by checkMeasure.
        /// </summary>
        private bool mappedPrimaryMeasure;
        private Dictionary<long, bool> mappings1NN1Transcoding;
        /// <summary>
        /// Every mapping shown in the mappings grid, keyed by MappingItemVO.generateKey. Stored
        /// mappings carry Map_id &gt; 0; mappings added in this session carry Map_id 0 until saved.
        /// </summary>
        private Dictionary<string, MappingItemVO> mappingsDict;
        private MaStoreDataSet.MAPPING_SETRow mappingSetDataRow;

        private String mappingSetId;
        private MAPPING_SETTableAdapter mappingSetTableAdapter;
        /// <summary>
        /// Column rows staged by newMapButton_Click under the same key as mappingsDict. On save
        /// each row receives its parent's MAP_ID before being written.
        /// </summary>
        private Dictionary<string, List<MaStoreDataSet.COM_COL_MAPPING_COLUMNRow>> newColumnMappingRows;
        /// <summary>
        /// Component rows staged for unsaved mappings, keyed and written on save like
        /// newColumnMappingRows.
        /// </summary>
        private Dictionary<string, List<MaStoreDataSet.COM_COL_MAPPING_COMPONENTRow>> newComponentMappingRows;
        /// <summary>
        /// Parent COMPONENT_MAPPING rows of unsaved mappings. Save reads their MAP_ID to fill the
        /// staged child rows, and removal of an unsaved mapping deletes the row found here.
        /// </summary>
        private Dictionary<string, MaStoreDataSet.COMPONENT_MAPPINGRow> newMappingRows;
        private Dictionary<string, MaStoreDataSet.COMPONENT_MAPPINGRow> oldMappingRows;
        /// <summary>
        /// COMP_ID of the component with TYPE PrimaryMeasure, set by buildDictForCrossSectional.
        /// Measure checks compare ids against it.
        /// </summary>
        private long primaryMeasureId;
        private TRANSCODINGTableAdapter transcodingAdapter;
        /// <summary>
        /// Can only become true for users allowed to edit the mapping set, because SetUnsaved
        /// combines the request with SecuritySystem.CanAccess.
        /// </summary>
        private bool unsaved;
        /// <summary>
        /// Set by the constructors while they fill the checkbox, so
        /// isReportingPeriod_CheckedChanged returns early instead of saving the dataflow during
        /// construction.
        /// </summary>
        private bool isLoading = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox dsdGroupBox;
        private System.Windows.Forms.Button addComponentButton;
        private System.Windows.Forms.Button removeComponentButton;
        private System.Windows.Forms.GroupBox newMapPerformedMappingsGrpBox;
        private System.Windows.Forms.DataGridView newMappingMappingsOverviewSetDataGridView;
        private MaStoreDataSet maStoreDataSet;
        private System.Windows.Forms.BindingSource newMappingDsdComponentsSetBindingSource;
        private NewMappingDsdComponentsSetTableAdapter newMappingDsdComponentsSetTableAdapter;
        private System.Windows.Forms.GroupBox newMapDsdGrpBox;
        private System.Windows.Forms.DataGridView newMappingDsdComponentsSetDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn tYPEDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nAMDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dESDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn cOMPIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.DataGridView dsdDataGridView;
        private System.Windows.Forms.GroupBox newMapDatasetGrpBox;
        private System.Windows.Forms.DataGridView newMappingDatasetComponentsSetDataGridView;
        private System.Windows.Forms.Label connectionLabel;
        private System.Windows.Forms.Label tableLabel;
        private System.Windows.Forms.Button newMapAddDsColMapButton;
        private System.Windows.Forms.Button newMapRemDsColMapButton;
        private System.Windows.Forms.ListBox newMapDatasetMapListBox;
        private System.Windows.Forms.ListBox newMapDsdMapListBox;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView mappingsdataGridView;
        private System.Windows.Forms.Button newMapButton;
        private System.Windows.Forms.BindingSource newMappingDatasetComponentsSetBindingSource;
        private NewMappingDatasetComponentsSetTableAdapter newMappingDatasetComponentsSetTableAdapter;
        private NewMappingMappingsOverviewSetTableAdapter newMappingMappingsOverviewSetTableAdapter;
        private System.Windows.Forms.TextBox versionTextBox;
        private System.Windows.Forms.BindingSource dSDSetBindingSource;
        private System.Windows.Forms.TextBox iDTextBox;
        private System.Windows.Forms.TextBox agencyTextBox;
        private DSDSetTableAdapter dSDSetTableAdapter;
        private TableAdapterManager tableAdapterManager;
        private COM_COL_MAPPING_COLUMNTableAdapter coM_COL_MAPPING_COLUMNTableAdapter1;
        private System.Windows.Forms.ToolStrip mappingsToolStrip;
        private System.Windows.Forms.ToolStripButton removeMappingButton1;
        private System.Windows.Forms.ToolStripButton viewMappingButton;
        private System.Windows.Forms.ComboBox conectionComboBox;
        private System.Windows.Forms.ComboBox tableComboBox;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn nAMEDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dESCRIPTIONDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn cOLIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.ContextMenuStrip componentsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem componentInfTtoolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip columnContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem showLocalCodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getFirstRowsOfDatasetToolStripMenuItem;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripContainer toolStripContainer2;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.DataGridViewImageColumn componentTypeImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn componentTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn COMP_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.ComponentModel.BackgroundWorker localCodesBackgroundWorker;
        private System.Windows.Forms.ToolStripButton viewMappedDataButton;
        private System.Windows.Forms.ToolStripButton showDsdCodesButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUMN;
        private System.Windows.Forms.DataGridViewTextBoxColumn COMP;
        private System.Windows.Forms.DataGridViewTextBoxColumn DESCRIPTION;
        private System.Windows.Forms.DataGridViewTextBoxColumn MAP_ID_COLUMN;
        private System.Windows.Forms.DataGridViewTextBoxColumn KeyColumn;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button updatedStatusButton;
        private System.Windows.Forms.Button lastUpdatedButton;
        private System.Windows.Forms.ToolStripButton defaultValueButton;
        private System.Windows.Forms.CheckBox isReportingPeriod;

        /// <summary>
        /// Turns a DB_CONNECTION row into a Database object for the dataset preview, local code
        /// lookup and time transcoding.
        /// </summary>
        readonly DdbDatabaseBuilder _databaseBuilder = new DdbDatabaseBuilder();

        /// <summary>
        /// Opens an existing mapping set. reFillTablesFromDb must run before populateComponents, so
        /// the COMPONENT, COMPONENT_MAPPING and related tables are in memory before the mapping
        /// set, dataflow and mapping lookups use them.
        /// </summary>
        public MappingUC(MappingSetUC mappingSetUC, String mappingSetId, IMappingService mappingService, INameableMutableObject dataflow) : this()
        {
            isLoading = true;
            mappedMeasureDimensions = new Dictionary<long, bool>();
            mappedCrossSectionMeasures = new Dictionary<long, bool>();
            mappedPrimaryMeasure = false;
            this.mappingSetUC = mappingSetUC;
            this.mappingService = mappingService;
            _dataflow = dataflow;

            MappingSetId = mappingSetId;
            newMappingSet = false;
           this.dsdDataGridView.AutoGenerateColumns = false;
            reFillTablesFromDb();
            // The checkbox reflects whether the dataflow already has a reporting period
            // annotation. isLoading is still true, so the change handler does not write anything
            // back.
            this.isReportingPeriod.Checked = _dataflow.Annotations.Any(AnnotationIsOfTypeReportingPeriod);

            populateComponents();
            DisableReportingPeriodForCrossSectional();
            isLoading = false;
        }

        /// <summary>
        /// Creates a new mapping set for the dataflow with system id dfId. There is no stored
        /// mapping set to find the dataflow from, so dfId is passed in and newMappingSet switches
        /// the loading methods to their new-set paths.
        /// </summary>
        public MappingUC(MappingSetUC mappingSetUC, String mappingSetId, String mappingsetDescription, long dfId, IMappingService mappingService, INameableMutableObject dataflow) : this()
        {
            isLoading = true;
            this.mappingSetUC = mappingSetUC;
            this.MappingSetId = mappingSetId;
            this.mappingsetDescription = mappingsetDescription;
            this.mappingService = mappingService;
            _dataflow = dataflow;
            dsdDataGridView.AutoGenerateColumns = false;
            this.DsdId = dsdId;
            this.DfId = dfId;
            newMappingSet = true;
            this.isReportingPeriod.Checked = _dataflow.Annotations.Any(AnnotationIsOfTypeReportingPeriod);

            reFillTablesFromDb();
            populateComponents();
            DisableReportingPeriodForCrossSectional();
            isLoading = false;
        }

        /// <summary>
        /// Builds the designer controls and creates the dataset adapters with ClearBeforeFill, so
        /// each Fill replaces the table contents instead of appending. It hooks the language change
        /// event and resolves plug-in services. Both public constructors chain here through this().
        /// </summary>
        private MappingUC()
        {
            InitializeComponent();
            this.dsdDataGridView.CausesValidation = false;
            this.mappingsdataGridView.CausesValidation = false;
            this.newMappingDatasetComponentsSetDataGridView.CausesValidation = false;
            mappings1NN1Transcoding = new Dictionary<long, bool>();
            this.newMappingDsdComponentsSetTableAdapter = new NewMappingDsdComponentsSetTableAdapter();
            this.newMappingDatasetComponentsSetTableAdapter = new NewMappingDatasetComponentsSetTableAdapter();
            this.newMappingMappingsOverviewSetTableAdapter = new NewMappingMappingsOverviewSetTableAdapter();
            this.dSDSetTableAdapter = new DSDSetTableAdapter();
            this.coM_COL_MAPPING_COLUMNTableAdapter1 = new COM_COL_MAPPING_COLUMNTableAdapter();
            this.newMappingDsdComponentsSetTableAdapter.ClearBeforeFill = true;
            this.newMappingDatasetComponentsSetTableAdapter.ClearBeforeFill = true;
            this.newMappingMappingsOverviewSetTableAdapter.ClearBeforeFill = true;
            this.dSDSetTableAdapter.ClearBeforeFill = true;
            this.coM_COL_MAPPING_COLUMNTableAdapter1.ClearBeforeFill = true;
            // The static event holds a reference to this control. MappingUC_Disposed removes the
            // handler, so the event does not keep a disposed control reachable.
            LanguageHelper.CurrentLanguageChanged += LanguageHelper_CurrentLanguageChanged;
            this.Disposed += MappingUC_Disposed;
            var pluginManager = new PluginManager();
            _maintainableRefRetrieverEngine = pluginManager.GetInstance<MaintainableRefRetrieverEngine>();
            _structureRetrievalManager = pluginManager.GetInstance<StructureRetrievalManager>();
        }

        /// <summary>
        /// Leaves the reporting period checkbox enabled only when no component row has TYPE
        /// CrossSectionalMeasure (compared case-insensitively). The loop stops at the first such
        /// row, which disables the box.
        /// </summary>
        private void DisableReportingPeriodForCrossSectional()
        {
            bool disableCheckBox = true;
            foreach (MaStoreDataSet.NewMappingDsdComponentsSetRow rowView in this.maStoreDataSet.NewMappingDsdComponentsSet)
            {
                if (rowView.TYPE.Equals("CrossSectionalMeasure", StringComparison.InvariantCultureIgnoreCase))
                {
                    disableCheckBox = false;
                    break;
                }
            }
            isReportingPeriod.Enabled = disableCheckBox;
        }

        public long DatasetId
        {
            get { return datasetId; }
            set { datasetId = value; }
        }

        public long DfId
        {
            get { return dfId; }
            set { dfId = value; }
        }

        /// <summary>
        /// Set from the dataflow's DSD_ID in fetchDataflowInformation, and used by the fills that
        /// load the DSD row and its component list.
        /// </summary>
        public long DsdId
        {
            get { return dsdId; }
            set { dsdId = value; }
        }

        /// <summary>
        /// The textual mapping set id. createMappingSetDataRow looks up the MAPPING_SET row by it,
        /// and the status windows receive it.
        /// </summary>
        public String MappingSetId
        {
            get { return mappingSetId; }
            set { mappingSetId = value; }
        }

        public bool IsUnsaved()
        {
            return unsaved;
        }

        /// <summary>
        /// Raised by saveButton_Click only after a successful commit. It carries the saved
        /// MAP_SET_ID and whether the completeness check passed.
        /// </summary>
        public event EventHandler<AfterSaveMappingSetEventArgs> AfterSave;

        protected virtual void OnAfterSave(AfterSaveMappingSetEventArgs e)
        {
            // Copies the delegate to a local, so the null check and the call use the same handler
            // list even if a subscriber detaches in between.
            var handler = AfterSave;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Shows the constant dialog preloaded with constantValue. It returns true, and writes the
        /// new value to both the VO and the row, only if the user presses OK with a different
        /// value. Example: with "" preloaded, entering "A" returns true, while pressing OK on an
        /// unchanged "" returns false. newMapButton_Click rolls back its staged rows on false.
        /// </summary>
        private static bool SetConstant(string componentConcept, string componentName, long componentID, string constantValue, MappingItemVO newMapping, MaStoreDataSet.COMPONENT_MAPPINGRow newMappingRow)
        {
            using (var constantValueDialog = new ConstantValueDialog(componentConcept, componentName, componentID))
            {
                constantValueDialog.ConstantValue = constantValue;
                if (constantValueDialog.ShowDialog() == DialogResult.OK && constantValueDialog.ConstantValue != constantValue)
                {
                    newMapping.Constant = constantValueDialog.ConstantValue;
                    newMappingRow.CONSTANT = newMapping.Constant;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shared by the dataset preview, the local code lookup and the transcoding button for when
        /// DdbProviderManager finds no provider for the connection's DB_TYPE.
        /// </summary>
        private static void ShowNoDDBProviderErrorMessage()
        {
            MessageBox.Show("No compatible DDB Provider plug-in found.", Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Fills the five cells in the grid's column order: dataset columns, DSD components,
        /// description, MAP_ID and key. Example: components FREQ and REF_AREA give "FREQ, REF_AREA"
        /// in the second cell. For a constant mapping the column cell stays null and the
        /// description shows the constant.
        /// </summary>
        private DataGridViewRow addNewMappingInMappingGrid(MappingItemVO mappingItem)
        {
            string[] rowValues = new string[5];
            bool first = true;
            foreach (string comp in mappingItem.Components)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    rowValues[1] += ", ";
                }
                rowValues[1] += comp;
            }

            if (mappingItem.Constant == null)
            {
                first = true;
                foreach (string col in mappingItem.Columns)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        rowValues[0] += ", ";
                    }
                    rowValues[0] += col;
                }

                // Only stored mappings (Map_id > 0) are checked. The row count returned by Fill
                // for this MAP_ID decides between the "transcoding used" and "plain mapping"
                // descriptions.
                if (mappingItem.Map_id > 0 && transcodingAdapter.Fill(this.maStoreDataSet.TRANSCODING, mappingItem.Map_id) > 0)
                {
                    rowValues[2] = Properties.Resources.ComponentColumnTranscodingUsedDesc;
                }
                else
                {
                    rowValues[2] = Properties.Resources.ComponentColumnMappingDesc;
                }
            }
            else
            {
                rowValues[2] = Properties.Resources.ConstantMappingDesc + mappingItem.Constant;
            }
            rowValues[3] = mappingItem.Map_id.ToString();
            // The hidden key cell is how handlers find a grid row's MappingItemVO in mappingsDict.
            rowValues[4] = MappingItemVO.generateKey(mappingItem);

            DataGridViewRow newRow = new DataGridViewRow();
            newRow.CreateCells(mappingsdataGridView, rowValues);
            this.mappingsdataGridView.Rows.Add(newRow);
            return newRow;
        }

        /// <summary>
        /// Rebuilds the three measure categories from the DSD component list, testing measure
        /// dimension first, then cross-sectional measure with an XS_MEASURE_CODE, then primary
        /// measure. It reads mappedComponentsDict, so it must run after the Load handler has filled
        /// it. For a new mapping set isMapped stays false for every component.
        /// </summary>
        private void buildDictForCrossSectional()
        {
            this.mappedMeasureDimensions = new Dictionary<long, bool>();
            this.mappedCrossSectionMeasures = new Dictionary<long, bool>();
            this.hasMappedCrossSectionMeasure = false;
            this.hasMappedMeasureDimension = false;
            foreach (MaStoreDataSet.NewMappingDsdComponentsSetRow row in maStoreDataSet.NewMappingDsdComponentsSet)
            {
                string componentID = string.Empty;
                bool isMapped = false;
                // Looks up the full COMPONENT row loaded by reFillTablesFromDb, which carries
                // IS_MEASURE_DIM and XS_MEASURE_CODE that the grid's component set lacks.
                var component = maStoreDataSet.COMPONENT.FindByCOMP_ID(row.COMP_ID);
                if (!this.newMappingSet)
                {
                    componentID = row.ID;
                    isMapped = this.mappedComponentsDict.ContainsKey(componentID) && this.mappedComponentsDict[componentID];
                }
                if (!component.IsIS_MEASURE_DIMNull() && component.IS_MEASURE_DIM > 0)
                {
                    // Dictionary.Add throws on a repeated COMP_ID. Both dictionaries are recreated
                    // at the top of the method, so each call starts empty.
                    mappedMeasureDimensions.Add(component.COMP_ID, isMapped);
                    this.hasMappedMeasureDimension |= isMapped;
                }
                else if (!component.IsXS_MEASURE_CODENull() && component.TYPE.Equals("CrossSectionalMeasure", StringComparison.InvariantCultureIgnoreCase))
                {
                    mappedCrossSectionMeasures.Add(component.COMP_ID, isMapped);
                    this.hasMappedCrossSectionMeasure |= isMapped;
                }
                else if (component.TYPE.Equals("PrimaryMeasure", StringComparison.InvariantCultureIgnoreCase))
                {
                    primaryMeasureId = component.COMP_ID;
                    this.mappedPrimaryMeasure = isMapped;
                }
            }
        }

        /// <summary>
        /// ValidateChildren runs this control's Validating handler, which may ask about unsaved
        /// changes and cancel. Only when validation passes is the flag cleared and the mapping set
        /// closed in the tree.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (mappingSetUC.ValidateChildren())
            {
                SetUnsaved(false);
                mappingSetUC.MappingSetTreeUC.CancelMappingSet();
            }
        }

        /// <summary>
        /// Returns true when there is nothing to save, when the user may not edit, or after the
        /// save handler has been called on a Yes. It returns false only when the user declines to
        /// save.
        /// </summary>
        private bool CheckForUnsavedChanges()
        {
            var status = true;
            if (unsaved && SecuritySystem.CanAccess(this.mappingSetDataRow, ProtectedEntity.MappingSet))
            {
                status = false;
                var result =
                    MessageBox.Show(
                        "There are changes in this Mapping Set that were not saved.  Do you wish to save this Mapping Set ?",
                        "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    saveButton_Click(this.saveButton, new EventArgs());
                    status = true;
                }
            }

            return status;
        }

        /// <summary>
        /// Lists mappings with more than one column or more than one component that have no
        /// transcoding. A stored mapping is listed when its TRANSCODING fill returns no rows; an
        /// unsaved one (Map_id &lt;= 0) is always listed. Example: unsaved components A and B add
        /// the line "A,B". It returns an empty string when nothing is found, otherwise the header
        /// followed by the lines.
        /// </summary>
        private string checkIfTranscodingIsMissing()
        {
            var retstr = new StringBuilder();
            string firststr = "N-1 or 1-N mapping without transcoding found for components :\n";
            foreach (var row in mappingsDict)
            {
                if (row.Value.Columns.Count > 1 || row.Value.Components.Count > 1)
                {
                    if (row.Value.Map_id > 0)
                    {
                        // A fresh adapter with ClearBeforeFill, so the Count checked next holds
                        // only the transcodings of this MAP_ID.
                        new TRANSCODINGTableAdapter() { ClearBeforeFill = true }.Fill(this.maStoreDataSet.TRANSCODING, row.Value.Map_id);
                        if (this.maStoreDataSet.TRANSCODING.Count == 0)
                        {
                            retstr.AppendLine(string.Join(",", row.Value.Components));
                        }
                    }
                    else
                    {
                        retstr.AppendLine(string.Join(",", row.Value.Components));
                    }
                }
            }

            if (retstr.Length > 0)
            {
                retstr.Insert(0, firststr);
            }

            return retstr.ToString();
        }

        /**
         * Checks if there are any unmapped mandatory components.
         * Special cases of dimensions are considered also.
         */

        private bool checkMappingsAreComplete(out string errorMessage)
        {
            // Sorts each DSD component into a mapped or unmapped bucket by type, then writes
            // warnings. It flags unmapped non-measure dimensions and unmapped mandatory
            // attributes. Measures are covered either by cross-sectional measures or by the
            // primary measure together with measure dimensions, and mapping cross-sectional
            // measures and measure dimensions together is reported. Example: unmapped dimension
            // FREQ with a mapped primary measure yields the header plus "Dimensions : FREQ" and
            // false. An exception shows a message box and returns false with an empty
            // errorMessage.
            var unmappedDimensionComponents = new List<string>();
            var unmappedAttributeComponents = new List<string>();
            var unmappedCrossSectionalMeasureComponents = new List<string>();
            string unmappedPrimaryMeasureComponent = null;
            var mappedCrossSectionalMeasureComponents = new List<string>();
            var unmappedDimensionMeasureComponents = new List<string>();
            var mappedDimensionMeasureComponent = new List<string>();
            var builder = new StringBuilder();
            errorMessage = string.Empty;
            string temp = "Warning the following mandatory components were not mapped or the mapping of both is not allowed:\n";
            try
            {
                foreach (MaStoreDataSet.NewMappingDsdComponentsSetRow comp in this.maStoreDataSet.NewMappingDsdComponentsSet)
                {
                    var foundRows = this.maStoreDataSet.COMPONENT.FindByCOMP_ID(comp.COMP_ID);
                    // Indexes mappedComponentsDict directly. A component missing from it throws
                    // KeyNotFoundException, which the catch below reports.
                    if (!this.mappedComponentsDict[comp.ID])
                    {
                        if ((foundRows.IsIS_MEASURE_DIMNull() || foundRows.IS_MEASURE_DIM == 0) && foundRows.TYPE.Contains("Dimension"))
                        {
                            unmappedDimensionComponents.Add(comp.ID);
                        }
                        else if (foundRows.TYPE.Equals("CrossSectionalMeasure", StringComparison.InvariantCultureIgnoreCase))
                        {
                            unmappedCrossSectionalMeasureComponents.Add(comp.ID);
                        }
                        else if (foundRows.TYPE.Equals("PrimaryMeasure", StringComparison.InvariantCultureIgnoreCase))
                        {
                            unmappedPrimaryMeasureComponent = comp.ID;
                        }
                        else if (foundRows.TYPE.Equals("Attribute", StringComparison.InvariantCultureIgnoreCase) && !foundRows.IsATT_STATUSNull() && foundRows.ATT_STATUS.Equals("Mandatory", StringComparison.InvariantCultureIgnoreCase))
                        {
                            unmappedAttributeComponents.Add(comp.ID);
                        }
                        else if (!foundRows.IsIS_MEASURE_DIMNull() && foundRows.IS_MEASURE_DIM != 0 && foundRows.TYPE.Contains("Dimension"))
                        {
                            unmappedDimensionMeasureComponents.Add(comp.ID);
                        }
                    }
                    else if (!foundRows.IsIS_MEASURE_DIMNull() && foundRows.IS_MEASURE_DIM != 0 && foundRows.TYPE.Contains("Dimension"))
                    {
                        mappedDimensionMeasureComponent.Add(comp.ID);
                    }
                    else if (foundRows.TYPE.Equals("CrossSectionalMeasure", StringComparison.InvariantCultureIgnoreCase))
                    {
                        mappedCrossSectionalMeasureComponents.Add(comp.ID);
                    }
                }

                if (unmappedDimensionComponents.Count > 0)
                {
                    builder.AppendFormat("Dimensions : {0}\n", string.Join(", ", unmappedDimensionComponents));
                }
                // Measure rules are checked as one else-if chain, so at most one measure warning
                // is written. A measure dimension warning appears only while the primary measure
                // is mapped.
                if (unmappedDimensionMeasureComponents.Count > 0 && unmappedPrimaryMeasureComponent == null)
                {
                    builder.AppendFormat("Dimension Measure(s): {0} not mapped\n", string.Join(", ", unmappedDimensionMeasureComponents));
                }
                else if (unmappedCrossSectionalMeasureComponents.Count > 0 && mappedDimensionMeasureComponent.Count == 0)
                {
                    if (unmappedPrimaryMeasureComponent != null)
                    {
                        builder.AppendFormat("Cross Sectional Measures : {0} were not mapped\n- or - Primary Measure: {1} and Measure Dimension: {2} were not mapped\n", string.Join(", ", unmappedCrossSectionalMeasureComponents), unmappedPrimaryMeasureComponent, string.Join(", ", unmappedDimensionMeasureComponents));
                    }
                }
                else if (mappedCrossSectionalMeasureComponents.Count == 0 && unmappedPrimaryMeasureComponent != null)
                {
                    if (unmappedCrossSectionalMeasureComponents.Count > 0 && mappedDimensionMeasureComponent.Count == 0)
                    {
                        builder.AppendFormat("Cross Sectional Measures : {0} -or-\n", string.Join(", ", unmappedCrossSectionalMeasureComponents));
                    }
                    builder.AppendFormat("Primary Measure: {0} was not mapped\n", unmappedPrimaryMeasureComponent);
                }
                else if (mappedCrossSectionalMeasureComponents.Count > 0 && mappedDimensionMeasureComponent.Count > 0)
                {
                    // Both kinds mapped at once is reported, matching the exclusion that
                    // newMapAddDsdCompMapButton_Click enforces when adding components.
                    builder.AppendFormat("Cross-Sectional measure(s) : {0}\n and Dimension Measure(s): {1}\n", string.Join(", ", mappedCrossSectionalMeasureComponents), string.Join(", ", mappedDimensionMeasureComponent));
                }

                if (unmappedAttributeComponents.Count > 0)
                {
                    builder.AppendFormat("Mandatory Attributes : {0}\n", string.Join(", ", unmappedAttributeComponents));
                }

                string additionalInfo = checkIfTranscodingIsMissing();

                if (builder.Length > 0)
                {
                    // The header goes in front only when there are structural problems. The
                    // transcoding text appended next has its own header.
                    builder.Insert(0, temp);
                }

                if (additionalInfo.Length > 0)
                {
                    builder.Append(additionalInfo);
                }

                if (builder.Length > 0)
                {
                    errorMessage = builder.ToString();
                    return false;
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message, ex);
                MessageBox.Show(
                    "An error occured while checking if the mapping set is complete.The error was :\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when the component is blocked by the measure exclusion. That is the primary measure
        /// or a measure dimension while any cross-sectional measure is mapped, or a cross-sectional
        /// measure while the primary measure or a measure dimension is mapped. Example: once a
        /// cross-sectional measure is mapped, checkMeasure(primaryMeasureId) is true, so the
        /// primary measure is drawn grey like a mapped one.
        /// </summary>
        private bool checkMeasure(long comp_id)
        {
            return (hasMappedCrossSectionMeasure && (primaryMeasureId == comp_id || mappedMeasureDimensions.ContainsKey(comp_id))) ||
                   ((mappedPrimaryMeasure || hasMappedMeasureDimension) && mappedCrossSectionMeasures.ContainsKey(comp_id));
        }

        /// <summary>
        /// Acts only with exactly one selected component. The DSD reference comes from the text
        /// boxes filled by fillInDSDInformation, and the component ID from the selected row.
        /// </summary>
        private void componentInfTtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = this.dsdDataGridView;
            if (dataGridView.SelectedRows.Count == 1)
            {
                var currentDSDRef = GetDSDRef();
                var id = dataGridView.SelectedRows[0].Cells[ID.Index].Value as string;
                using (var componentInformation = new ComponentInformation(
                     new org.ralralor.ma.gui.userControls.structure.ComponentInformationInfo(currentDSDRef, id, this._structureRetrievalManager)
                 ))
                {
                    componentInformation.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Reloads the dataset list only while the mappings grid is empty, so the dataset cannot be
        /// swapped under existing mappings.
        /// </summary>
        private void conectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mappingsdataGridView != null && mappingsdataGridView.Rows.Count == 0)
            {
                initializeTableComboBox();
            }
        }

        /// <summary>
        /// Get a Mapping Set Data Row either by loading it from the Database or creating a new one
        /// </summary>
        private void createMappingSetDataRow()
        {
            // For an existing set whose id is found, it takes the first MAPPING_SET row. Otherwise
            // it creates a row with the id and description and adds it to the table, so saving
            // inserts it.
            mappingSetTableAdapter = new MAPPING_SETTableAdapter();

            mappingSetTableAdapter.FillById(maStoreDataSet.MAPPING_SET, mappingSetId);

            if (!newMappingSet && maStoreDataSet.MAPPING_SET.Count > 0)
            {
                var iterator = maStoreDataSet.MAPPING_SET.Rows.GetEnumerator();
                if (!iterator.MoveNext())
                {
                    _log.WarnFormat("Error fatal could not find a row with given ID: {0} ", mappingSetId);
                }

                mappingSetDataRow = (MaStoreDataSet.MAPPING_SETRow)iterator.Current;

                _log.InfoFormat("Found Mset: {0} - Desc: {1}", this.mappingSetDataRow.ID, this.mappingSetDataRow.DESCRIPTION);
            }
            else
            {
                mappingSetDataRow = maStoreDataSet.MAPPING_SET.NewMAPPING_SETRow();
                mappingSetDataRow.ID = mappingSetId;
                mappingSetDataRow.DESCRIPTION = this.mappingsetDescription;
                maStoreDataSet.MAPPING_SET.Rows.Add(mappingSetDataRow);
            }
        }

        private void createTableInfrastructure()
        {
            var item = (string)tableComboBox.SelectedItem;
        }

        /// <summary>
        /// Selects the double-clicked cell, then reuses the add-component handler, so a double
        /// click stages that component.
        /// </summary>
        private void dataGridView2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Selected = true;
                newMapAddDsdCompMapButton_Click(sender, e);
            }
        }

        /// <summary>
        /// Sets an icon and tooltip for each newly added component row from its hidden TYPE value.
        /// Attribute rows read ATT_STATUS from the binding source at the same index, so grid order
        /// and binding order must match. Types not matched here keep the column's default dimension
        /// image.
        /// </summary>
        private void dataGridView2_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (!DesignMode)
            {
                int endRow = e.RowIndex + e.RowCount;
                var dataGridView = (DataGridView)sender;
                for (int i = e.RowIndex; i < endRow; i++)
                {
                    var componentType = (string)dataGridView[componentTypeColumn.Index, i].Value;
                    dataGridView[componentTypeImage.Index, i].ToolTipText = componentType;
                    // Types are compared in order: exact "Attribute", anything containing
                    // "Measure", then exact "TimeDimension".
                    if (componentType.Equals("Attribute"))
                    {
                        var row = ( (MaStoreDataSet.NewMappingDsdComponentsSetRow) ( (DataRowView) this.newMappingDsdComponentsSetBindingSource[i] ).Row );
                        if (!row.IsATT_STATUSNull() && row.ATT_STATUS.Equals("Mandatory"))
                        {
                            dataGridView[componentTypeImage.Index, i].Value = global::org.ralralor.ma.Properties.Resources.attribute_mandatory;
                            dataGridView[componentTypeImage.Index, i].ToolTipText = "Mandatory " + componentType;
                        }
                        else
                        {
                            dataGridView[componentTypeImage.Index, i].Value = global::org.ralralor.ma.Properties.Resources.attribute;
                            dataGridView[componentTypeImage.Index, i].ToolTipText = "Conditional " + componentType;
                        }
                    }
                    else if (componentType.Contains("Measure"))
                    {
                        dataGridView[componentTypeImage.Index, i].Value = global::org.ralralor.ma.Properties.Resources.measure;
                    }
                    else if (componentType.Equals("TimeDimension"))
                    {
                        dataGridView[componentTypeImage.Index, i].Value = global::org.ralralor.ma.Properties.Resources.time;
                    }
                }
            }
        }

        /// <summary>
        /// Wired to the header click of both the DSD grid and the dataset grid. It reapplies the
        /// mapped and unmapped colours after the click sorts the bound rows.
        /// </summary>
        private void dsdDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            renderMappedComponentsAndColumns();
        }

        /// <summary>
        /// Reads the binding source's current row rather than the selected grid row. The DSD codes
        /// button is enabled only when that component has a codelist (CL_ID not null).
        /// </summary>
        private void dsdDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (this.dsdDataGridView.SelectedRows.Count > 0)
            {
                var row = ((MaStoreDataSet.NewMappingDsdComponentsSetRow)((DataRowView)newMappingDsdComponentsSetBindingSource.Current).Row);
                this.showDsdCodesButton.Enabled = !row.IsCL_IDNull();
            }
        }

        /// <summary>
        /// For an existing set, finds the dataflow through the mapping set's MAP_SET_ID and takes
        /// its DF_ID. For a new set, it loads the dataflow by the given dfId. In both cases dsdId
        /// comes from the first DATAFLOW row. If no row is found it logs and returns, leaving dsdId
        /// unchanged.
        /// </summary>
        private void fetchDataflowInformation()
        {
            dataflowTableAdapter = new DATAFLOWTableAdapter();

            if (!newMappingSet)
            {
                dataflowTableAdapter.FillByMapSetId(maStoreDataSet.DATAFLOW, mappingSetDataRow.MAP_SET_ID);

                if (maStoreDataSet.DATAFLOW.Rows.Count == 0)
                {
                    _log.WarnFormat("Couldn't find Dataflow related with mapping set with system id: {0}", mappingSetDataRow.MAP_SET_ID);
                    return;
                }

                dfId = maStoreDataSet.DATAFLOW[0].DF_ID;
            }
            else
            {
                dataflowTableAdapter.FillById(maStoreDataSet.DATAFLOW, dfId);
            }

            if (maStoreDataSet.DATAFLOW.Rows.Count == 0)
            {
                _log.WarnFormat("Could not find Dataflow with system id:{0}", dfId);
                return;
            }

            MaStoreDataSet.DATAFLOWRow row = maStoreDataSet.DATAFLOW[0];
            if (newMappingSet)
            {
                // Links the dataflow row to the newly created mapping set row through the typed
                // relation. Save sets the same link again after the mapping set is written.
                row.MAPPING_SETRow = this.mappingSetDataRow;
            }
            dsdId = row.DSD_ID;

            if (this._currentDataflow == null)
            {
                this._currentDataflow = _maintainableRefRetrieverEngine.Retrieve(dfId);
            }
        }

        /// <summary>
        /// Binds the connection combo to DB_CONNECTION sorted by NAME. For an existing set with a
        /// dataset, it preselects that dataset's connection and then its dataset and columns.
        /// Otherwise it leaves the dataset combo empty.
        /// </summary>
        private void fillInDatasetInformation()
        {
            new DB_CONNECTIONTableAdapter().Fill(this.maStoreDataSet.DB_CONNECTION);
            if (this.connectionSource == null)
            {
                this.connectionSource = new BindingSource(this.components);
            }
            connectionSource.DataSource = maStoreDataSet;
            connectionSource.DataMember = "DB_CONNECTION";
            connectionSource.Sort = "NAME ASC";
            conectionComboBox.DataSource = connectionSource;
            conectionComboBox.DisplayMember = "NAME";
            conectionComboBox.ValueMember = "CONNECTION_ID";

            if (!newMappingSet && !mappingSetDataRow.IsDS_IDNull())
            {
                var adapter = new DATASETTableAdapter();
                adapter.FillByPK(this.maStoreDataSet.DATASET, mappingSetDataRow.DS_ID);
                var rows = this.maStoreDataSet.DATASET.Select(string.Format("DS_ID = {0}", mappingSetDataRow.DS_ID));

                if (rows.Length == 1)
                {
                    var connectionId = rows[0]["CONNECTION_ID"];
                    // Assigning SelectedValue fires conectionComboBox_SelectedIndexChanged. The
                    // full DATASET table is loaded only afterwards, and initializeTableComboBox
                    // below then filters it by this connection.
                    conectionComboBox.SelectedValue = connectionId;
                }
            }

            new DATASETTableAdapter().Fill(this.maStoreDataSet.DATASET);

            initializeTableComboBox();

            if (!newMappingSet && !mappingSetDataRow.IsDS_IDNull())
            {
                Console.WriteLine("Set selectedValue = " + mappingSetDataRow.DS_ID);
                // This assignment can fire tableComboBox_SelectedIndexChanged, which marks the set
                // unsaved. The Load handler later resets that with SetUnsaved(newMappingSet).
                tableComboBox.SelectedValue = mappingSetDataRow.DS_ID;
                Console.WriteLine("SelectedIndex = " + tableComboBox.SelectedIndex);
                // datasetId and the column table are set directly from the stored DS_ID rather
                // than relying on the combo's change handler.
                datasetId = mappingSetDataRow.DS_ID;
                this.newMappingDatasetComponentsSetTableAdapter.FillByDatasetId(this.maStoreDataSet.NewMappingDatasetComponentsSet, datasetId);
            }
            else
            {
                Console.WriteLine("Set selectedValue = -1");
                // A new mapping set starts with no dataset chosen; the user picks one from the
                // combo.
                tableComboBox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Loads the DSD row for dsdId and copies its ID, agency and version into the read-only
        /// text boxes, which GetDSDRef later reads back.
        /// </summary>
        private void fillInDSDInformation()
        {
            new DSDSetTableAdapter().FillById(maStoreDataSet.DSDSet, dsdId);

            if (maStoreDataSet.DSDSet.Rows.Count == 0)
            {
                _log.WarnFormat("Could not find Dataflow with system id:{0}", dsdId);
            }

            MaStoreDataSet.DSDSetRow row = (MaStoreDataSet.DSDSetRow)maStoreDataSet.DSDSet.Rows[0];
            iDTextBox.Text = row.ID;
            agencyTextBox.Text = row.AGENCY;
            versionTextBox.Text = row.VERSION;
        }

        /// <summary>
        /// Built from the text boxes, so it reflects whatever fillInDSDInformation last wrote
        /// there.
        /// </summary>
        private MaintainableRefObjectImpl GetDSDRef()
        {
            return new MaintainableRefObjectImpl(agencyTextBox.Text, iDTextBox.Text, versionTextBox.Text);
        }

        /// <summary>
        /// Runs only when both combos hold long values, meaning real bound items are selected. It
        /// opens the provider's query test dialog with the selected dataset's stored QUERY.
        /// </summary>
        private void getFirstRowsOfDatasetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((conectionComboBox.SelectedValue is long) && (tableComboBox.SelectedValue is long))
            {
                MaStoreDataSet.DB_CONNECTIONRow row = maStoreDataSet.DB_CONNECTION.FindByCONNECTION_ID(Convert.ToInt64(conectionComboBox.SelectedValue));

                Database db = this._databaseBuilder.Build(row);
                DdbProviderManager ddbProviderManager = new DdbProviderManager();
                IDdbProvider ddbProvider = ddbProviderManager.GetInstance(row.DB_TYPE);

                if (ddbProvider == null)
                {
                    ShowNoDDBProviderErrorMessage();
                    return;
                }

                var datasetRow = maStoreDataSet.DATASET.FindByDS_ID(datasetId);
                if (datasetRow != null && !datasetRow.IsQUERYNull())
                {
                    using (IQueryTest ddpPreview = ddbProvider.GetQueryTest(db))
                    {
                        ddpPreview.Query = maStoreDataSet.DATASET.FindByDS_ID(datasetId).QUERY;
                        ddpPreview.ShowDialog();
                    }

                }
            }
        }

        /// <summary>
        /// Runs when exactly one mapping row is selected. It clears the selections of both side
        /// grids, greys mapped or blocked components and mapped columns, and paints the selected
        /// mapping's components and columns green, scrolling them into view. Rows that are not
        /// mapped get the default colours.
        /// </summary>
        private void HighlightMappings()
        {
            //unhighlight everything
            if (this.mappingsdataGridView.SelectedRows.Count == 1)
            {
                foreach (DataGridViewRow row in (this.dsdDataGridView.SelectedRows))
                {
                    row.Selected = false;
                }

                foreach (DataGridViewRow row in (this.newMappingDatasetComponentsSetDataGridView.SelectedRows))
                {
                    row.Selected = false;
                }

                // Cell 4 is the hidden key column, used to fetch the selected MappingItemVO from
                // mappingsDict.
                DataGridViewCell cell = (this.mappingsdataGridView.SelectedRows[0]).Cells[4];
                MappingItemVO comps = (MappingItemVO)mappingsDict[(String)cell.Value];
                Console.WriteLine("comps=" + comps);
                Color highlightColor = Color.LightGreen;
                Color foregoundColour = Color.Gray;
                foreach (DataGridViewRow row in (this.dsdDataGridView.Rows))
                {
                    String item = (String)row.Cells[ID.Index].Value;
                    long comp_id = Convert.ToInt64(row.Cells[COMP_ID.Index].Value);

                    if ((mappedComponentsDict.ContainsKey(item) && mappedComponentsDict[item]) || checkMeasure(comp_id))
                    {
                        row.DefaultCellStyle.ForeColor = Color.LightGray;
                        row.DefaultCellStyle.BackColor = Color.White;
                        if (comps.Components.IndexOf(item) >= 0)
                        {
                            row.DefaultCellStyle.BackColor = highlightColor;
                            row.DefaultCellStyle.ForeColor = foregoundColour;
                            if (!row.Displayed)
                            {
                                this.dsdDataGridView.FirstDisplayedScrollingRowIndex = row.Index;
                            }
                        }
                    }
                    else if (!mappedComponentsDict[item])
                    {
                        row.DefaultCellStyle.BackColor = Color.White;
                        row.DefaultCellStyle.ForeColor = SystemColors.ControlText;
                    }
                }

                // Cell 0 of the dataset grid is the column NAME, the same key used by
                // mappedColumnsDict and MappingItemVO.Columns.
                foreach (DataGridViewRow row in (newMappingDatasetComponentsSetDataGridView.Rows))
                {
                    String item = (String)row.Cells[0].Value;

                    if (mappedColumnsDict.ContainsKey(item) && mappedColumnsDict[item])
                    {
                        row.DefaultCellStyle.ForeColor = Color.LightGray;
                        row.DefaultCellStyle.BackColor = Color.White;
                    }
                    if (comps.Columns.IndexOf((String)row.Cells[0].Value) >= 0)
                    {
                        row.DefaultCellStyle.BackColor = highlightColor;
                        row.DefaultCellStyle.ForeColor = foregoundColour;
                        if (!row.Displayed)
                        {
                            newMappingDatasetComponentsSetDataGridView.FirstDisplayedScrollingRowIndex = row.Index;
                        }
                    }
                    else if (!mappedColumnsDict.ContainsKey((String) row.Cells[0].Value))
                    {
                        row.DefaultCellStyle.BackColor = Color.White;
                        row.DefaultCellStyle.ForeColor = SystemColors.ControlText;
                    }
                }

                // Mono does not repaint a row whose DefaultCellStyle changes.
                this.dsdDataGridView.Invalidate();
                this.newMappingDatasetComponentsSetDataGridView.Invalidate();
            }
        }

        /// <summary>
        /// Filters DATASET rows by the selected connection id; for example, connection 3 gives the
        /// filter "CONNECTION_ID =3". The first call binds the combo to the filtered source. Later
        /// calls only clear the selection, because changing the filter already refreshed the items.
        /// </summary>
        private void initializeTableComboBox()
        {
            if ((conectionComboBox.SelectedValue != null) && (conectionComboBox.SelectedValue is long))
            {
                if (datasetConnectionSource == null)
                {
                    // Created once and owned by the components container, so it is disposed with
                    // the control.
                    datasetConnectionSource = new BindingSource(components);
                    datasetConnectionSource.DataSource = this.maStoreDataSet.DATASET;
                }
                datasetConnectionSource.Filter = "CONNECTION_ID =" + Convert.ToString(conectionComboBox.SelectedValue);

                if (tableComboBox.DataSource != null)
                {
                    tableComboBox.SelectedIndex = -1;
                }
                else
                {
                    tableComboBox.DataSource = datasetConnectionSource;
                    tableComboBox.DisplayMember = "NAME";
                    tableComboBox.ValueMember = "DS_ID";
                }
            }
        }

        /// <summary>
        ///     Fires up when current language in application is changed
        ///     it will update the 'name' and 'description' columns of the mapped components (if the table is empty or not) to the
        ///     current/new language
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void LanguageHelper_CurrentLanguageChanged(object sender, EventArgs e)
        {
            // Loads the component set again into a scratch dataset, whose NAM and DES come in the
            // current language. It copies those values into the bound rows matched by COMP_ID, so
            // the grid rows and their styles are kept.
            var dataSet = new MaStoreDataSet();
            this.newMappingDsdComponentsSetTableAdapter.FillByDsdId(dataSet.NewMappingDsdComponentsSet, this.DsdId);
            foreach (MaStoreDataSet.NewMappingDsdComponentsSetRow row in maStoreDataSet.NewMappingDsdComponentsSet.Rows)
            {
                var newrows = dataSet.NewMappingDsdComponentsSet.Select("COMP_ID = " + row.COMP_ID);
                if (newrows.Length != 0 && newrows[0] is MaStoreDataSet.NewMappingDsdComponentsSetRow)
                {
                    if (((MaStoreDataSet.NewMappingDsdComponentsSetRow)newrows[0]).IsDESNull())
                    {
                        row.SetDESNull();
                    }
                    else
                    {
                        row.DES = ((MaStoreDataSet.NewMappingDsdComponentsSetRow)newrows[0]).DES;
                    }
                    if (((MaStoreDataSet.NewMappingDsdComponentsSetRow)newrows[0]).IsNAMNull())
                    {
                        row.SetNAMNull();
                    }
                    else
                    {
                        row.NAM = ((MaStoreDataSet.NewMappingDsdComponentsSetRow)newrows[0]).NAM;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It expects an array of column name, COL_ID and connection id.
        /// The result is a LocalCodesList, null when no provider matches the connection's DB_TYPE
        /// or the argument has the wrong shape, or the caught exception.
        /// </summary>
        private void localCodesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument != null && e.Argument is object[] && ((object[])e.Argument).Length == 3)
            {
                try
                {
                    var columnName = (string)((object[])e.Argument)[0];
                    long col_id = Convert.ToInt64(((object[])e.Argument)[1]);
                    long connectionId = Convert.ToInt64(((object[])e.Argument)[2]);
                    var conRow = maStoreDataSet.DB_CONNECTION.FindByCONNECTION_ID(connectionId);

                    Database database = this._databaseBuilder.Build(conRow);
                    DdbProviderManager ddbProviderManager = new DdbProviderManager();
                    IDdbProvider ddbProvider = ddbProviderManager.GetInstance(conRow.DB_TYPE);

                    if (ddbProvider == null)
                    {
                        e.Result = null;
                        return;
                    }

                    // Queries the selected dataset's stored QUERY for the codes of this column,
                    // passing three empty strings for the remaining parameters.
                    LocalCodesList localCodes = ddbProvider.GetLocalDatabaseController(database).GetAvailableCodesWithDescription(maStoreDataSet.DATASET.FindByDS_ID(datasetId).QUERY, columnName, col_id,string.Empty,string.Empty,string.Empty);
                    e.Result = localCodes;
                }
                catch (Exception exc)
                {
                    e.Result = exc;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. It stops the progress bar, shows the codes or the
        /// error, and treats a null result as a missing provider. The codes list is cleared once
        /// its dialog closes.
        /// </summary>
        private void localCodesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            mappingSetUC.MainForm.StopProgressBar();
            if (e.Result != null)
            {
                if (e.Result is LocalCodesList)
                {
                    var localCodes = e.Result as LocalCodesList;

                    using (ShowLocalCodes codes = new ShowLocalCodes(localCodes))
                    {
                        codes.ShowDialog();
                    }

                    localCodes.Codes.Clear();
                }
                else if (e.Result is Exception)
                {
                    var ex = e.Result as Exception;
                    _log.Error("While getting local codes", ex);
                    // ApplicationException messages are shown as they are; any other exception
                    // gets a generic prefix.
                    if (ex is ApplicationException)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("An error occurred while retrieving local codes. The error message was :\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            else
            {
                ShowNoDDBProviderErrorMessage();
            }
        }

        private void mappingsdataGridView_ChangeSelection(object sender, EventArgs e)
        {
            HighlightMappings();
        }

        /// <summary>
        /// Detaches from the static language event subscribed in the private constructor.
        /// </summary>
        private void MappingUC_Disposed(object sender, EventArgs e)
        {
            LanguageHelper.CurrentLanguageChanged -= LanguageHelper_CurrentLanguageChanged;
        }

        /// <summary>
        /// Starts both dictionaries with every DSD component ID and dataset column name set to
        /// false, then sets to true those used by mappingsDict. The measure dictionaries are built
        /// after this because they read mappedComponentsDict. A new set starts unsaved so Save is
        /// enabled. Duplicate grid keys make Add throw, which is caught and shown.
        /// </summary>
        private void MappingUC_Load(object sender, EventArgs e)
        {
            try
            {
                dsdDataGridView.ClearSelection();
                mappingsdataGridView.ClearSelection();
                newMappingDatasetComponentsSetDataGridView.ClearSelection();
                this.mappedComponentsDict = new Dictionary<string, bool>();
                foreach (DataGridViewRow row in dsdDataGridView.Rows)
                {
                    mappedComponentsDict.Add((String) row.Cells[ID.Index].Value, false);
                }

                mappedColumnsDict = new Dictionary<string, bool>();
                foreach (DataGridViewRow row in newMappingDatasetComponentsSetDataGridView.Rows)
                {
                    mappedColumnsDict.Add((String)row.Cells[nAMEDataGridViewTextBoxColumn.Index].Value, false);
                }

                foreach (var key in mappingsDict.Keys)
                {
                    MappingItemVO val = mappingsDict[key];
                    foreach (var comp in val.Components)
                    {
                        mappedComponentsDict[comp] = true;
                    }

                    foreach (var col in val.Columns)
                    {
                        mappedColumnsDict[col] = true;
                    }
                }

                buildDictForCrossSectional();
                populateMappingsGrid();

                SetUnsaved(newMappingSet);
                this.Focus();

            }
            catch (Exception ex)
            {
                _log.Error(ex.Message, ex);
                MessageBox.Show(
                    "An error occured while trying to populate with data from Mapping Store.The error was :\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MappingUC_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the user keeps the unsaved changes, e.Cancel holds focus on this control. When the
        /// user discards them, the flag is cleared and the mapping set is closed in the tree.
        /// </summary>
        private void MappingUC_Validating(object sender, CancelEventArgs e)
        {
            if (IsUnsaved())
            {
                if (MessageBox.Show("There are unsaved changes for this Mapping Set. Are you sure you want to lose them ?",
                    "Mapping Set unsaved changes", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                    SetUnsaved(false);
                    mappingSetUC.MappingSetTreeUC.CancelMappingSet();
                }
            }
        }

        /// <summary>
        /// Stages the selected dataset columns, taking NAME from cell 0 and COL_ID from cell 2. It
        /// skips empty names and columns already staged with the same id. Unlike the DSD side, it
        /// does not consult mappedColumnsDict.
        /// </summary>
        private void newMapAddDatasetCompMapButton_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in newMappingDatasetComponentsSetDataGridView.SelectedRows)
            {
                var datasetItem = new ListItemVO();
                datasetItem.Text = (String) row.Cells[0].Value;
                datasetItem.Id = ((long) row.Cells[2].Value);
                if ((datasetItem.Text != null) && (datasetItem.Text != string.Empty))
                {
                    bool addIt = true;
                    foreach (ListItemVO item in newMapDatasetMapListBox.Items)
                    {
                        if (datasetItem.Id == item.Id)
                        {
                            addIt = false;
                            break;
                        }
                    }
                    if (addIt)
                    {
                        newMapDatasetMapListBox.Items.Add(datasetItem);
                    }
                }
            }
        }

        /// <summary>
        /// Stages the selected DSD components, skipping those blocked by the measure exclusion and
        /// those already mapped, and avoiding duplicates by COMP_ID. Example: with the primary
        /// measure mapped, a selected cross-sectional measure is skipped without any message.
        /// </summary>
        private void newMapAddDsdCompMapButton_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dsdDataGridView.SelectedRows)
            {
                var dsdItem = new ListItemVO();
                dsdItem.Text = (String)row.Cells[ID.Index].Value;
                dsdItem.Id = (long)row.Cells[COMP_ID.Index].Value;

                if (mappedCrossSectionMeasures.ContainsKey(dsdItem.Id) &&
                    (mappedPrimaryMeasure || this.hasMappedMeasureDimension))
                {
                    continue;
                }

                if ((dsdItem.Id == primaryMeasureId || this.mappedMeasureDimensions.ContainsKey(dsdItem.Id)) &&
                    this.hasMappedCrossSectionMeasure)
                {
                    continue;
                }
                if ((!mappedComponentsDict[dsdItem.Text]) && (dsdItem.Text != null) && (dsdItem.Text != string.Empty))
                {
                    bool addIt = true;
                    foreach (ListItemVO item in newMapDsdMapListBox.Items)
                    {
                        if (dsdItem.Id == item.Id)
                        {
                            addIt = false;
                            break;
                        }
                    }
                    if (addIt)
                    {
                        newMapDsdMapListBox.Items.Add(dsdItem);
                    }
                }
            }
        }

        private void newMapButton_Click(object sender, EventArgs e)
        {
            // Mapping number of DSD components to a number of dataset
            // column : N - N mapping or constant mapping with more than one
            // DSD comp, not supported in this release
            if ((newMapDsdMapListBox.Items.Count == 0))
            {
                MessageBox.Show(this, "You must select at least one DSD component for a mapping", "Impossible mapping", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if ((newMapDsdMapListBox.Items.Count > 1) && (newMapDatasetMapListBox.Items.Count == 0))
            {
                MessageBox.Show(this, "You must select only one DSD component for mapping to constant", "Impossible mapping", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if ((newMapDsdMapListBox.Items.Count > 1) && (newMapDatasetMapListBox.Items.Count > 1))
            {
                MessageBox.Show(this, "Many-to-many mappings not supported", "Impossible mapping", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Shapes allowed past the checks above: one component with no column (constant), 1-1,
            // 1-N and N-1. The parent row is linked to the mapping set row through the relation.
            // Save later replaces a MAP_SET_ID of -1 with the saved set's id.
            MaStoreDataSet.COMPONENT_MAPPINGRow newMappingRow = maStoreDataSet.COMPONENT_MAPPING.NewCOMPONENT_MAPPINGRow();
            newMappingRow.MAPPING_SETRow = mappingSetDataRow;
            newMappingRow.TYPE = "A"; // stands for Automap, totaly useless, but it complies to the DB structure
            maStoreDataSet.COMPONENT_MAPPING.Rows.Add(newMappingRow);

            var newMapping = new MappingItemVO();

            var newMapping_ComponentRows = new List<MaStoreDataSet.COM_COL_MAPPING_COMPONENTRow>();
            foreach (ListItemVO item in newMapDsdMapListBox.Items)
            {
                MaStoreDataSet.COM_COL_MAPPING_COMPONENTRow newRow = maStoreDataSet.COM_COL_MAPPING_COMPONENT.NewCOM_COL_MAPPING_COMPONENTRow();
                newRow.COMPONENT_MAPPINGRow = newMappingRow;
                newRow.COMP_ID = item.Id;
                maStoreDataSet.COM_COL_MAPPING_COMPONENT.Rows.Add(newRow);
                Console.Write("\n\n\n" + newRow.GetHashCode() + "\n\n\n");
                newMapping_ComponentRows.Add(newRow);
                newMapping.Components.Add(item.Text);
                // The measure flags are updated as each component is staged, so later add attempts
                // and checkMeasure see the exclusion at once.
                if (this.mappedCrossSectionMeasures.ContainsKey(item.Id))
                {
                    this.mappedCrossSectionMeasures[item.Id] = true;
                    this.hasMappedCrossSectionMeasure = true;
                }
                else if (this.mappedMeasureDimensions.ContainsKey(item.Id))
                {
                    this.mappedMeasureDimensions[item.Id] = true;
                    this.hasMappedMeasureDimension = true;
                }
                else if (this.primaryMeasureId == item.Id)
                {
                    this.mappedPrimaryMeasure = true;
                }
            }

            var newMapping_ColumnRows = new List<MaStoreDataSet.COM_COL_MAPPING_COLUMNRow>();
            foreach (ListItemVO item in newMapDatasetMapListBox.Items)
            {
                MaStoreDataSet.COM_COL_MAPPING_COLUMNRow newRow = maStoreDataSet.COM_COL_MAPPING_COLUMN.NewCOM_COL_MAPPING_COLUMNRow();
                newRow.COMPONENT_MAPPINGRow = newMappingRow;
                newRow.COL_ID = item.Id;
                maStoreDataSet.COM_COL_MAPPING_COLUMN.Rows.Add(newRow);
                newMapping_ColumnRows.Add(newRow);
                newMapping.Columns.Add(item.Text);
            }

            if (newMapDsdMapListBox.Items.Count == 1 && newMapDatasetMapListBox.Items.Count == 0)
            {
                var dsdItem = (ListItemVO)newMapDsdMapListBox.Items[0];
                string componentConcept = dsdItem.Text;
                string componentName = componentConcept;
                long componentID = dsdItem.Id;
                string constantValue = string.Empty;

                // A constant mapping needs a value. If the dialog is cancelled or unchanged, the
                // component rows and parent row just added are removed and the measure flag is
                // cleared. No column rows exist in this case.
                if (!SetConstant(componentConcept, componentName, componentID, constantValue, newMapping, newMappingRow))
                {
                    foreach (MaStoreDataSet.COM_COL_MAPPING_COMPONENTRow componentRow in newMapping_ComponentRows)
                    {
                        maStoreDataSet.COM_COL_MAPPING_COMPONENT.Rows.Remove(componentRow);
                    }
                    maStoreDataSet.COMPONENT_MAPPING.Rows.Remove(newMappingRow);
                    removeMappingForXS(dsdItem.Text);
                    return;
                }
            }

            // All four dictionaries share one key. Dictionary.Add throws if generateKey yields a
            // key that is already present.
            newMappingRows.Add(MappingItemVO.generateKey(newMapping), newMappingRow);
            newComponentMappingRows.Add(MappingItemVO.generateKey(newMapping), newMapping_ComponentRows);
            newColumnMappingRows.Add(MappingItemVO.generateKey(newMapping), newMapping_ColumnRows);
            mappingsDict.Add(MappingItemVO.generateKey(newMapping), newMapping);

            dsdDataGridView.ClearSelection();
            newMappingDatasetComponentsSetDataGridView.ClearSelection();

            foreach (ListItemVO item in newMapDsdMapListBox.Items)
            {
                mappedComponentsDict[item.Text] = true;
            }

            foreach (ListItemVO item in newMapDatasetMapListBox.Items)
            {
                mappedColumnsDict[item.Text] = true;
            }

            DataGridViewRow row = addNewMappingInMappingGrid(newMapping);
            // Mono keeps the other rows selected even though the grid allows one.
            mappingsdataGridView.ClearSelection();
            row.Selected = true;

            // Now clear the two boxes
            newMapDsdMapListBox.Items.Clear();
            newMapDatasetMapListBox.Items.Clear();

            SetUnsaved();

            // For a new set the connection and dataset combos are locked once a mapping exists.
            // removeMappingButton1_Click unlocks them when mappingsDict is empty again.
            if (newMappingSet)
            {
                this.conectionComboBox.Enabled = false;
                this.tableComboBox.Enabled = false;
            }

            viewMappedDataButton.Enabled = mappingsDict.Count > 0;
        }

        private void newMappingDatasetComponentsSetDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Selected = true;
                newMapAddDatasetCompMapButton_Click(sender, e);
            }
        }

        /// <summary>
        /// Removes SelectedItems[0] repeatedly, because the selected collection shrinks with each
        /// removal and cannot be iterated while changing.
        /// </summary>
        private void newMapRemoveDatasetCompMapButton_Click(object sender, EventArgs e)
        {
            while (newMapDatasetMapListBox.SelectedItems.Count > 0)
            {
                newMapDatasetMapListBox.Items.Remove(newMapDatasetMapListBox.SelectedItems[0]);
            }
            SetUnsaved();
        }

        private void newMapRemoveDsdCompMapButton_Click(object sender, EventArgs e)
        {
            while (newMapDsdMapListBox.SelectedItems.Count > 0)
            {
                newMapDsdMapListBox.Items.Remove(newMapDsdMapListBox.SelectedItems[0]);
            }
        }

        /// <summary>
        /// The order is required. The mapping set row comes first because the dataflow lookup needs
        /// its MAP_SET_ID. The dataflow gives dsdId for the DSD and its components. The mapping
        /// dictionaries come last because they read the mapping set row.
        /// </summary>
        private void populateComponents()
        {
            createMappingSetDataRow();
            fetchDataflowInformation();
            fillInDSDInformation();
            this.newMappingDsdComponentsSetTableAdapter.FillByDsdId(this.maStoreDataSet.NewMappingDsdComponentsSet, DsdId);

            fillInDatasetInformation();
            populateDictsFromDb();
        }

        /// <summary>
        /// Resets the staging dictionaries. For an existing set, it merges overview rows, one per
        /// component and column pair, into one MappingItemVO per MAP_ID. Example: rows (5, FREQ,
        /// COL_A) and (5, FREQ, COL_B) give components FREQ and columns COL_A, COL_B. A first row
        /// with a null NAME marks a constant mapping.
        /// </summary>
        private void populateDictsFromDb()
        {
            try
            {
                oldMappingRows = new Dictionary<string, MaStoreDataSet.COMPONENT_MAPPINGRow>();
                newMappingRows = new Dictionary<string, MaStoreDataSet.COMPONENT_MAPPINGRow>();
                newComponentMappingRows = new Dictionary<string, List<MaStoreDataSet.COM_COL_MAPPING_COMPONENTRow>>();
                newColumnMappingRows = new Dictionary<string, List<MaStoreDataSet.COM_COL_MAPPING_COLUMNRow>>();
                mappingsDict = new Dictionary<string, MappingItemVO>();

                if (!newMappingSet)
                {
                    this.newMappingMappingsOverviewSetTableAdapter.FillByMapSetId(this.maStoreDataSet.NewMappingMappingsOverviewSet, mappingSetDataRow.MAP_SET_ID);
                    var rows = this.maStoreDataSet.NewMappingMappingsOverviewSet.Rows;
                    dbMappingsDict = new Dictionary<long, MappingItemVO>();
                    for (int i = 0; i < rows.Count; i++)
                    {
                        var row = (MaStoreDataSet.NewMappingMappingsOverviewSetRow)rows[i];
                        if (dbMappingsDict.ContainsKey(row.MAP_ID))
                        {
                            var tempMappingVO = dbMappingsDict[row.MAP_ID];
                            if (!tempMappingVO.Components.Contains(row.ID))
                            {
                                tempMappingVO.Components.Add(row.ID);
                            }
                            if (!tempMappingVO.Columns.Contains(row.NAME))
                            {
                                tempMappingVO.Columns.Add(row.NAME);
                            }
                        }
                        else
                        {
                            var tempMappingVO = new MappingItemVO();
                            tempMappingVO.Map_id = row.MAP_ID;
                            tempMappingVO.Components.Add(row.ID);
                            if (!row.IsNAMENull())
                            {
                                tempMappingVO.Columns.Add(row.NAME);
                            }
                            else
                            {
                                tempMappingVO.Constant = row.CONSTANT;
                            }
                            dbMappingsDict.Add(row.MAP_ID, tempMappingVO);
                        }
                    }

                    foreach (var pair in dbMappingsDict)
                    {
                        mappingsDict.Add(MappingItemVO.generateKey(pair.Value), pair.Value);
                    }

                    // Locks the combos when stored mappings exist for a stored dataset, because
                    // those mappings refer to its columns.
                    if (mappingsDict.Count > 0 && (!mappingSetDataRow.IsDS_IDNull()))
                    {
                        conectionComboBox.Enabled = false;
                        tableComboBox.Enabled = false;
                    }
                    viewMappedDataButton.Enabled = mappingsDict.Count > 0;
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message, ex);
                MessageBox.Show(
                    "An error occured while trying to populate with data from Mapping Store.The error was :\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears the grid and rebuilds it from mappingsDict, so grid order follows the
        /// dictionary's enumeration order.
        /// </summary>
        private void populateMappingsGrid()
        {
            mappingsdataGridView.Rows.Clear();
            var newRows = this.mappingsdataGridView.Rows;
            foreach (var item in mappingsDict)
            {
                addNewMappingInMappingGrid(item.Value);
            }
        }

        /// <summary>
        /// Loads the whole mapping, component, concept and column mapping tables into the DataSet.
        /// The adapters are kept in fields because saveButton_Click reuses them. The progress steps
        /// add up to 100 (10+10+20+20+30+10).
        /// </summary>
        private void reFillTablesFromDb()
        {
            try
            {
                mappingSetUC.MainForm.StatusBarText = "Retrieving information from Mapping Store...";
                compMappingTableAdapter = new COMPONENT_MAPPINGTableAdapter();
                compMappingTableAdapter.Fill(maStoreDataSet.COMPONENT_MAPPING);
                mappingSetUC.MainForm.StatusProgressBar = 10;
                compColMappingComponentTableAdapter = new COM_COL_MAPPING_COMPONENTTableAdapter();
                compColMappingComponentTableAdapter.Fill(maStoreDataSet.COM_COL_MAPPING_COMPONENT);
                mappingSetUC.MainForm.StatusProgressBar += 10;
                componentTableAdapter = new COMPONENTTableAdapter();
                componentTableAdapter.Fill(maStoreDataSet.COMPONENT);
                mappingSetUC.MainForm.StatusProgressBar += 20;
                conceptTableAdapter = new CONCEPTTableAdapter();
                conceptTableAdapter.Fill(maStoreDataSet.CONCEPT);
                mappingSetUC.MainForm.StatusProgressBar += 20;
                mappingSetUC.MainForm.StatusProgressBar += 30;
                compColMappingColumnTableAdapter = new COM_COL_MAPPING_COLUMNTableAdapter();
                compColMappingColumnTableAdapter.Fill(maStoreDataSet.COM_COL_MAPPING_COLUMN);
                transcodingAdapter = new TRANSCODINGTableAdapter();
                mappingSetUC.MainForm.StatusProgressBar += 10;
                mappingSetUC.MainForm.StatusBarText += "Success";
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message, ex);
                MessageBox.Show(
                    "An error occured while trying to retrieve information from the Mapping Store.The error was :\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                mappingSetUC.MainForm.StatusBarText += "Failure";
            }
        }

        /// <summary>
        /// Clears the mapped flags and measure flags of the selected mapping's components and
        /// columns. An unsaved mapping (MAP_ID 0) is removed from the table and from every staging
        /// dictionary. A stored one is marked Deleted, so the next save sends a DELETE. The grid is
        /// then rebuilt and the set marked unsaved.
        /// </summary>
        private void removeMappingButton1_Click(object sender, EventArgs e)
        {
            if (mappingsdataGridView.SelectedRows.Count > 0)
            {
                string mappingKey = (string)mappingsdataGridView.SelectedRows[0].Cells[KeyColumn.Index].Value;
                long map_id = long.Parse(mappingsdataGridView.SelectedRows[0].Cells[MAP_ID_COLUMN.Index].Value.ToString());

                //Remove mapping
                foreach (string componentId in mappingsDict[mappingKey].Components)
                {
                    mappedComponentsDict[componentId] = false;
                    removeMappingForXS(componentId);
                }

                foreach (string columnId in mappingsDict[mappingKey].Columns)
                {
                    mappedColumnsDict[columnId] = false;
                }

                if (map_id == 0)
                {
                    this.maStoreDataSet.COMPONENT_MAPPING.RemoveCOMPONENT_MAPPINGRow(newMappingRows[mappingKey]);
                    mappingsDict.Remove(mappingKey);
                    newMappingRows.Remove(mappingKey);
                    newComponentMappingRows.Remove(mappingKey);
                    newColumnMappingRows.Remove(mappingKey);
                }
                else
                {
                    MaStoreDataSet.COMPONENT_MAPPINGRow row = maStoreDataSet.COMPONENT_MAPPING.FindByMAP_ID(map_id);
                    // The RowState check keeps an already deleted row from being deleted twice.
                    if (row != null && row.RowState != DataRowState.Deleted)
                    {
                        //Mappings from the DB
                        row.Delete();
                        mappingsDict.Remove(MappingItemVO.generateKey(dbMappingsDict[map_id]));
                        dbMappingsDict.Remove(map_id);
                    }
                }

                mappingsdataGridView.Rows.Remove(mappingsdataGridView.SelectedRows[0]);
                renderMappedComponentsAndColumns();

                populateMappingsGrid();
                SetUnsaved();

                if (newMappingSet)
                {
                    if (mappingsDict.Count == 0)
                    {
                        this.conectionComboBox.Enabled = true;
                        this.tableComboBox.Enabled = true;
                    }
                }

                viewMappedDataButton.Enabled = mappingsDict.Count != 0;
            }
        }

        /// <summary>
        /// Finds the component's COMP_ID by its ID string and clears whichever measure flag it
        /// holds. The aggregate flags are recomputed from the remaining values. Example: with two
        /// cross-sectional measures mapped, removing one leaves hasMappedCrossSectionMeasure true.
        /// </summary>
        private void removeMappingForXS(string component)
        {
            var compRow = (MaStoreDataSet.NewMappingDsdComponentsSetRow[])this.maStoreDataSet.NewMappingDsdComponentsSet.Select("ID = '" + component + "'");
            if (compRow.Length != 0)
            {
                long comp_id = compRow[0].COMP_ID;
                if (mappedCrossSectionMeasures.ContainsKey(comp_id))
                {
                    mappedCrossSectionMeasures[comp_id] = false;
                    this.hasMappedCrossSectionMeasure = this.mappedCrossSectionMeasures.ContainsValue(true);
                }
                else if (mappedMeasureDimensions.ContainsKey(comp_id))
                {
                    mappedMeasureDimensions[comp_id] = false;
                    this.hasMappedMeasureDimension = this.mappedMeasureDimensions.ContainsValue(true);
                }
                else if (primaryMeasureId == comp_id)
                {
                    this.mappedPrimaryMeasure = false;
                }
            }
        }

        /// <summary>
        /// Greys mapped or blocked components and mapped columns and draws the rest black, without
        /// the green highlight used by HighlightMappings.
        /// </summary>
        private void renderMappedComponentsAndColumns()
        {
            foreach (DataGridViewRow row in dsdDataGridView.Rows)
            {
                var comp_id = Convert.ToInt64(row.Cells[COMP_ID.Index].Value);
                if (mappedComponentsDict[((string)row.Cells[ID.Index].Value)] || checkMeasure(comp_id))
                {
                    row.DefaultCellStyle.ForeColor = Color.LightGray;
                    row.DefaultCellStyle.BackColor = Color.White;
                }
                else
                {
                    row.DefaultCellStyle.ForeColor = Color.Black;
                    row.DefaultCellStyle.BackColor = Color.White;
                }
            }

            foreach (DataGridViewRow row in newMappingDatasetComponentsSetDataGridView.Rows)
            {
                if (mappedColumnsDict[(string)row.Cells[0].Value])
                {
                    row.DefaultCellStyle.ForeColor = Color.LightGray;
                    row.DefaultCellStyle.BackColor = Color.White;
                }
                else
                {
                    row.DefaultCellStyle.ForeColor = Color.Black;
                    row.DefaultCellStyle.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// First checks completeness. An incomplete production dataflow must be taken out of
        /// production (PRODUCTION set to 0) or the save stops; a non-production one only gets a
        /// warning. All adapters then share one connection and transaction. The mapping set is
        /// written first, then the component mappings, then the staged child rows with their
        /// parent's MAP_ID, then the dataflow.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            mappingSetUC.MainForm.StatusBarText = "Saving Mapping Set" + mappingSetDataRow.ID + "  ...";

            try
            {
                // The dataflow row is indexed at [0] below. If no row matches dfId, that throws
                // and the catch reports it.
                var dfArray = (MaStoreDataSet.DATAFLOWRow[])this.maStoreDataSet.DATAFLOW.Select("DF_ID = " + dfId);
                string errorMessage;
                bool isComplete = checkMappingsAreComplete(out errorMessage);
                if (!isComplete)
                {
                    if (dfArray[0].PRODUCTION == 1)
                    {
                        errorMessage += "\n";
                        errorMessage += Properties.Resources.WarningMappingProduction;
                        var result = MessageBox.Show(
                            errorMessage, "Warning Incomplete Mapping",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            dfArray[0].PRODUCTION = 0;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(
                            errorMessage, "Warning Incomplete Mapping",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                mappingSetTableAdapter.Connection.Open();
                mappingSetTableAdapter.Transaction = mappingSetTableAdapter.Connection.BeginTransaction();
                this.compMappingTableAdapter.Connection = mappingSetTableAdapter.Connection;
                this.compMappingTableAdapter.Transaction = mappingSetTableAdapter.Transaction;
                this.compColMappingComponentTableAdapter.Connection = mappingSetTableAdapter.Connection;
                this.compColMappingComponentTableAdapter.Transaction = mappingSetTableAdapter.Transaction;
                this.compColMappingColumnTableAdapter.Connection = mappingSetTableAdapter.Connection;
                this.compColMappingColumnTableAdapter.Transaction = mappingSetTableAdapter.Transaction;
                this.dataflowTableAdapter.Connection = mappingSetTableAdapter.Connection;
                this.dataflowTableAdapter.Transaction = mappingSetTableAdapter.Transaction;
                // A negative MAP_SET_ID marks a row not yet inserted; only such rows receive the
                // current user id.
                if (mappingSetDataRow.MAP_SET_ID < 0)
                {
                    mappingSetDataRow.USER_ID = SecuritySystem.UserID;
                }

                // The loop below copies mappingSetDataRow.MAP_SET_ID, as it stands after this
                // Update, into every live component mapping row still at -1.
                mappingSetTableAdapter.Update(this.maStoreDataSet.MAPPING_SET);
                dfArray[0].MAPPING_SETRow = mappingSetDataRow;

                foreach (MaStoreDataSet.COMPONENT_MAPPINGRow row in this.maStoreDataSet.COMPONENT_MAPPING.Rows)
                {
                    if ((row.RowState != DataRowState.Deleted) && row.MAP_SET_ID == -1)
                    {
                        row.MAP_SET_ID = mappingSetDataRow.MAP_SET_ID;
                    }
                }
                compMappingTableAdapter.Update(maStoreDataSet.COMPONENT_MAPPING);

                foreach (var pair in newComponentMappingRows)
                {
                    foreach (MaStoreDataSet.COM_COL_MAPPING_COMPONENTRow row in pair.Value)
                    {
                        // Only rows staged in this session are in these dictionaries. Each takes
                        // its parent's MAP_ID as it stands after the COMPONENT_MAPPING update and
                        // is written one row at a time.
                        row.MAP_ID = newMappingRows[pair.Key].MAP_ID;
                        compColMappingComponentTableAdapter.Update(row);
                    }
                }

                foreach (var pair in newColumnMappingRows)
                {
                    foreach (MaStoreDataSet.COM_COL_MAPPING_COLUMNRow row in pair.Value)
                    {
                        row.MAP_ID = newMappingRows[pair.Key].MAP_ID;
                        compColMappingColumnTableAdapter.Update(row);
                    }
                }

                dataflowTableAdapter.Update(dfArray[0]);

                mappingSetTableAdapter.Transaction.Commit();

                // AcceptChanges runs only after Commit, so when any step throws, the DataSet rows
                // keep their pending states.
                maStoreDataSet.MAPPING_SET.AcceptChanges();
                maStoreDataSet.COMPONENT_MAPPING.AcceptChanges();
                maStoreDataSet.COM_COL_MAPPING_COLUMN.AcceptChanges();
                maStoreDataSet.COM_COL_MAPPING_COMPONENT.AcceptChanges();
                maStoreDataSet.DATAFLOW.AcceptChanges();

                mappingSetUC.MainForm.StatusBarText += "Success";

                MessageBox.Show("The Mapping Set " + mappingSetDataRow.ID + " was saved", "Save Mapping Set", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // With newMappingSet false, the reload reads the stored mappings back, with real
                // MAP_IDs, and empties the staging dictionaries.
                newMappingSet = false;

                reFillTablesFromDb();
                populateDictsFromDb();
                populateMappingsGrid();
                SetUnsaved(false);
                this.OnAfterSave(new AfterSaveMappingSetEventArgs(this.mappingSetDataRow.MAP_SET_ID, isComplete));
                return;
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message, ex);
                MessageBox.Show(
                    "An error occured while trying to save the mapping set.The error was :\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after both success and failure, closing the shared connection if it is
                // still open.
                if ((mappingSetTableAdapter.Connection != null)
                    && ((mappingSetTableAdapter.Connection.State & ConnectionState.Open) == ConnectionState.Open))
                {
                    mappingSetTableAdapter.Connection.Close();
                }
            }
        }

        private void SetUnsaved()
        {
            SetUnsaved(true);
        }

        /// <summary>
        /// The save button mirrors the flag, so users without access to the mapping set get a
        /// disabled save button.
        /// </summary>
        private void SetUnsaved(bool isUnsave)
        {
            unsaved = isUnsave && SecuritySystem.CanAccess(this.mappingSetDataRow, ProtectedEntity.MappingSet);
            this.saveButton.Enabled = this.unsaved;
        }

        /// <summary>
        /// Requires a single selected component that has a codelist, and shows that codelist's
        /// codes for the component ID.
        /// </summary>
        private void showDsdCodesButton_Click(object sender, EventArgs e)
        {
            if (dsdDataGridView.SelectedRows.Count == 1)
            {
                var row = ((MaStoreDataSet.NewMappingDsdComponentsSetRow)((DataRowView)newMappingDsdComponentsSetBindingSource.Current).Row);
                if (!row.IsCL_IDNull())
                {
                    using (DSDCodeForm dsdCodes= new DSDCodeForm(row.CL_ID, row.ID))
                    {
                       
                        dsdCodes.ShowDialog();
                        dsdCodes.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Starts an indeterminate progress bar, then hands the column name, its COL_ID from the
        /// bound row and the selected connection id to the background worker. A failure while
        /// starting is reported here.
        /// </summary>
        private void showLocalCodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (newMappingDatasetComponentsSetDataGridView.SelectedRows.Count == 1)
            {
                mappingSetUC.MainForm.StartProgressBar("Retrieving local codes", -1);

                try
                {
                    var columnName = newMappingDatasetComponentsSetDataGridView.SelectedRows[0].Cells[nAMEDataGridViewTextBoxColumn.Index].Value.ToString();
                    long col_id = Convert.ToInt64((newMappingDatasetComponentsSetBindingSource[newMappingDatasetComponentsSetDataGridView.SelectedRows[0].Index] as DataRowView)["COL_ID"].ToString());
                    this.localCodesBackgroundWorker.RunWorkerAsync(new object[] { columnName, col_id, this.conectionComboBox.SelectedValue });
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error retrieving codes. The error message was :\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// A long value selects a dataset: it is written to the mapping set row and its columns are
        /// loaded. Anything else empties the column table. In both cases the set is marked unsaved
        /// and every column is reset to unmapped in mappedColumnsDict.
        /// </summary>
        private void tableComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((tableComboBox.SelectedValue != null) && (tableComboBox.SelectedValue is long))
            {
                datasetId = (long)tableComboBox.SelectedValue;
                mappingSetDataRow.DS_ID = datasetId;

                this.newMappingDatasetComponentsSetTableAdapter.FillByDatasetId(this.maStoreDataSet.NewMappingDatasetComponentsSet, datasetId);
            }
            else
            {
                if(this.maStoreDataSet.NewMappingDatasetComponentsSet.Count > 0)
                {
                    this.maStoreDataSet.NewMappingDatasetComponentsSet.Clear();

                }
            }
            SetUnsaved();
            mappedColumnsDict = new Dictionary<string, bool>();
            foreach (DataGridViewRow row in newMappingDatasetComponentsSetDataGridView.Rows)
            {
                mappedColumnsDict.Add((String) row.Cells[0].Value, false);
            }
        }

        /// <summary>
        /// Needs the selected mapping saved first (TrySave). A constant mapping only lets editable
        /// users change the constant. A single TimeDimension component opens the time transcoding
        /// form; anything else opens the general transcoding dialog. Afterwards the description is
        /// refreshed from the stored transcodings.
        /// </summary>
        private void transcodingToolStripButton_Click(object sender, EventArgs e)
        {
            if (mappingsdataGridView.SelectedRows.Count > 0)
            {
                try
                {
                    string mappingKey = (string)mappingsdataGridView.SelectedRows[0].Cells[KeyColumn.Index].Value;
                    MappingItemVO selectedMapping = mappingsDict[mappingKey];
                    if (!TrySave(ref selectedMapping))
                        return;
                    bool isMappingEditable = SecuritySystem.CanAccess(this.mappingSetDataRow, ProtectedEntity.MappingSet);
                    if (!string.IsNullOrEmpty(selectedMapping.Constant))
                    {
                        if (isMappingEditable)
                        {
                            // Constant mappings hold exactly one component, as newMapButton_Click
                            // enforces, so Components[0] identifies it.
                            var filter = string.Format(CultureInfo.InvariantCulture, "{0} = '{1}'",this.maStoreDataSet.NewMappingDsdComponentsSet.IDColumn.ColumnName, selectedMapping.Components[0]);
                            var newMappingDsdComponentsSetRow = (MaStoreDataSet.NewMappingDsdComponentsSetRow)this.maStoreDataSet.NewMappingDsdComponentsSet.Select(filter)[0];
                            MaStoreDataSet.COMPONENT_MAPPINGRow newMappingRow = this.maStoreDataSet.COMPONENT_MAPPING.FindByMAP_ID(selectedMapping.Map_id);
                            if (newMappingDsdComponentsSetRow!=null && newMappingDsdComponentsSetRow.RowState!=DataRowState.Deleted)
                            {
                                bool valueSet = SetConstant(newMappingDsdComponentsSetRow.ID, newMappingDsdComponentsSetRow.NAM,
                            newMappingDsdComponentsSetRow.COMP_ID, selectedMapping.Constant, selectedMapping, newMappingRow);
                                if (valueSet)
                                {
                                    mappingsdataGridView.SelectedRows[0].Cells[DESCRIPTION.Index].Value =
                                        Properties.Resources.ConstantMappingDesc + selectedMapping.Constant;
                                    SetUnsaved();
                                }
                            }
                            
                        }
                        return;
                    }

                    var dataflowRow = this.maStoreDataSet.DATAFLOW.FindByDF_ID(dfId);
                    var datasetRow = this.maStoreDataSet.DATASET.FindByDS_ID(datasetId);
                    var connectionRow = this.maStoreDataSet.DB_CONNECTION.FindByCONNECTION_ID(Convert.ToInt64(conectionComboBox.SelectedValue));
                    var newMappingDsdComponentsSetRows =
                        (MaStoreDataSet.NewMappingDsdComponentsSetRow[])
                        this.maStoreDataSet.NewMappingDsdComponentsSet.Select(this.maStoreDataSet.NewMappingDsdComponentsSet.IDColumn + " IN  ('" + string.Join("','", selectedMapping.Components) + "')");
                    // Example: a mapping whose only component is TIME_PERIOD with TYPE
                    // TimeDimension takes the time transcoding form.
                    bool isTimeMapping = string.IsNullOrEmpty(selectedMapping.Constant) &&
                                         newMappingDsdComponentsSetRows.Length == 1 &&
                                         newMappingDsdComponentsSetRows[0].TYPE.Equals("TimeDimension");

                    var ddbProviderManager = new DdbProviderManager();
                    IDdbProvider ddbProvider = ddbProviderManager.GetInstance(connectionRow.DB_TYPE);
                    if (ddbProvider == null)
                    {
                        ShowNoDDBProviderErrorMessage();
                        return;
                    }

                    // A factory delays creating the form until the using statement, so whichever
                    // form is chosen gets disposed.
                    Func<Form> createForm;
                    if (isTimeMapping)
                    {
                        var currentConnection = _databaseBuilder.Build(connectionRow);
                        var timeTranscodingInfo = new TimeTranscodingInfo(selectedMapping, ddbProvider.GetLocalDatabaseController(currentConnection), datasetRow.QUERY, isMappingEditable);
                        createForm = () =>
                                     new TimeTranscodingForm(timeTranscodingInfo);
                    }
                    else
                    {
                        createForm = () =>
                                         new TranscodingDialog(this.maStoreDataSet.NewMappingDatasetComponentsSet, this.maStoreDataSet.NewMappingDsdComponentsSet, selectedMapping, dataflowRow, datasetRow, connectionRow);
                    }
                    using (Form trDialog = createForm())
                    {
                        if (trDialog.ShowDialog() == DialogResult.OK)
                        {
                            if (selectedMapping.Map_id > 0 && transcodingAdapter.Fill(this.maStoreDataSet.TRANSCODING, selectedMapping.Map_id) > 0)
                            {
                                mappingsdataGridView.SelectedRows[0].Cells[DESCRIPTION.Index].Value = Properties.Resources.ComponentColumnTranscodingUsedDesc;
                            }
                            else
                            {
                                mappingsdataGridView.SelectedRows[0].Cells[DESCRIPTION.Index].Value = Properties.Resources.ComponentColumnMappingDesc;
                                if (selectedMapping.Map_id > 0)
                                {
                                    if (selectedMapping.Columns.Count > 1 || selectedMapping.Components.Count > 1)
                                    {
                                        // Repeats the completeness rule for 1-N and N-1 mappings
                                        // straight after the dialog closes without transcoding.
                                        MessageBox.Show("Transcoding is mandatory for 1-N or N-1 mappings", "Warning Incomplete mapping", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log.Error(ex.Message, ex);
                    MessageBox.Show("An error occurred. The error message was :" + ex.Message, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// For an unsaved mapping (Map_id &lt;= 0) and an editable set, offers to save. After
        /// saving, it reselects the row at its old index and reads the rebuilt VO back from
        /// mappingsDict, which the ref parameter returns. Users without access get true without any
        /// save.
        /// </summary>
        private bool TrySave(ref MappingItemVO selectedMapping)
        {
            if (selectedMapping.Map_id <= 0)
            {
                if (SecuritySystem.CanAccess(this.mappingSetDataRow, ProtectedEntity.MappingSet))
                {
                    DialogResult result = MessageBox.Show("The selected mapping was not saved. Transcoding feature will not be available unless the selected mapping is saved. Do you wish to save this Mapping Set ?",
                                "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes)
                    {
                        int selected = mappingsdataGridView.SelectedRows[0].Index;
                        saveButton_Click(this.saveButton, new EventArgs());
                        // Saving rebuilds the grid, so selection is restored by position. This
                        // relies on the rows coming back in the same order.
                        mappingsdataGridView.Rows[selected].Selected = true;
                        string mappingKey = (string)mappingsdataGridView.SelectedRows[0].Cells[KeyColumn.Index].Value;
                        selectedMapping = mappingsDict[mappingKey];
                    }
                    else
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Requires no unsaved changes and a complete mapping. It passes every dimension and
        /// attribute row to the query test, with the TimeDimension row also given separately.
        /// </summary>
        private void viewMappedDataButton_Click(object sender, EventArgs e)
        {
            if (ShouldSave()) return;
            string errorMessage;
            if (!checkMappingsAreComplete(out errorMessage))
            {
                MessageBox.Show("Error incomplete mapping set. Cannot view mapped data. Please correct the mapping first." + "\n" + errorMessage, "Error Incomplete Mapping.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MaStoreDataSet.NewMappingDsdComponentsSetRow time = null;
            var dimensions = new List<MaStoreDataSet.NewMappingDsdComponentsSetRow>();
            foreach (MaStoreDataSet.NewMappingDsdComponentsSetRow row in maStoreDataSet.NewMappingDsdComponentsSet)
            {
                if (row.TYPE.EndsWith("Dimension") || row.TYPE.Equals("Attribute"))
                {
                    dimensions.Add(row);
                    if (row.TYPE.Equals("TimeDimension"))
                    {
                        time = row;
                    }
                }
            }

            using (TranscodedQueryTest transcodedQueryTest = new TranscodedQueryTest(mappingSetDataRow.MAP_SET_ID, this._currentDataflow, dimensions, time))
            {
                transcodedQueryTest.ShowDialog();
            }
        }

        /// <summary>
        /// Returns true, meaning the caller should stop, when the user declined to save pending
        /// changes.
        /// </summary>
        private bool ShouldSave()
        {
            if (!CheckForUnsavedChanges())
            {
                MessageBox.Show("Mapping Set must not contain any unused modifications to view the mapped data.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Requires no unsaved changes and a selected dataset with columns before opening the
        /// last-updated window.
        /// </summary>
        private void lastUpdatedButton_Click(object sender, EventArgs e)
        {
            if (ShouldSave()) return;
            var datasetColumnNames = GetDatasetColumnNames();
            if (!CheckDataset(datasetColumnNames)) return;
            using (var window = new LastUpdatedWindow(datasetColumnNames, MappingSetId, datasetId))
            {
                window.ShowDialog();
            }
        }

        /// <summary>
        /// Fails when datasetId is 0 or the column list is null or empty, telling the user to pick
        /// a dataset.
        /// </summary>
        private bool CheckDataset(ICollection datasetColumnNames)
        {
            if (datasetId == 0 || !ObjectUtil.ValidCollection(datasetColumnNames))
            {
                MessageBox.Show("No dataset is selected. Please select a dataset first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private void updatedStatusButton_Click(object sender, EventArgs e)
        {
            if (ShouldSave()) return;
            var datasetColumnNames = GetDatasetColumnNames();
            if (!CheckDataset(datasetColumnNames)) return;
            using (var window = new UpdatedStatusWindow(datasetColumnNames, MappingSetId, datasetId, this.maStoreDataSet, System.Convert.ToInt64(this.conectionComboBox.SelectedValue)))
            {
                window.ShowDialog();
            }
        }

        /// <summary>
        /// Pairs each column NAME with its COL_ID, read from the bound row at the same index as the
        /// grid row.
        /// </summary>
        private List<Tuple<string, long>> GetDatasetColumnNames()
        {
            var datasetColumnNames = new List<Tuple<string, long>>();
            foreach (DataGridViewRow row in newMappingDatasetComponentsSetDataGridView.Rows)
            {
                var columnName = row.Cells[nAMEDataGridViewTextBoxColumn.Index].Value.ToString();
                long col_id = Convert.ToInt64((newMappingDatasetComponentsSetBindingSource[row.Index] as DataRowView)["COL_ID"].ToString());
                datasetColumnNames.Add(new Tuple<string, long>(columnName, col_id));
            }

            return datasetColumnNames;
        }

        /// <summary>
        /// The grid is single-select, so the loop runs at most once. The default value button is
        /// enabled only when the components cell is exactly "OBS_VALUE"; a multi-component value
        /// such as "OBS_VALUE, X" does not match.
        /// </summary>
        private void mappingsdataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            foreach (DataGridViewRow row in mappingsdataGridView.SelectedRows)
            {
               if(row.Cells[1].Value.ToString() == "OBS_VALUE")
                {
                    this.defaultValueButton.Enabled = true;    
                }
               else
                {
                    this.defaultValueButton.Enabled = false;
                }


            }


        }

        /// <summary>
        /// Pending changes must be saved first, and it stops if the set is still unsaved after
        /// saving. It then reads the mapping's DEFAULT_VALUE inside a transaction, preselects Null
        /// or NaN from it, and writes NULL or "NaN" with parameterised statements before
        /// committing.
        /// </summary>
        private void defaultValueButton_Click(object sender, EventArgs e)
        {
            if (this.saveButton.Enabled)
            {
                if (MessageBox.Show("There are pending changes. To access this functionality the current settings will be saved. Do you wish to continue ?", "Mapping Unsaved",
                        MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;

                }
                saveButton_Click(sender, e);
                if (IsUnsaved())
                {
                    return;
                }

            }
            var mappingStoreConnectionManager = new Ralralor.Ma.Helpers.MappingStoreConnectionManager();
            using (var transaction = Ralralor.Sri.MappingStore.Store.Model.DbTransactionState.Create(mappingStoreConnectionManager.MappingStoreDatabase))
            {
                var mapId = this.mappingsdataGridView.SelectedRows[0].Cells["MAP_ID_COLUMN"].Value;
                if (mapId != null)
                {
                    // The MAP_ID cell holds the string written by addNewMappingInMappingGrid, so
                    // it is read as a string and parsed with the invariant culture.
                    var s1 = mapId as string;
                    if (!string.IsNullOrWhiteSpace(s1))
                    {
                        long map_id;
                        bool isValidMapId = long.TryParse(s1, NumberStyles.Any, CultureInfo.InvariantCulture, out map_id);
                        var exists = transaction.Database.ExecuteScalarFormat(
                            "select DEFAULT_VALUE from COMPONENT_MAPPING where MAP_ID = {0}",
                            transaction.Database.CreateInParameter("mapId", System.Data.DbType.Int64, map_id));
                        Tuple<DialogResult, Boolean> values = isDefaultValueNull("Default Value", "Default Value", exists.Equals(DBNull.Value));
                        if (values.Item1 != DialogResult.OK)
                        {
                            return;
                        }
                        if (isValidMapId)
                        {
                            if (values.Item2)
                            {
                                transaction.Database.ExecuteNonQueryFormat(
                                    "update COMPONENT_MAPPING set DEFAULT_VALUE = {0} where MAP_ID = {1}",
                                    transaction.Database.CreateInParameter("defaultValue", System.Data.DbType.AnsiString, DBNull.Value),
                                    transaction.Database.CreateInParameter("mapId", System.Data.DbType.Int64, map_id));
                            }
                            else
                            {
                                transaction.Database.ExecuteNonQueryFormat(
                                     "update COMPONENT_MAPPING set DEFAULT_VALUE = {0} where MAP_ID = {1}",
                                     transaction.Database.CreateInParameter("defaultValue", System.Data.DbType.String, "NaN"),
                                     transaction.Database.CreateInParameter("mapId", System.Data.DbType.Int64, map_id));
                            }
                        }

                    }
                }


                transaction.Commit();
            }
        }

        /// <summary>
        /// Finds the two radio buttons of the prompt by control name and preselects one from
        /// isNull. It returns the dialog result and whether Null was chosen.
        /// </summary>
        public Tuple<DialogResult, Boolean> isDefaultValueNull(string text, string caption, Boolean isNull)
        {

            var prompt = new Prompt();
            var isNullRadio = prompt.Controls.Find("radioButtonNull", true).FirstOrDefault() as RadioButton;
            var isNaNRadio = prompt.Controls.Find("radioButtonNaN", true).FirstOrDefault() as RadioButton;
            if (isNull)
            {
                isNullRadio.Checked = true;
            }
            else
            {
                isNaNRadio.Checked = true;
            }

            return new Tuple<DialogResult, bool>(prompt.ShowDialog(), isNullRadio.Checked);
        }

        /// <summary>
        /// Adds or removes the reporting period annotation and saves the dataflow at once, apart
        /// from the mapping set save. The cast requires _dataflow to be a DataflowMutableCore.
        /// </summary>
        private void isReportingPeriod_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading) return;
            if (isReportingPeriod.Checked)
            {
                _dataflow.Annotations.Add(new AnnotationMutableCore() {Type = CustomAnnotationType.DataReportingPeriod.ToString()});
            }
            else
            {

                var annotations = _dataflow.Annotations.Where(AnnotationIsOfTypeReportingPeriod).ToArray();
                _dataflow.Annotations.RemoveItemList(annotations);

            }

            var structurePersistence = new PluginManager().GetInstance<StructurePersistenceWithReport>();
            structurePersistence.SaveStructure(((MaintainableMutableCore<IDataflowObject>)(DataflowMutableCore)_dataflow).ImmutableInstance);
        }

        /// <summary>
        /// True when the annotation type parses to DataReportingPeriod. Enum.TryParse without the
        /// ignoreCase argument compares names case-sensitively.
        /// </summary>
        private static bool AnnotationIsOfTypeReportingPeriod(IAnnotationMutableObject mutableObject)
        {
            CustomAnnotationType type;
            Enum.TryParse(mutableObject.Type, out type);
            return type == CustomAnnotationType.DataReportingPeriod;
        }

        /// <summary>
        /// Shared by both combos: a locked combo switches to the Simple style and returns to
        /// DropDown when enabled again.
        /// </summary>
        private void ComboBoxEnabledChanged(object sender, EventArgs e)
        {
            var cmb = (ComboBox)sender;
            if (cmb.Enabled)
            {
                cmb.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else
            {
                cmb.DropDownStyle = ComboBoxStyle.Simple;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Beyond placement, it wires the events the handlers above rely on: the
        /// double clicks on both side grids, RowsAdded and SelectionChanged on the DSD grid,
        /// SelectionChanged and CellContentClick on the mappings grid, both combos, the toolbar
        /// buttons, the background worker, Load and Validating.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label iDLabel;
            System.Windows.Forms.Label vERSIONLabel;
            System.Windows.Forms.Label aGENCYLabel;
            this.newMapPerformedMappingsGrpBox = new System.Windows.Forms.GroupBox();
            this.newMappingMappingsOverviewSetDataGridView = new System.Windows.Forms.DataGridView();
            this.maStoreDataSet = new MaStoreDataSet();
            this.newMappingDsdComponentsSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tYPEDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nAMDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dESDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cOMPIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.removeComponentButton = new System.Windows.Forms.Button();
            this.addComponentButton = new System.Windows.Forms.Button();
            this.dsdGroupBox = new System.Windows.Forms.GroupBox();
            this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
            this.dsdDataGridView = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.componentTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COMP_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.componentTypeImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.componentsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.componentInfTtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.showDsdCodesButton = new System.Windows.Forms.ToolStripButton();
            this.newMapDatasetGrpBox = new System.Windows.Forms.GroupBox();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.newMappingDatasetComponentsSetDataGridView = new System.Windows.Forms.DataGridView();
            this.nAMEDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dESCRIPTIONDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cOLIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showLocalCodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getFirstRowsOfDatasetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newMappingDatasetComponentsSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.connectionLabel = new System.Windows.Forms.Label();
            this.tableLabel = new System.Windows.Forms.Label();
            this.newMapAddDsColMapButton = new System.Windows.Forms.Button();
            this.newMapRemDsColMapButton = new System.Windows.Forms.Button();
            this.newMapDatasetMapListBox = new System.Windows.Forms.ListBox();
            this.newMapDsdMapListBox = new System.Windows.Forms.ListBox();
            this.newMapButton = new System.Windows.Forms.Button();
            this.versionTextBox = new System.Windows.Forms.TextBox();
            this.dSDSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.iDTextBox = new System.Windows.Forms.TextBox();
            this.agencyTextBox = new System.Windows.Forms.TextBox();
            this.conectionComboBox = new System.Windows.Forms.ComboBox();
            this.tableComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.mappingsdataGridView = new System.Windows.Forms.DataGridView();
            this.COLUMN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DESCRIPTION = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MAP_ID_COLUMN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KeyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mappingsToolStrip = new System.Windows.Forms.ToolStrip();
            this.viewMappingButton = new System.Windows.Forms.ToolStripButton();
            this.removeMappingButton1 = new System.Windows.Forms.ToolStripButton();
            this.viewMappedDataButton = new System.Windows.Forms.ToolStripButton();
            this.defaultValueButton = new System.Windows.Forms.ToolStripButton();
            this.CancelButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.localCodesBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.updatedStatusButton = new System.Windows.Forms.Button();
            this.lastUpdatedButton = new System.Windows.Forms.Button();
            this.tableAdapterManager = new TableAdapterManager();
            this.isReportingPeriod = new System.Windows.Forms.CheckBox();
            iDLabel = new System.Windows.Forms.Label();
            vERSIONLabel = new System.Windows.Forms.Label();
            aGENCYLabel = new System.Windows.Forms.Label();
            this.newMapPerformedMappingsGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newMappingMappingsOverviewSetDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maStoreDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newMappingDsdComponentsSetBindingSource)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.dsdGroupBox.SuspendLayout();
            this.toolStripContainer2.ContentPanel.SuspendLayout();
            this.toolStripContainer2.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsdDataGridView)).BeginInit();
            this.componentsContextMenuStrip.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.newMapDatasetGrpBox.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newMappingDatasetComponentsSetDataGridView)).BeginInit();
            this.columnContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newMappingDatasetComponentsSetBindingSource)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dSDSetBindingSource)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mappingsdataGridView)).BeginInit();
            this.mappingsToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // iDLabel
            // 
            iDLabel.AutoSize = true;
            iDLabel.Location = new System.Drawing.Point(523, 0);
            iDLabel.Name = "iDLabel";
            iDLabel.Size = new System.Drawing.Size(19, 13);
            iDLabel.TabIndex = 26;
            iDLabel.Text = "Id:";
            // 
            // vERSIONLabel
            // 
            vERSIONLabel.AutoSize = true;
            vERSIONLabel.Location = new System.Drawing.Point(523, 30);
            vERSIONLabel.Name = "vERSIONLabel";
            vERSIONLabel.Size = new System.Drawing.Size(45, 13);
            vERSIONLabel.TabIndex = 28;
            vERSIONLabel.Text = "Version:";
            // 
            // aGENCYLabel
            // 
            aGENCYLabel.AutoSize = true;
            aGENCYLabel.Location = new System.Drawing.Point(523, 59);
            aGENCYLabel.Name = "aGENCYLabel";
            aGENCYLabel.Size = new System.Drawing.Size(46, 13);
            aGENCYLabel.TabIndex = 30;
            aGENCYLabel.Text = "Agency:";
            // 
            // newMapPerformedMappingsGrpBox
            // 
            this.newMapPerformedMappingsGrpBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.newMapPerformedMappingsGrpBox.Controls.Add(this.newMappingMappingsOverviewSetDataGridView);
            this.newMapPerformedMappingsGrpBox.Location = new System.Drawing.Point(3, 143);
            this.newMapPerformedMappingsGrpBox.Name = "newMapPerformedMappingsGrpBox";
            this.newMapPerformedMappingsGrpBox.Size = new System.Drawing.Size(196, 14);
            this.newMapPerformedMappingsGrpBox.TabIndex = 25;
            this.newMapPerformedMappingsGrpBox.TabStop = false;
            this.newMapPerformedMappingsGrpBox.Text = "Performed Mappings";
            // 
            // newMappingMappingsOverviewSetDataGridView
            // 
            this.newMappingMappingsOverviewSetDataGridView.AllowUserToAddRows = false;
            this.newMappingMappingsOverviewSetDataGridView.AllowUserToDeleteRows = false;
            this.newMappingMappingsOverviewSetDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.newMappingMappingsOverviewSetDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.newMappingMappingsOverviewSetDataGridView.Location = new System.Drawing.Point(6, 19);
            this.newMappingMappingsOverviewSetDataGridView.Name = "newMappingMappingsOverviewSetDataGridView";
            this.newMappingMappingsOverviewSetDataGridView.ReadOnly = true;
            this.newMappingMappingsOverviewSetDataGridView.RowHeadersVisible = false;
            this.newMappingMappingsOverviewSetDataGridView.Size = new System.Drawing.Size(834, 0);
            this.newMappingMappingsOverviewSetDataGridView.TabIndex = 1;
            // 
            // maStoreDataSet
            // 
            this.maStoreDataSet.DataSetName = "MaStoreDataSet";
            this.maStoreDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // newMappingDsdComponentsSetBindingSource
            // 
            this.newMappingDsdComponentsSetBindingSource.DataMember = "NewMappingDsdComponentsSet";
            this.newMappingDsdComponentsSetBindingSource.DataSource = this.maStoreDataSet;
            // 
            // tYPEDataGridViewTextBoxColumn
            // 
            this.tYPEDataGridViewTextBoxColumn.DataPropertyName = "TYPE";
            this.tYPEDataGridViewTextBoxColumn.HeaderText = "TYPE";
            this.tYPEDataGridViewTextBoxColumn.Name = "tYPEDataGridViewTextBoxColumn";
            // 
            // nAMDataGridViewTextBoxColumn
            // 
            this.nAMDataGridViewTextBoxColumn.DataPropertyName = "NAM";
            this.nAMDataGridViewTextBoxColumn.HeaderText = "NAM";
            this.nAMDataGridViewTextBoxColumn.Name = "nAMDataGridViewTextBoxColumn";
            // 
            // dESDataGridViewTextBoxColumn
            // 
            this.dESDataGridViewTextBoxColumn.DataPropertyName = "DES";
            this.dESDataGridViewTextBoxColumn.HeaderText = "DES";
            this.dESDataGridViewTextBoxColumn.Name = "dESDataGridViewTextBoxColumn";
            // 
            // cOMPIDDataGridViewTextBoxColumn
            // 
            this.cOMPIDDataGridViewTextBoxColumn.DataPropertyName = "COMP_ID";
            this.cOMPIDDataGridViewTextBoxColumn.HeaderText = "COMP_ID";
            this.cOMPIDDataGridViewTextBoxColumn.Name = "cOMPIDDataGridViewTextBoxColumn";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 8;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.removeComponentButton, 5, 5);
            this.tableLayoutPanel4.Controls.Add(this.addComponentButton, 5, 4);
            this.tableLayoutPanel4.Controls.Add(this.dsdGroupBox, 6, 3);
            this.tableLayoutPanel4.Controls.Add(this.newMapDatasetGrpBox, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.connectionLabel, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.tableLabel, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.newMapAddDsColMapButton, 2, 4);
            this.tableLayoutPanel4.Controls.Add(this.newMapRemDsColMapButton, 2, 5);
            this.tableLayoutPanel4.Controls.Add(this.newMapDatasetMapListBox, 3, 4);
            this.tableLayoutPanel4.Controls.Add(this.newMapDsdMapListBox, 4, 4);
            this.tableLayoutPanel4.Controls.Add(this.newMapButton, 3, 6);
            this.tableLayoutPanel4.Controls.Add(iDLabel, 6, 0);
            this.tableLayoutPanel4.Controls.Add(vERSIONLabel, 6, 1);
            this.tableLayoutPanel4.Controls.Add(aGENCYLabel, 6, 2);
            this.tableLayoutPanel4.Controls.Add(this.versionTextBox, 7, 1);
            this.tableLayoutPanel4.Controls.Add(this.iDTextBox, 7, 0);
            this.tableLayoutPanel4.Controls.Add(this.agencyTextBox, 7, 2);
            this.tableLayoutPanel4.Controls.Add(this.conectionComboBox, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.tableComboBox, 1, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 7;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34.36925F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.82985F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(796, 393);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // removeComponentButton
            // 
            this.removeComponentButton.BackgroundImage = global::org.ralralor.ma.Properties.Resources.remove;
            this.removeComponentButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.removeComponentButton.Location = new System.Drawing.Point(493, 308);
            this.removeComponentButton.Name = "removeComponentButton";
            this.removeComponentButton.Size = new System.Drawing.Size(24, 27);
            this.removeComponentButton.TabIndex = 5;
            this.toolTip1.SetToolTip(this.removeComponentButton, "Remove DSD Component");
            this.removeComponentButton.UseVisualStyleBackColor = true;
            this.removeComponentButton.Click += new System.EventHandler(this.newMapRemoveDsdCompMapButton_Click);
            // 
            // addComponentButton
            // 
            this.addComponentButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addComponentButton.BackgroundImage = global::org.ralralor.ma.Properties.Resources.add;
            this.addComponentButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.addComponentButton.Location = new System.Drawing.Point(493, 278);
            this.addComponentButton.Name = "addComponentButton";
            this.addComponentButton.Size = new System.Drawing.Size(24, 24);
            this.addComponentButton.TabIndex = 3;
            this.addComponentButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.addComponentButton, "Add DSD Component");
            this.addComponentButton.UseVisualStyleBackColor = true;
            this.addComponentButton.Click += new System.EventHandler(this.newMapAddDsdCompMapButton_Click);
            // 
            // dsdGroupBox
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.dsdGroupBox, 2);
            this.dsdGroupBox.Controls.Add(this.toolStripContainer2);
            this.dsdGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dsdGroupBox.Location = new System.Drawing.Point(523, 92);
            this.dsdGroupBox.Name = "dsdGroupBox";
            this.tableLayoutPanel4.SetRowSpan(this.dsdGroupBox, 4);
            this.dsdGroupBox.Size = new System.Drawing.Size(270, 298);
            this.dsdGroupBox.TabIndex = 2;
            this.dsdGroupBox.TabStop = false;
            this.dsdGroupBox.Text = "DSD";
            // 
            // toolStripContainer2
            // 
            this.toolStripContainer2.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer2.ContentPanel
            // 
            this.toolStripContainer2.ContentPanel.Controls.Add(this.dsdDataGridView);
            this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(264, 241);
            this.toolStripContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer2.LeftToolStripPanelVisible = false;
            this.toolStripContainer2.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainer2.Name = "toolStripContainer2";
            this.toolStripContainer2.RightToolStripPanelVisible = false;
            this.toolStripContainer2.Size = new System.Drawing.Size(264, 279);
            this.toolStripContainer2.TabIndex = 2;
            this.toolStripContainer2.Text = "toolStripContainer2";
            // 
            // toolStripContainer2.TopToolStripPanel
            // 
            this.toolStripContainer2.TopToolStripPanel.Controls.Add(this.toolStrip2);
            // 
            // dsdDataGridView
            // 
            this.dsdDataGridView.AllowUserToAddRows = false;
            this.dsdDataGridView.AllowUserToDeleteRows = false;
            this.dsdDataGridView.AutoGenerateColumns = false;
            this.dsdDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dsdDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dsdDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.componentTypeColumn,
            this.dataGridViewTextBoxColumn4,
            this.COMP_ID,
            this.dataGridViewTextBoxColumn5,
            this.componentTypeImage});
            this.dsdDataGridView.DataSource = this.newMappingDsdComponentsSetBindingSource;
            this.dsdDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dsdDataGridView.Location = new System.Drawing.Point(0, 0);
            this.dsdDataGridView.Name = "dsdDataGridView";
            this.dsdDataGridView.ReadOnly = true;
            this.dsdDataGridView.RowHeadersVisible = false;
            this.dsdDataGridView.RowTemplate.ContextMenuStrip = this.componentsContextMenuStrip;
            this.dsdDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dsdDataGridView.Size = new System.Drawing.Size(264, 241);
            this.dsdDataGridView.StandardTab = true;
            this.dsdDataGridView.TabIndex = 2;
            this.dsdDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellDoubleClick);
            this.dsdDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dsdDataGridView_ColumnHeaderMouseClick);
            this.dsdDataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView2_RowsAdded);
            this.dsdDataGridView.SelectionChanged += new System.EventHandler(this.dsdDataGridView_SelectionChanged);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            // 
            // componentTypeColumn
            // 
            this.componentTypeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.componentTypeColumn.DataPropertyName = "TYPE";
            this.componentTypeColumn.FillWeight = 20F;
            this.componentTypeColumn.HeaderText = "TYPE";
            this.componentTypeColumn.Name = "componentTypeColumn";
            this.componentTypeColumn.ReadOnly = true;
            this.componentTypeColumn.Visible = false;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.DataPropertyName = "NAM";
            this.dataGridViewTextBoxColumn4.FillWeight = 30F;
            this.dataGridViewTextBoxColumn4.HeaderText = "NAME";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // COMP_ID
            // 
            this.COMP_ID.DataPropertyName = "COMP_ID";
            this.COMP_ID.HeaderText = "COMP_ID";
            this.COMP_ID.Name = "COMP_ID";
            this.COMP_ID.ReadOnly = true;
            this.COMP_ID.Visible = false;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.DataPropertyName = "DES";
            this.dataGridViewTextBoxColumn5.FillWeight = 50F;
            this.dataGridViewTextBoxColumn5.HeaderText = "DES";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // componentTypeImage
            // 
            this.componentTypeImage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.componentTypeImage.FillWeight = 10F;
            this.componentTypeImage.HeaderText = "Type";
            this.componentTypeImage.Image = global::org.ralralor.ma.Properties.Resources.dimensionCube;
            this.componentTypeImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.componentTypeImage.Name = "componentTypeImage";
            this.componentTypeImage.ReadOnly = true;
            this.componentTypeImage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // componentsContextMenuStrip
            // 
            this.componentsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.componentInfTtoolStripMenuItem});
            this.componentsContextMenuStrip.Name = "componentsContextMenuStrip";
            this.componentsContextMenuStrip.Size = new System.Drawing.Size(205, 26);
            // 
            // componentInfTtoolStripMenuItem
            // 
            this.componentInfTtoolStripMenuItem.Image = global::org.ralralor.ma.Properties.Resources.information;
            this.componentInfTtoolStripMenuItem.Name = "componentInfTtoolStripMenuItem";
            this.componentInfTtoolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.componentInfTtoolStripMenuItem.Text = "Component Information";
            this.componentInfTtoolStripMenuItem.Click += new System.EventHandler(this.componentInfTtoolStripMenuItem_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton3,
            this.showDsdCodesButton});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(264, 38);
            this.toolStrip2.Stretch = true;
            this.toolStrip2.TabIndex = 0;
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::org.ralralor.ma.Properties.Resources.view;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(141, 35);
            this.toolStripButton3.Text = "Component Information";
            this.toolStripButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton3.Click += new System.EventHandler(this.componentInfTtoolStripMenuItem_Click);
            // 
            // showDsdCodesButton
            // 
            this.showDsdCodesButton.Enabled = false;
            this.showDsdCodesButton.Image = global::org.ralralor.ma.Properties.Resources.view;
            this.showDsdCodesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showDsdCodesButton.Name = "showDsdCodesButton";
            this.showDsdCodesButton.Size = new System.Drawing.Size(69, 35);
            this.showDsdCodesButton.Text = "DSD Codes";
            this.showDsdCodesButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.showDsdCodesButton.Click += new System.EventHandler(this.showDsdCodesButton_Click);
            // 
            // newMapDatasetGrpBox
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.newMapDatasetGrpBox, 2);
            this.newMapDatasetGrpBox.Controls.Add(this.toolStripContainer1);
            this.newMapDatasetGrpBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newMapDatasetGrpBox.Location = new System.Drawing.Point(3, 92);
            this.newMapDatasetGrpBox.Name = "newMapDatasetGrpBox";
            this.tableLayoutPanel4.SetRowSpan(this.newMapDatasetGrpBox, 4);
            this.newMapDatasetGrpBox.Size = new System.Drawing.Size(270, 298);
            this.newMapDatasetGrpBox.TabIndex = 6;
            this.newMapDatasetGrpBox.TabStop = false;
            this.newMapDatasetGrpBox.Text = "Dataset";
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.newMappingDatasetComponentsSetDataGridView);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(264, 241);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(264, 279);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // newMappingDatasetComponentsSetDataGridView
            // 
            this.newMappingDatasetComponentsSetDataGridView.AllowUserToAddRows = false;
            this.newMappingDatasetComponentsSetDataGridView.AllowUserToDeleteRows = false;
            this.newMappingDatasetComponentsSetDataGridView.AutoGenerateColumns = false;
            this.newMappingDatasetComponentsSetDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.newMappingDatasetComponentsSetDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nAMEDataGridViewTextBoxColumn,
            this.dESCRIPTIONDataGridViewTextBoxColumn,
            this.cOLIDDataGridViewTextBoxColumn});
            this.newMappingDatasetComponentsSetDataGridView.ContextMenuStrip = this.columnContextMenuStrip;
            this.newMappingDatasetComponentsSetDataGridView.DataSource = this.newMappingDatasetComponentsSetBindingSource;
            this.newMappingDatasetComponentsSetDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newMappingDatasetComponentsSetDataGridView.Location = new System.Drawing.Point(0, 0);
            this.newMappingDatasetComponentsSetDataGridView.Name = "newMappingDatasetComponentsSetDataGridView";
            this.newMappingDatasetComponentsSetDataGridView.ReadOnly = true;
            this.newMappingDatasetComponentsSetDataGridView.RowHeadersVisible = false;
            this.newMappingDatasetComponentsSetDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.newMappingDatasetComponentsSetDataGridView.Size = new System.Drawing.Size(264, 241);
            this.newMappingDatasetComponentsSetDataGridView.StandardTab = true;
            this.newMappingDatasetComponentsSetDataGridView.TabIndex = 6;
            this.newMappingDatasetComponentsSetDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.newMappingDatasetComponentsSetDataGridView_CellDoubleClick);
            this.newMappingDatasetComponentsSetDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dsdDataGridView_ColumnHeaderMouseClick);
            // 
            // nAMEDataGridViewTextBoxColumn
            // 
            this.nAMEDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nAMEDataGridViewTextBoxColumn.DataPropertyName = "NAME";
            this.nAMEDataGridViewTextBoxColumn.FillWeight = 30F;
            this.nAMEDataGridViewTextBoxColumn.HeaderText = "NAME";
            this.nAMEDataGridViewTextBoxColumn.Name = "nAMEDataGridViewTextBoxColumn";
            this.nAMEDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // dESCRIPTIONDataGridViewTextBoxColumn
            // 
            this.dESCRIPTIONDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dESCRIPTIONDataGridViewTextBoxColumn.DataPropertyName = "DESCRIPTION";
            this.dESCRIPTIONDataGridViewTextBoxColumn.FillWeight = 70F;
            this.dESCRIPTIONDataGridViewTextBoxColumn.HeaderText = "DESCRIPTION";
            this.dESCRIPTIONDataGridViewTextBoxColumn.Name = "dESCRIPTIONDataGridViewTextBoxColumn";
            this.dESCRIPTIONDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // cOLIDDataGridViewTextBoxColumn
            // 
            this.cOLIDDataGridViewTextBoxColumn.DataPropertyName = "COL_ID";
            this.cOLIDDataGridViewTextBoxColumn.HeaderText = "COL_ID";
            this.cOLIDDataGridViewTextBoxColumn.Name = "cOLIDDataGridViewTextBoxColumn";
            this.cOLIDDataGridViewTextBoxColumn.ReadOnly = true;
            this.cOLIDDataGridViewTextBoxColumn.Visible = false;
            // 
            // columnContextMenuStrip
            // 
            this.columnContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showLocalCodesToolStripMenuItem,
            this.getFirstRowsOfDatasetToolStripMenuItem});
            this.columnContextMenuStrip.Name = "columnContextMenuStrip";
            this.columnContextMenuStrip.Size = new System.Drawing.Size(199, 48);
            // 
            // showLocalCodesToolStripMenuItem
            // 
            this.showLocalCodesToolStripMenuItem.Name = "showLocalCodesToolStripMenuItem";
            this.showLocalCodesToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.showLocalCodesToolStripMenuItem.Text = "Show codes of column";
            this.showLocalCodesToolStripMenuItem.Click += new System.EventHandler(this.showLocalCodesToolStripMenuItem_Click);
            // 
            // getFirstRowsOfDatasetToolStripMenuItem
            // 
            this.getFirstRowsOfDatasetToolStripMenuItem.Name = "getFirstRowsOfDatasetToolStripMenuItem";
            this.getFirstRowsOfDatasetToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.getFirstRowsOfDatasetToolStripMenuItem.Text = "Get first rows of dataset";
            this.getFirstRowsOfDatasetToolStripMenuItem.Click += new System.EventHandler(this.getFirstRowsOfDatasetToolStripMenuItem_Click);
            // 
            // newMappingDatasetComponentsSetBindingSource
            // 
            this.newMappingDatasetComponentsSetBindingSource.DataMember = "NewMappingDatasetComponentsSet";
            this.newMappingDatasetComponentsSetBindingSource.DataSource = this.maStoreDataSet;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(264, 38);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.AutoToolTip = false;
            this.toolStripButton1.Image = global::org.ralralor.ma.Properties.Resources.view;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(73, 35);
            this.toolStripButton1.Text = "Local codes";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.ToolTipText = "Show local codes of the selected column";
            this.toolStripButton1.Click += new System.EventHandler(this.showLocalCodesToolStripMenuItem_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.AutoToolTip = false;
            this.toolStripButton2.Image = global::org.ralralor.ma.Properties.Resources.view;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(103, 35);
            this.toolStripButton2.Text = "View dataset data";
            this.toolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton2.ToolTipText = "Get first rows of the dataset";
            this.toolStripButton2.Click += new System.EventHandler(this.getFirstRowsOfDatasetToolStripMenuItem_Click);
            // 
            // connectionLabel
            // 
            this.connectionLabel.AutoSize = true;
            this.connectionLabel.Location = new System.Drawing.Point(3, 0);
            this.connectionLabel.Name = "connectionLabel";
            this.connectionLabel.Size = new System.Drawing.Size(64, 13);
            this.connectionLabel.TabIndex = 18;
            this.connectionLabel.Text = "Connection:";
            // 
            // tableLabel
            // 
            this.tableLabel.AutoSize = true;
            this.tableLabel.Location = new System.Drawing.Point(3, 30);
            this.tableLabel.Name = "tableLabel";
            this.tableLabel.Size = new System.Drawing.Size(47, 13);
            this.tableLabel.TabIndex = 19;
            this.tableLabel.Text = "Dataset:";
            // 
            // newMapAddDsColMapButton
            // 
            this.newMapAddDsColMapButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.newMapAddDsColMapButton.BackgroundImage = global::org.ralralor.ma.Properties.Resources.add;
            this.newMapAddDsColMapButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.newMapAddDsColMapButton.Location = new System.Drawing.Point(279, 278);
            this.newMapAddDsColMapButton.Name = "newMapAddDsColMapButton";
            this.newMapAddDsColMapButton.Size = new System.Drawing.Size(24, 24);
            this.newMapAddDsColMapButton.TabIndex = 7;
            this.toolTip1.SetToolTip(this.newMapAddDsColMapButton, "Add Dataset column");
            this.newMapAddDsColMapButton.UseVisualStyleBackColor = true;
            this.newMapAddDsColMapButton.Click += new System.EventHandler(this.newMapAddDatasetCompMapButton_Click);
            // 
            // newMapRemDsColMapButton
            // 
            this.newMapRemDsColMapButton.BackgroundImage = global::org.ralralor.ma.Properties.Resources.remove;
            this.newMapRemDsColMapButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.newMapRemDsColMapButton.Location = new System.Drawing.Point(279, 308);
            this.newMapRemDsColMapButton.Name = "newMapRemDsColMapButton";
            this.newMapRemDsColMapButton.Size = new System.Drawing.Size(24, 27);
            this.newMapRemDsColMapButton.TabIndex = 9;
            this.toolTip1.SetToolTip(this.newMapRemDsColMapButton, "Remove Dataset column");
            this.newMapRemDsColMapButton.UseVisualStyleBackColor = true;
            this.newMapRemDsColMapButton.Click += new System.EventHandler(this.newMapRemoveDatasetCompMapButton_Click);
            // 
            // newMapDatasetMapListBox
            // 
            this.newMapDatasetMapListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newMapDatasetMapListBox.FormattingEnabled = true;
            this.newMapDatasetMapListBox.Location = new System.Drawing.Point(309, 227);
            this.newMapDatasetMapListBox.Name = "newMapDatasetMapListBox";
            this.tableLayoutPanel4.SetRowSpan(this.newMapDatasetMapListBox, 2);
            this.newMapDatasetMapListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.newMapDatasetMapListBox.Size = new System.Drawing.Size(86, 112);
            this.newMapDatasetMapListBox.TabIndex = 8;
            this.newMapDatasetMapListBox.DoubleClick += new System.EventHandler(this.newMapRemoveDatasetCompMapButton_Click);
            // 
            // newMapDsdMapListBox
            // 
            this.newMapDsdMapListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newMapDsdMapListBox.FormattingEnabled = true;
            this.newMapDsdMapListBox.Location = new System.Drawing.Point(401, 227);
            this.newMapDsdMapListBox.Name = "newMapDsdMapListBox";
            this.tableLayoutPanel4.SetRowSpan(this.newMapDsdMapListBox, 2);
            this.newMapDsdMapListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.newMapDsdMapListBox.Size = new System.Drawing.Size(86, 112);
            this.newMapDsdMapListBox.TabIndex = 4;
            this.newMapDsdMapListBox.DoubleClick += new System.EventHandler(this.newMapRemoveDsdCompMapButton_Click);
            // 
            // newMapButton
            // 
            this.newMapButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tableLayoutPanel4.SetColumnSpan(this.newMapButton, 2);
            this.newMapButton.Location = new System.Drawing.Point(360, 345);
            this.newMapButton.Name = "newMapButton";
            this.newMapButton.Size = new System.Drawing.Size(75, 30);
            this.newMapButton.TabIndex = 10;
            this.newMapButton.Text = "Map";
            this.toolTip1.SetToolTip(this.newMapButton, "Add the selected DSD Components and Dataset columns to the mapping");
            this.newMapButton.UseVisualStyleBackColor = true;
            this.newMapButton.Click += new System.EventHandler(this.newMapButton_Click);
            // 
            // versionTextBox
            // 
            this.versionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dSDSetBindingSource, "VERSION", true));
            this.versionTextBox.Location = new System.Drawing.Point(593, 33);
            this.versionTextBox.Name = "versionTextBox";
            this.versionTextBox.ReadOnly = true;
            this.versionTextBox.Size = new System.Drawing.Size(100, 20);
            this.versionTextBox.TabIndex = 29;
            this.versionTextBox.TabStop = false;
            // 
            // dSDSetBindingSource
            // 
            this.dSDSetBindingSource.DataMember = "DSDSet";
            this.dSDSetBindingSource.DataSource = this.maStoreDataSet;
            // 
            // iDTextBox
            // 
            this.iDTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.iDTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dSDSetBindingSource, "ID", true));
            this.iDTextBox.Location = new System.Drawing.Point(593, 3);
            this.iDTextBox.MaximumSize = new System.Drawing.Size(500, 0);
            this.iDTextBox.Name = "iDTextBox";
            this.iDTextBox.ReadOnly = true;
            this.iDTextBox.Size = new System.Drawing.Size(200, 20);
            this.iDTextBox.TabIndex = 27;
            this.iDTextBox.TabStop = false;
            // 
            // agencyTextBox
            // 
            this.agencyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.agencyTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dSDSetBindingSource, "AGENCY", true));
            this.agencyTextBox.Location = new System.Drawing.Point(593, 62);
            this.agencyTextBox.MaximumSize = new System.Drawing.Size(500, 0);
            this.agencyTextBox.Name = "agencyTextBox";
            this.agencyTextBox.ReadOnly = true;
            this.agencyTextBox.Size = new System.Drawing.Size(200, 20);
            this.agencyTextBox.TabIndex = 31;
            this.agencyTextBox.TabStop = false;
            // 
            // conectionComboBox
            // 
            this.conectionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.SetColumnSpan(this.conectionComboBox, 2);
            this.conectionComboBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.conectionComboBox.FormattingEnabled = true;
            this.conectionComboBox.Items.AddRange(new object[] {
            "SQLServer STS Dissemination DB"});
            this.conectionComboBox.Location = new System.Drawing.Point(74, 3);
            this.conectionComboBox.MaximumSize = new System.Drawing.Size(500, 0);
            this.conectionComboBox.Name = "conectionComboBox";
            this.conectionComboBox.Size = new System.Drawing.Size(229, 21);
            this.conectionComboBox.TabIndex = 0;
            this.conectionComboBox.SelectedIndexChanged += new System.EventHandler(this.conectionComboBox_SelectedIndexChanged);
            this.conectionComboBox.EnabledChanged += new System.EventHandler(this.ComboBoxEnabledChanged);
            // 
            // tableComboBox
            // 
            this.tableComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.SetColumnSpan(this.tableComboBox, 2);
            this.tableComboBox.FormattingEnabled = true;
            this.tableComboBox.Location = new System.Drawing.Point(74, 33);
            this.tableComboBox.MaximumSize = new System.Drawing.Size(800, 0);
            this.tableComboBox.Name = "tableComboBox";
            this.tableComboBox.Size = new System.Drawing.Size(229, 21);
            this.tableComboBox.TabIndex = 1;
            this.tableComboBox.SelectedIndexChanged += new System.EventHandler(this.tableComboBox_SelectedIndexChanged);
            this.tableComboBox.EnabledChanged += new System.EventHandler(this.ComboBoxEnabledChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.mappingsdataGridView);
            this.groupBox3.Controls.Add(this.mappingsToolStrip);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(796, 159);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Performed Mappings";
            // 
            // mappingsdataGridView
            // 
            this.mappingsdataGridView.AllowUserToAddRows = false;
            this.mappingsdataGridView.AllowUserToDeleteRows = false;
            this.mappingsdataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mappingsdataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.COLUMN,
            this.COMP,
            this.DESCRIPTION,
            this.MAP_ID_COLUMN,
            this.KeyColumn});
            this.mappingsdataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mappingsdataGridView.Location = new System.Drawing.Point(3, 54);
            this.mappingsdataGridView.MultiSelect = false;
            this.mappingsdataGridView.Name = "mappingsdataGridView";
            this.mappingsdataGridView.ReadOnly = true;
            this.mappingsdataGridView.RowHeadersVisible = false;
            this.mappingsdataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mappingsdataGridView.Size = new System.Drawing.Size(790, 102);
            this.mappingsdataGridView.StandardTab = true;
            this.mappingsdataGridView.TabIndex = 11;
            this.mappingsdataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mappingsdataGridView_CellContentClick);
            this.mappingsdataGridView.SelectionChanged += new System.EventHandler(this.mappingsdataGridView_ChangeSelection);
            // 
            // COLUMN
            // 
            this.COLUMN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.COLUMN.FillWeight = 30F;
            this.COLUMN.HeaderText = "Dataset Columns";
            this.COLUMN.Name = "COLUMN";
            this.COLUMN.ReadOnly = true;
            // 
            // COMP
            // 
            this.COMP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.COMP.FillWeight = 30F;
            this.COMP.HeaderText = "DSD Components";
            this.COMP.Name = "COMP";
            this.COMP.ReadOnly = true;
            // 
            // DESCRIPTION
            // 
            this.DESCRIPTION.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DESCRIPTION.FillWeight = 40F;
            this.DESCRIPTION.HeaderText = "Description";
            this.DESCRIPTION.Name = "DESCRIPTION";
            this.DESCRIPTION.ReadOnly = true;
            // 
            // MAP_ID_COLUMN
            // 
            this.MAP_ID_COLUMN.HeaderText = "MAP_ID";
            this.MAP_ID_COLUMN.Name = "MAP_ID_COLUMN";
            this.MAP_ID_COLUMN.ReadOnly = true;
            this.MAP_ID_COLUMN.Visible = false;
            // 
            // KeyColumn
            // 
            this.KeyColumn.HeaderText = "Key";
            this.KeyColumn.Name = "KeyColumn";
            this.KeyColumn.ReadOnly = true;
            this.KeyColumn.Visible = false;
            // 
            // mappingsToolStrip
            // 
            this.mappingsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mappingsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewMappingButton,
            this.removeMappingButton1,
            this.viewMappedDataButton,
            this.defaultValueButton});
            this.mappingsToolStrip.Location = new System.Drawing.Point(3, 16);
            this.mappingsToolStrip.Name = "mappingsToolStrip";
            this.mappingsToolStrip.Size = new System.Drawing.Size(790, 38);
            this.mappingsToolStrip.TabIndex = 1;
            this.mappingsToolStrip.Text = "toolStrip1";
            // 
            // viewMappingButton
            // 
            this.viewMappingButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.viewMappingButton.Image = global::org.ralralor.ma.Properties.Resources.view;
            this.viewMappingButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.viewMappingButton.Name = "viewMappingButton";
            this.viewMappingButton.Size = new System.Drawing.Size(158, 35);
            this.viewMappingButton.Text = "View mapping/Transcoding";
            this.viewMappingButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.viewMappingButton.Click += new System.EventHandler(this.transcodingToolStripButton_Click);
            // 
            // removeMappingButton1
            // 
            this.removeMappingButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.removeMappingButton1.AutoToolTip = false;
            this.removeMappingButton1.Image = global::org.ralralor.ma.Properties.Resources.remove;
            this.removeMappingButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeMappingButton1.Name = "removeMappingButton1";
            this.removeMappingButton1.Size = new System.Drawing.Size(105, 35);
            this.removeMappingButton1.Text = "Remove Mapping";
            this.removeMappingButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.removeMappingButton1.ToolTipText = "Remove Mapping";
            this.removeMappingButton1.Click += new System.EventHandler(this.removeMappingButton1_Click);
            // 
            // viewMappedDataButton
            // 
            this.viewMappedDataButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.viewMappedDataButton.Enabled = false;
            this.viewMappedDataButton.Image = global::org.ralralor.ma.Properties.Resources.view;
            this.viewMappedDataButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.viewMappedDataButton.Name = "viewMappedDataButton";
            this.viewMappedDataButton.Size = new System.Drawing.Size(110, 35);
            this.viewMappedDataButton.Text = "View mapped Data";
            this.viewMappedDataButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.viewMappedDataButton.Click += new System.EventHandler(this.viewMappedDataButton_Click);
            // 
            // defaultValueButton
            // 
            this.defaultValueButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.defaultValueButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.defaultValueButton.Enabled = false;
            this.defaultValueButton.Image = global::org.ralralor.ma.Properties.Resources.attribute;
            this.defaultValueButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.defaultValueButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.defaultValueButton.Name = "defaultValueButton";
            this.defaultValueButton.Size = new System.Drawing.Size(81, 35);
            this.defaultValueButton.Tag = "Default Value";
            this.defaultValueButton.Text = "Default Value";
            this.defaultValueButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.defaultValueButton.ToolTipText = "Default Value";
            this.defaultValueButton.Click += new System.EventHandler(this.defaultValueButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CancelButton.Location = new System.Drawing.Point(241, 565);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(100, 23);
            this.CancelButton.TabIndex = 13;
            this.CancelButton.Text = "Close";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.saveButton.Location = new System.Drawing.Point(135, 565);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(100, 23);
            this.saveButton.TabIndex = 12;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipTitle = "Mapping";
            // 
            // localCodesBackgroundWorker
            // 
            this.localCodesBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.localCodesBackgroundWorker_DoWork);
            this.localCodesBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.localCodesBackgroundWorker_RunWorkerCompleted);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.splitContainer1.Location = new System.Drawing.Point(-1, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel4);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer1.Size = new System.Drawing.Size(796, 556);
            this.splitContainer1.SplitterDistance = 393;
            this.splitContainer1.TabIndex = 32;
            // 
            // updatedStatusButton
            // 
            this.updatedStatusButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.updatedStatusButton.Location = new System.Drawing.Point(347, 565);
            this.updatedStatusButton.Name = "updatedStatusButton";
            this.updatedStatusButton.Size = new System.Drawing.Size(100, 23);
            this.updatedStatusButton.TabIndex = 33;
            this.updatedStatusButton.Text = "Updated Status";
            this.updatedStatusButton.UseVisualStyleBackColor = true;
            this.updatedStatusButton.Click += new System.EventHandler(this.updatedStatusButton_Click);
            // 
            // lastUpdatedButton
            // 
            this.lastUpdatedButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lastUpdatedButton.Location = new System.Drawing.Point(453, 565);
            this.lastUpdatedButton.Name = "lastUpdatedButton";
            this.lastUpdatedButton.Size = new System.Drawing.Size(100, 23);
            this.lastUpdatedButton.TabIndex = 34;
            this.lastUpdatedButton.Text = "Last Updated";
            this.lastUpdatedButton.UseVisualStyleBackColor = true;
            this.lastUpdatedButton.Click += new System.EventHandler(this.lastUpdatedButton_Click);
            // 
            // tableAdapterManager
            // 
            this.tableAdapterManager.ARTEFACT1TableAdapter = null;
            this.tableAdapterManager.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager.CATEGORY_SCHEMETableAdapter = null;
            this.tableAdapterManager.CATEGORYTableAdapter = null;
            this.tableAdapterManager.CODELISTTableAdapter = null;
            this.tableAdapterManager.COM_COL_MAPPING_COLUMNTableAdapter = null;
            this.tableAdapterManager.COM_COL_MAPPING_COMPONENTTableAdapter = null;
            this.tableAdapterManager.COMPONENT_CONSTANT_MAPPINGTableAdapter = null;
            this.tableAdapterManager.COMPONENT_MAPPINGTableAdapter = null;
            this.tableAdapterManager.COMPONENTTableAdapter = null;
            this.tableAdapterManager.CONCEPT_SCHEMETableAdapter = null;
            this.tableAdapterManager.CONCEPTTableAdapter = null;
            this.tableAdapterManager.Connection = null;
            this.tableAdapterManager.CONNECTION_CATEGORYTableAdapter = null;
            this.tableAdapterManager.CONNECTIONTableAdapter = null;
            this.tableAdapterManager.DATAFLOWTableAdapter = null;
            this.tableAdapterManager.DATASET_COLUMNTableAdapter = null;
            this.tableAdapterManager.DATASETTableAdapter = null;
            this.tableAdapterManager.DSD_CODETableAdapter = null;
            this.tableAdapterManager.DSDTableAdapter = null;
            this.tableAdapterManager.I18NISED_LOCALISEDTableAdapter = null;
            this.tableAdapterManager.ITEM_DESC_MAPTableAdapter = null;
            this.tableAdapterManager.ItemSetTableAdapter = null;
            this.tableAdapterManager.ITEMTableAdapter = null;
            this.tableAdapterManager.LOCAL_CODETableAdapter = null;
            this.tableAdapterManager.LOCAL_COLUMNTableAdapter = null;
            this.tableAdapterManager.LOCAL_TABLETableAdapter = null;
            this.tableAdapterManager.LOCALISED_STRINGTableAdapter = null;
            this.tableAdapterManager.MAP_SET_DATAFLOWTableAdapter = null;
            this.tableAdapterManager.MAPPING_SETTableAdapter = null;
            this.tableAdapterManager.TRANSCODING_CODELISTTableAdapter = null;
            this.tableAdapterManager.TRANSCODING_RULE_DSD_CODETableAdapter = null;
            this.tableAdapterManager.TRANSCODING_RULE_LOCAL_CODETableAdapter = null;
            this.tableAdapterManager.TRANSCODING_RULETableAdapter = null;
            this.tableAdapterManager.TRANSCODINGTableAdapter = null;
            this.tableAdapterManager.UpdateOrder = TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            // 
            // isReportingPeriod
            // 
            this.isReportingPeriod.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.isReportingPeriod.AutoSize = true;
            this.isReportingPeriod.Location = new System.Drawing.Point(559, 568);
            this.isReportingPeriod.Name = "isReportingPeriod";
            this.isReportingPeriod.Size = new System.Drawing.Size(116, 17);
            this.isReportingPeriod.TabIndex = 35;
            this.isReportingPeriod.Text = "Is Reporting Period";
            this.isReportingPeriod.UseVisualStyleBackColor = true;
            this.isReportingPeriod.CheckedChanged += new System.EventHandler(this.isReportingPeriod_CheckedChanged);
            // 
            // MappingUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(this.isReportingPeriod);
            this.Controls.Add(this.updatedStatusButton);
            this.Controls.Add(this.lastUpdatedButton);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.CancelButton);
            this.Name = "MappingUC";
            this.Size = new System.Drawing.Size(798, 595);
            this.Load += new System.EventHandler(this.MappingUC_Load);
            this.Resize += new System.EventHandler(this.MappingUC_Resize);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.MappingUC_Validating);
            this.newMapPerformedMappingsGrpBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.newMappingMappingsOverviewSetDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maStoreDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newMappingDsdComponentsSetBindingSource)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.dsdGroupBox.ResumeLayout(false);
            this.toolStripContainer2.ContentPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.PerformLayout();
            this.toolStripContainer2.ResumeLayout(false);
            this.toolStripContainer2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsdDataGridView)).EndInit();
            this.componentsContextMenuStrip.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.newMapDatasetGrpBox.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newMappingDatasetComponentsSetDataGridView)).EndInit();
            this.columnContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.newMappingDatasetComponentsSetBindingSource)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dSDSetBindingSource)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mappingsdataGridView)).EndInit();
            this.mappingsToolStrip.ResumeLayout(false);
            this.mappingsToolStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

using Ralralor.Sri.MappingStoreRetrieval.Extensions;

namespace org.ralralor.ma.gui {
	public class structurePanel : System.Windows.Forms.UserControl {
		private readonly org.ralralor.ma.Builder.CategorisationFromNodeTagBuilder _categorisationFromNodeTagBuilder;

		private readonly org.ralralor.ma.Manager.CategorisationManager _categorisationManager;

		private readonly Ralralor.Sri.MappingStore.Store.Engine.MaintainableRefRetrieverEngine _maintainableRefRetriever;

		private readonly org.ralralor.ma.Manager.StructurePanelManager _manager;

		private readonly Ralralor.Sri.MappingStoreRetrieval.Manager.Database _mappingStoreDatabase;

		private readonly org.ralralor.ma.gui.userControls.structure.StructureRetrievalManager _retrievalManager;

		private readonly MainForm mainForm;

		private readonly System.ComponentModel.BackgroundWorker _dsdRemoveWork;

		private readonly org.ralralor.ma.Controller.FileSystemController _fileSystemController = new
			global::org.ralralor.ma.Controller.FileSystemController();

		private readonly org.ralralor.ma.gui.userControls.structure.StructureInfoBuilder _infoBuilder = new global::org.ralralor.ma.gui.userControls.structure.StructureInfoBuilder();

		private global::System.Action _displayAction;

		private global::System.Windows.Forms.UserControl currentVisibleSelection;

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.Panel mainStrPanel;

		private global::System.Windows.Forms.TableLayoutPanel mainStrTableLayoutPanel;

		private global::System.Windows.Forms.ToolStripContainer mainStrCatSchToolStripContainer;

		private global::System.Windows.Forms.TreeView mainStrCatSchtreeView;

		private global::System.Windows.Forms.ToolStrip mainStrCatSchToolStrip;

		private global::System.Windows.Forms.ToolStripLabel mainStrCatSchToolStripLabel;

		private global::System.Windows.Forms.ToolStripDropDownButton mainStrCatSchAddDropDownButton;

		private global::System.Windows.Forms.ToolStripButton mainStrCatSchRemoveButton;

		private global::System.Windows.Forms.ToolStripContainer mainStrDsdsToolStripContainer1;

		private global::System.Windows.Forms.DataGridView mainStrDsdsDataGridView;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn mainStrDsdsIdColumn;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn mainStrDsdsAgencyColumn;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn mainStrDsdsVerColumn;

		private global::System.Windows.Forms.ToolStrip mainStrDsdsToolStrip;

		private global::System.Windows.Forms.ToolStripLabel mainStrDsdsToolStripLabel;

		private global::System.Windows.Forms.ToolStripButton mainStrDsdsAddButton;

		private global::System.Windows.Forms.ToolStripButton mainStrDsdsRemButton;

		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		private global::System.Windows.Forms.ToolStripContainer toolStripContainer1;

		private global::System.Windows.Forms.ToolStrip toolStrip1;

		private global::System.Windows.Forms.ToolStripLabel toolStripLabel1;

		private global::System.Windows.Forms.ToolStripDropDownButton addStructurebutton;

		private global::System.Windows.Forms.ToolStripButton removeToolStripButton;

		private global::System.Windows.Forms.ToolStripContainer toolStripContainer2;

		private global::System.Windows.Forms.DataGridView dsdGridVIew;

		private global::System.Windows.Forms.ToolStrip toolStrip2;

		private global::System.Windows.Forms.ToolStripLabel toolStripLabel2;

		private global::System.Windows.Forms.ToolStripContainer mainStrComponenteToolStripContainer;

		private global::System.Windows.Forms.DataGridView componentDataGridView;

		private global::System.Windows.Forms.ToolStrip mainStrComponentsToolStrip;

		private global::System.Windows.Forms.ToolStripLabel mainStrCompLabel;

		private global::System.Windows.Forms.BindingSource bindingSource1;

		private MaStoreDataSet maStoreDataSet;

		private org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.CategorySchemeSetTableAdapter
			categorySchemeSetTableAdapter;

		private global::System.Windows.Forms.BindingSource categorySource;

		private org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.CategorySetTableAdapter
			categorySetTableAdapter;

		private global::System.Windows.Forms.BindingSource dataflowBindingSource;

		private org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.DataflowSetTableAdapter
			dataflowSetTableAdapter;

		private global::System.Windows.Forms.BindingSource artefactSource;

		private global::System.Windows.Forms.BindingSource itemSource;

		private org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.ITEMTableAdapter
			iTEMTableAdapter;

		private org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.ItemSetTableAdapter
			itemSetTableAdapter;

		private global::System.Windows.Forms.GroupBox selectedGroupBox;

		private global::System.Windows.Forms.SplitContainer selectedSplitContainer;

		private global::Ralralor.Ma.Ui.Controls.ObjectInformation artefactInformation1;

		private global::System.Windows.Forms.BindingSource dSDSetBindingSource;

		private global::System.Windows.Forms.BindingSource fKDSDSetComponentSetBindingSource;

		private org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.DSDSetTableAdapter
			dSDSetTableAdapter;

		private org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.ComponentSetTableAdapter
			componentSetTableAdapter;

		private global::System.Windows.Forms.BindingSource itemSet_ItemNameDescriptionSet;

		private org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.ItemNameDescriptionTableAdapter
			itemNameDescriptionTableAdapter;

		private global::System.Windows.Forms.BindingSource artefactNameDescriptionBindingSource;

		private org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.ArtefactNameDescriptionSetTableAdapter
			artefactNameDescriptionSetTableAdapter;

		private global::System.Windows.Forms.BindingSource dsdNameDescriptionBindingSource;

		private global::System.Windows.Forms.BindingSource codelistSetBindingSource;

		private org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.CodelistSetTableAdapter
			codelistSetTableAdapter;

		private global::System.Windows.Forms.BindingSource codeSetBindingSource;

		private global::System.Windows.Forms.BindingSource codelistNameSetBindingSource;

		private org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.CodeSetTableAdapter
			codeSetTableAdapter;

		private global::System.Windows.Forms.ImageList imageList1;

		private global::System.Windows.Forms.Button showDetailsButton;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn1;

		private global::System.Windows.Forms.DataGridViewImageColumn componentTypeImage;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn tYPEDataGridViewTextBoxColumn;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn CL_ID;

		private global::System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;

		private global::System.Windows.Forms.ContextMenuStrip componentContextMenuStrip;

		private global::System.Windows.Forms.ToolStripMenuItem componentInformationToolStripMenuItem;

		private global::System.ComponentModel.BackgroundWorker fillTablesBackgroundWorker;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;

		private global::System.Windows.Forms.ToolStripMenuItem addCategoryToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem addDataflowToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem addCategorySchemeToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripButton removeDsdToolStripButton;

		private global::System.ComponentModel.BackgroundWorker importBackgroundWorker;

		private global::System.Windows.Forms.SplitContainer splitContainer1;

		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

		private global::org.ralralor.ma.gui.userControls.structure.Tree.MaintainStructureTree categoryTree1;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn aGENCYDataGridViewTextBoxColumn;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn vERSIONDataGridViewTextBoxColumn;

		private global::System.Windows.Forms.DataGridViewTextBoxColumn dSDIDDataGridViewTextBoxColumn;

		private global::System.Windows.Forms.ToolStripButton toolStripEditButton;

		private global::System.Windows.Forms.ContextMenuStrip contextMenuTree;

		private global::System.Windows.Forms.ToolStripMenuItem viewEditToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem addCategoryToolStripMenuItem1;

		private global::System.Windows.Forms.ToolStripMenuItem addDataflowToolStripMenuItem1;

		private global::System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem manageAttachedCategoriesToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripButton manageAttachedCategories;

		public structurePanel(MainForm mainForm) {
			InitializeComponent();
			org.ralralor.ma.Extension.BindingSourceExtension.FollowParentRow(fKDSDSetComponentSetBindingSource, "FK_DSDSet_ComponentSet");
			org.ralralor.ma.Extension.BindingSourceExtension.FollowParentRow(codelistSetBindingSource, "DSDSet_CodelistSet");
			org.ralralor.ma.Extension.BindingSourceExtension.FollowParentRow(codeSetBindingSource, "FK_CodelistSet_CodeSet");
			// Mono adds bound rows without RowsAdded and draws no image for an empty cell.
			componentDataGridView.DataBindingComplete += (sender, e) => {
				foreach (global::System.Windows.Forms.DataGridViewRow row in componentDataGridView.Rows) {
					row.Cells[componentTypeImage.Index].Value = componentTypeImage.Image;
				}

				componentDataGridView_RowsAdded(sender, new global::System.Windows.Forms.DataGridViewRowsAddedEventArgs(0, componentDataGridView.Rows.Count));
			};
			this.mainForm = mainForm;
			Categories = new global::System.Data.DataTable();
			initiliaseTableAdapters();
			fillTables();
			org.ralralor.ma.helpers.LanguageHelper.CurrentLanguageChanged += new global::System.EventHandler(LanguageHelper_CurrentLanguageChanged);
			Disposed += new global::System.EventHandler(structurePanel_Disposed);
			categoryTree1.CategoryContextMenuStrip = contextMenuTree;
			categoryTree1.DataFlowContextMenuStrip = contextMenuTree;
			categoryTree1.CategorySchemeContextMenuStrip = contextMenuTree;
			var container = new org.ralralor.ma.Manager.PluginManager();
			_mappingStoreDatabase = container.GetInstance<Ralralor.Sri.MappingStoreRetrieval.Manager.Database
				>();
			_categorisationManager = new org.ralralor.ma.Manager.CategorisationManager(_mappingStoreDatabase
				);
			_retrievalManager = container.GetInstance<org.ralralor.ma.gui.userControls.structure.StructureRetrievalManager
				>();
			_categorisationFromNodeTagBuilder = container.GetInstance<org.ralralor.ma.Builder.CategorisationFromNodeTagBuilder
				>();
			_manager = new org.ralralor.ma.Manager.StructurePanelManager();
			categoryTree1.TreePopulateCompleted += (sender, args) => categoryTree1.Enabled =
				true;
			_maintainableRefRetriever = container.GetInstance<Ralralor.Sri.MappingStore.Store.Engine.MaintainableRefRetrieverEngine
				>();
			_dsdRemoveWork = new global::System.ComponentModel.BackgroundWorker();
			_dsdRemoveWork.DoWork += new global::System.ComponentModel.DoWorkEventHandler(DsdRemoveWorkOnDoWork);
			_dsdRemoveWork.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(DsdRemoveWorkOnRunWorkerCompleted);
		}

		public global::System.Data.DataTable Categories {
			get;
			set;
		}

		private void AddCategory(global::System.Windows.Forms.TreeNode parentNode) {
			if (org.ralralor.ma.helpers.SecuritySystem.UserType != org.ralralor.ma.helpers.UserTypes.Administrator) {
				return;
			}

			using (org.ralralor.ma.gui.Dialogs.CategoryDialog categoryDialog = new global::org.ralralor.ma.gui.Dialogs.CategoryDialog()) {
				categoryDialog.MaStore = maStoreDataSet;
				var nodeTag = parentNode.Tag as org.ralralor.ma.gui.userControls.structure.Tree.NodeTag;
				if (nodeTag != null) {
					var unused = nodeTag.SdmxObject;
					switch (nodeTag.NodeType) {
						case org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType.CategoryScheme:
							categoryDialog.CategorySchemeSetRow = nodeTag;
							break;
						case org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType.Category:
							categoryDialog.ParentCategorySetRow = nodeTag;
							break;
						default:
							return;
					}

					if (categoryDialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK) {
						categoryTree1.AddCategory(categoryDialog.NodeTag, parentNode);
						manageAttachedCategories.Enabled = false;
					}
				}
			}
		}

		private void addCategorySchemeToolStripMenuItem_Click(object sender, global::System.EventArgs e) {
			if (org.ralralor.ma.helpers.SecuritySystem.UserType != org.ralralor.ma.helpers.UserTypes.Administrator) {
				return;
			}

			org.ralralor.ma.gui.Dialogs.CategorySchemeDialog categorySchemeDialog = new global::org.ralralor.ma.gui.Dialogs.CategorySchemeDialog();
			if (categorySchemeDialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK) {
				org.ralralor.ma.gui.userControls.structure.Tree.NodeTag categorySchemeRow = categorySchemeDialog.NodeTag;
				categoryTree1.AddCategoryScheme(categorySchemeRow);
				manageAttachedCategories.Enabled = false;
			}
		}

		private void addCategoryToolStripMenuItem_Click(object sender, global::System.EventArgs e) {
			if (org.ralralor.ma.helpers.SecuritySystem.UserType != org.ralralor.ma.helpers.UserTypes.Administrator) {
				return;
			}

			if (categoryTree1.SelectedNode != null) {
				AddCategory(categoryTree1.SelectedNode);
			}
		}

		private void addCategoryToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
			var eventArgs = (org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeClickEventArgs)contextMenuTree.Tag;
			AddCategory(eventArgs.Node);
		}

		private void AddDataflow(global::System.Windows.Forms.TreeNode parentNode) {
			if (org.ralralor.ma.helpers.SecuritySystem.UserType != org.ralralor.ma.helpers.UserTypes.Administrator) {
				return;
			}

			if (maStoreDataSet.DSDSet.Select("IS_FINAL = 1").Length == 0) {
				global::System.Windows.Forms.MessageBox.Show("No 'Final' DSD found. Please import DSD before adding importing any dataflow."
					, "Error", global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Hand
					);

				return;
			}

			var node = parentNode as global::System.Windows.Forms.TreeNode;
			if (node == null) {
				return;
			}

			var nodeData = node.Tag as org.ralralor.ma.gui.userControls.structure.Tree.NodeTag;
			if (nodeData == null) {
				return;
			}

			using (org.ralralor.ma.gui.Dialogs.DataflowDialog dataflowDialog = new global::org.ralralor.ma.gui.Dialogs.DataflowDialog()) {
				dataflowDialog.MaStore = maStoreDataSet;
				dataflowDialog.DsdTable = maStoreDataSet.DSDSet;
				dataflowDialog.CategorySetRow = nodeData;
				if (dataflowDialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK) {
					org.ralralor.ma.gui.userControls.structure.Tree.NodeTag dataflowNode = dataflowDialog.DataflowSetRow;
					var dataflow = (Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure.IDataflowMutableObject
						)dataflowNode.SdmxObject;
					EditButtonEnable(dataflow);
					categoryTree1.AddDataflow(dataflowNode, node);
					manageAttachedCategories.Enabled = true;
				}
			}
		}

		private void addDataflowToolStripMenuItem_Click(object sender, global::System.EventArgs e) {
			AddDataflow(categoryTree1.SelectedNode);
		}

		private void addDataflowToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
			var eventArgs = (org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeClickEventArgs)contextMenuTree.Tag;
			AddDataflow(eventArgs.Node);
		}

		private void AddResumeSelectedPanel() {
			if (currentVisibleSelection != null) {
				currentVisibleSelection.Dock = global::System.Windows.Forms.DockStyle.Fill;
				currentVisibleSelection.AutoSize = true;
				currentVisibleSelection.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowOnly;
				selectedSplitContainer.Panel2.Controls.Add(currentVisibleSelection);
			}

			selectedSplitContainer.PerformLayout();
			selectedSplitContainer.ResumeLayout(false);
			ChangeShowDetailsButtonState();
		}

		private void AddStructure(object sender, global::System.EventArgs e) {
			if (!DesignMode) {
				global::System.Windows.Forms.OpenFileDialog openFileDialog = new global::System.Windows.Forms.OpenFileDialog
					();
				openFileDialog.CheckFileExists = true;
				openFileDialog.Filter = "SDMX-ML Files|*.xml";
				if (openFileDialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK) {
					mainForm.StartProgressBar("Importing structural information from SDMX-ML file " + openFileDialog
						.FileName, -1);
					artefactInformation1.Visible = false;
					try {
						importBackgroundWorker.RunWorkerAsync(openFileDialog.FileName);
					}
					catch (global::System.Exception exception) {
						global::System.Windows.Forms.MessageBox.Show("Error: while trying to read " + openFileDialog.FileName
							 + ": " + exception.Message);
						global::System.Console.Write(exception.StackTrace);
						mainForm.StopProgressBar();
						SuspendClearSelectedPanel();
						AddResumeSelectedPanel();
					}
				}

				openFileDialog.Dispose();
			}
		}

		private void categoryTree1_NodeClick(object sender, org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeClickEventArgs
			 args) {
			if (org.ralralor.ma.helpers.SecuritySystem.UserType != org.ralralor.ma.helpers.UserTypes.Administrator) {
				return;
			}

			if (args.Button == global::System.Windows.Forms.MouseButtons.Right) {
				contextMenuTree.Tag = args;
				viewEditToolStripMenuItem.Enabled = args.NodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
					.Category;
				if (args.NodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType.Dataflow) {
					var df = (Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure.IDataflowMutableObject
						)args.NodeTag.SdmxObject;
					viewEditToolStripMenuItem.Enabled = df.FinalStructure == null || !df.FinalStructure.IsTrue;
				}

				addDataflowToolStripMenuItem1.Enabled = args.NodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
					.Category;
				addCategoryToolStripMenuItem1.Enabled = args.NodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
					.Category;
				removeToolStripMenuItem.Enabled = args.NodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
					.Category || args.NodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
					.Dataflow || args.NodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
					.CategoryScheme;
				manageAttachedCategoriesToolStripMenuItem.Enabled = args.NodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
					.Dataflow;
			}
			else {
				toolStripEditButton.Enabled = args.NodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
					.Category;
				manageAttachedCategories.Enabled = args.NodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
					.Dataflow;
				if (args.NodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType.Dataflow) {
					if (args.Node.IsSelected) {
						args.Node.TreeView.SelectedNode = null;
						args.Node.TreeView.SelectedNode = args.Node;
					}

					var dataflow = (Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure.IDataflowMutableObject
						)args.NodeTag.SdmxObject;
					EditButtonEnable(dataflow);
				}
			}
		}

		private void ChangeShowDetailsButtonState() {
			if (currentVisibleSelection == null) {
				showDetailsButton.Enabled = false;
				showDetailsButton.Text = "No Details";
				selectedSplitContainer.Panel2Collapsed = true;
				return;
			}

			showDetailsButton.Enabled = true;
			if (selectedSplitContainer.Panel2Collapsed) {
				showDetailsButton.Text = "Show Details";
			}
			else {
				showDetailsButton.Text = "Hide Details";
			}
		}

        /// <summary>
		///     Removes the current visible selection.
		/// </summary>
		private void ClearCurrentVisibleSelection() {
			if (currentVisibleSelection != null) {
				selectedSplitContainer.Panel2.Controls.Remove(currentVisibleSelection);
				currentVisibleSelection.Dispose();
				currentVisibleSelection = null;
				if (selectedSplitContainer.Panel2.Controls.Count > 0) {
					_log.ErrorFormat("LEAK Control :{0}", selectedSplitContainer.Panel2.Controls[0].Name);
				}
			}
		}

		private void ClearDetails() {
			artefactInformation1.Clear();
			selectedGroupBox.Text = "Nothing selected";
			showDetailsButton.Enabled = false;
			showDetailsButton.Text = "No Details";
			selectedSplitContainer.Panel2Collapsed = true;
			ClearCurrentVisibleSelection();
		}

		private void componentDataGridView_CellClick(object sender, global::System.Windows.Forms.DataGridViewCellEventArgs
			 e) {
			var selectedCodelistId = componentDataGridView.CurrentRow.Cells["CL_ID"].Value;
			if (selectedCodelistId != null && selectedCodelistId != global::System.DBNull.Value) {
				showCodelistSelected((long)selectedCodelistId);
				return;
			}

			showCodelistSelected(-1);
		}

		private void componentDataGridView_RowsAdded(object sender, global::System.Windows.Forms.DataGridViewRowsAddedEventArgs
			 e) {
			if (!DesignMode) {
				int end = e.RowIndex + e.RowCount;
				for (int x = e.RowIndex; x < end; x++) {
					var tooltip = (string)componentDataGridView[tYPEDataGridViewTextBoxColumn.Index, x].Value;
					componentDataGridView[componentTypeImage.Index, x].ToolTipText = tooltip;
					if (tooltip.Equals("Attribute")) {
						componentDataGridView[componentTypeImage.Index, x].Value = global::org.ralralor.ma.Properties.Resources.attr;
					}
					else if (tooltip.Contains("Measure")) {
						componentDataGridView[componentTypeImage.Index, x].Value = global::org.ralralor.ma.Properties.Resources.measure;
					}
					else if (tooltip.Equals("TimeDimension")) {
						componentDataGridView[componentTypeImage.Index, x].Value = global::org.ralralor.ma.Properties.Resources.time;
					}
				}
			}
		}

		private void componentInformationToolStripMenuItem_Click(object sender, global::System.EventArgs e) {
			if (componentDataGridView.SelectedRows.Count == 1) {
				var selectedSetRow = (MaStoreDataSet.ComponentSetRow)((global::System.Data.DataRowView
					)fKDSDSetComponentSetBindingSource.Current).Row;
				MaStoreDataSet.DSDSetRow dsdRow = selectedSetRow.DSDSetRow;
				var maintainableRefObject = new Org.Sdmxsource.Sdmx.Util.Objects.Reference.MaintainableRefObjectImpl
					(dsdRow.AGENCY, dsdRow.ID, dsdRow.VERSION);
				string componentId = selectedSetRow.ID;
				var componentInformationInfo = new org.ralralor.ma.gui.userControls.structure.ComponentInformationInfo
					(maintainableRefObject, componentId, _retrievalManager);

				using (var dialog = new org.ralralor.ma.gui.Dialogs.ComponentInformation(componentInformationInfo
					)) {
					dialog.ShowDialog();
				}
			}
		}

		private void DeleteAllNodesWithDataFlow(long dfid) {
			DeleteAllNodesWithDataFlow(dfid, categoryTree1.Nodes);
		}

		private void DeleteAllNodesWithDataFlow(long dfid, global::System.Windows.Forms.TreeNodeCollection
			 nodes) {
			var nodesToRemove = new global::System.Collections.Generic.List<global::System.Windows.Forms.TreeNode
				>();
			foreach (global::System.Windows.Forms.TreeNode node in nodes) {
				var nodeTag = node.Tag as org.ralralor.ma.gui.userControls.structure.Tree.NodeTag;
				if (nodeTag != null && nodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
					.Dataflow && nodeTag.SystemId == dfid) {
					nodesToRemove.Add(node);
				}
				else {
					DeleteAllNodesWithDataFlow(dfid, node.Nodes);
				}
			}

			foreach (var node in nodesToRemove) {
				categoryTree1.RemoveNode(node);
			}
		}

		private bool DeleteCategorisation(org.ralralor.ma.gui.userControls.structure.Tree.NodeTag dataflowRow, Ralralor.Sri.MappingStoreRetrieval.Manager.Database
			 database) {
			_manager.DeleteCategorisation(dataflowRow.Parent.SystemId, dataflowRow.SystemId, database);
			return true;
		}

		private void DisplayCategoryInformation(org.ralralor.ma.gui.userControls.structure.Tree.NodeTag nodeTag) {
			Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base.INameableMutableObject mutableObject = (Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base.INameableMutableObject
				)nodeTag.SdmxObject;
			DisplayInformationNameable(mutableObject);
		}

		private void DisplayCategorySchemeInfo(org.ralralor.ma.gui.userControls.structure.Tree.NodeTag nodeTag) {
			Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategorySchemeMutableObject
				 mutableObject = _retrievalManager.GetStructure<Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategorySchemeMutableObject
				>(nodeTag);
			DisplayInformation<Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategoryMutableObject>(mutableObject);
		}

		private void DisplayDataflowInformation(org.ralralor.ma.gui.userControls.structure.Tree.NodeTag nodeTag) {
			Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure.IDataflowMutableObject mutableObject
				 = _retrievalManager.GetStructure<Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure.IDataflowMutableObject
				>(nodeTag);
			DisplayInformation(mutableObject);
		}

		private void DisplayDsd(MaStoreDataSet.DSDSetRow dsdSetRow) {
			Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure.IDataStructureMutableObject mutableObject
				 = _retrievalManager.GetStructure<Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure.IDataStructureMutableObject
				>(new Org.Sdmxsource.Sdmx.Util.Objects.Reference.MaintainableRefObjectImpl(dsdSetRow
				.AGENCY, dsdSetRow.ID, dsdSetRow.VERSION));
			DisplayInformation(mutableObject);
		}

		/// <summary>
		///     Displays the information.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="mutableObject">The mutable object.</param>
		private void DisplayInformation<T>(T mutableObject) where T : Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base.IMaintainableMutableObject
			 {
			if (!mutableObject.IsDefault()) {
				global::System.Collections.Generic.IList<Ralralor.Ma.Ui.Controls.Model.PropertyCategory> categories = _infoBuilder
					.Build(mutableObject);
				artefactInformation1.DisplayProperties(categories);
			}
		}

		private void DisplayInformation<T>(Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base.IItemSchemeMutableObject
			<T> mutableObject) where T : Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base.IItemMutableObject {
			if (!mutableObject.IsDefault()) {
				global::System.Collections.Generic.IList<Ralralor.Ma.Ui.Controls.Model.PropertyCategory> categories = _infoBuilder
					.Build(mutableObject);
				artefactInformation1.DisplayProperties(categories);
			}
		}

		/// <summary>
		///     Displays the information.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="mutableObject">The mutable object.</param>
		private void DisplayInformationNameable<T>(T mutableObject) where T : Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base.INameableMutableObject
			 {
			if (!mutableObject.IsDefault()) {
				global::System.Collections.Generic.IList<Ralralor.Ma.Ui.Controls.Model.PropertyCategory> categories = _infoBuilder
					.Build(mutableObject);
				artefactInformation1.DisplayProperties(categories);
			}
		}

		private void dsdGridVIew_DataError(object sender, global::System.Windows.Forms.DataGridViewDataErrorEventArgs e
			) {
			var grid = (global::System.Windows.Forms.DataGridView)sender;
			_log.ErrorFormat("----- Data error occurred with datagridview '{0}' at row '{1}' column '{2}'", grid.Name
				, e.RowIndex, e.ColumnIndex);
			_log.ErrorFormat("Context of the error {0}", e.Context);
			_log.Error(e.Exception.Message, e.Exception);
			try {
				grid[e.ColumnIndex, e.RowIndex].ErrorText = e.Exception.Message;
			}
			catch (global::System.Exception exception) {
				_log.Error("Could not set error text", exception);
			}

			e.ThrowException = false;
		}

		/// <summary>
		///     Dsds the grid V iew_ selection changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		private void dsdGridVIew_SelectionChanged(object sender, global::System.EventArgs e) {
			// if this is the designer return
			if (!DesignMode && sender.Equals(dsdGridVIew) && dsdGridVIew.DataSource != null) {
				if (((global::System.Windows.Forms.DataGridView)sender).SelectedRows.Count == 1) {
					if (((global::System.Windows.Forms.DataGridView)sender).CurrentCell.RowIndex != ((global::System.Windows.Forms.DataGridView
						)sender).SelectedRows[0].Cells[0].RowIndex) {
						((global::System.Windows.Forms.DataGridView)sender).CurrentCell = ((global::System.Windows.Forms.DataGridView
							)sender).SelectedRows[0].Cells[1];
					}

					showComponentsCodelist(true);
				}
				else {
					showComponentsCodelist(false);
					if (currentVisibleSelection is org.ralralor.ma.gui.DSDSelectedView) {
						SuspendClearSelectedPanel();
						AddResumeSelectedPanel();
					}
				}
			}
		}

		private void EditButtonEnable(Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base.IMaintainableMutableObject
			 dataflow) {
			toolStripEditButton.Enabled = (dataflow.FinalStructure == null || !dataflow.FinalStructure
				.IsTrue) && org.ralralor.ma.helpers.SecuritySystem.UserType == org.ralralor.ma.helpers.UserTypes
				.Administrator;
		}

		private void EditCategory(global::System.Windows.Forms.TreeNode treeNode) {
			using (org.ralralor.ma.gui.Dialogs.CategoryDialog categoryDialog = new global::org.ralralor.ma.gui.Dialogs.CategoryDialog()) {
				var nodeTag = treeNode.Tag as org.ralralor.ma.gui.userControls.structure.Tree.NodeTag;
				if (nodeTag != null) {
					categoryDialog.CategorySetRow = nodeTag;
					if (categoryDialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK) {
						categoryTree1.RefreshNode(treeNode);
						DisplayCategoryInformation(nodeTag);
					}
				}
			}
		}

		private void EditDataFlow(global::System.Windows.Forms.TreeNode treeNode) {
			if (org.ralralor.ma.helpers.SecuritySystem.UserType != org.ralralor.ma.helpers.UserTypes.Administrator) {
				return;
			}

			using (org.ralralor.ma.gui.Dialogs.DataflowDialog dataflowDialog = new global::org.ralralor.ma.gui.Dialogs.DataflowDialog()) {
				dataflowDialog.MaStore = maStoreDataSet;
				dataflowDialog.DsdTable = maStoreDataSet.DSDSet;
				var nodeTag = treeNode.Tag as org.ralralor.ma.gui.userControls.structure.Tree.NodeTag;
				if (nodeTag == null) {
					return;
				}

				var dataflow = nodeTag.SdmxObject as Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure.IDataflowMutableObject;
				if (dataflow == null) {
					return;
				}

				if (dataflow.FinalStructure != null && dataflow.FinalStructure.IsTrue) {
					return;
				}

				dataflowDialog.DataflowSetRow = nodeTag;
				if (dataflowDialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK) {
					EditButtonEnable(dataflow);
					categoryTree1.RefreshNode(treeNode);
					DisplayDataflowInformation(nodeTag);
				}
			}
		}

		private void fillTables() {
			try {
				SuspendClearSelectedPanel();
				SuspendBindings();
				mainForm.StartProgressBar("Loading structures from Mapping Store please wait", 15
					);
				showComponentsCodelist(false);
				dsdGridVIew.ClearSelection();
				dsdGridVIew.DataSource = null;
				categoryTree1.Enabled = false;
				categoryTree1.BeginBuildTreeAsync(org.ralralor.ma.helpers.LanguageHelper.CurrentLanguage
					);
				fillTablesBackgroundWorker.RunWorkerAsync();
			}
			catch (global::System.Exception fillTablesException)
{
				global::System.Windows.Forms.MessageBox.Show("An error occured while trying to load the SDMX structural information from Mapping Store. The error message is :\r\n"
					 + fillTablesException.Message, "Error", global::System.Windows.Forms.MessageBoxButtons
					.OK, global::System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		private void fillTablesBackgroundWorker_DoWork(object sender, global::System.ComponentModel.DoWorkEventArgs e
			) {
			global::System.Data.Common.DbConnection connection = null;
			try {
				connection = org.ralralor.ma.store.maTableAdapters.MaGuiDataAdapterFactory.Connection;
				if ((connection.State & global::System.Data.ConnectionState.Open) != global::System.Data.ConnectionState
					.Open) {
					connection.Open();
				}

				int totalProgress = 0;
				const int progressStep = 10;
				fillTablesBackgroundWorker.ReportProgress(totalProgress += progressStep);
				maStoreDataSet.ComponentSet.Clear();
				dSDSetTableAdapter.Fill(maStoreDataSet.DSDSet);
				fillTablesBackgroundWorker.ReportProgress(totalProgress += progressStep);
				componentSetTableAdapter.Fill(maStoreDataSet.ComponentSet);
				fillTablesBackgroundWorker.ReportProgress(totalProgress += progressStep);
				itemSetTableAdapter.FillBy(maStoreDataSet.ItemSet);
				fillTablesBackgroundWorker.ReportProgress(totalProgress += progressStep);
				fillTablesBackgroundWorker.ReportProgress(totalProgress += progressStep);
				fillTablesBackgroundWorker.ReportProgress(totalProgress += progressStep);
				maStoreDataSet.CodeSet.Constraints.Clear();
				maStoreDataSet.CodelistSet.Constraints.Clear();
				codelistSetTableAdapter.Fill(maStoreDataSet.CodelistSet);
				codeSetTableAdapter.Fill(maStoreDataSet.CodeSet);
				fillTablesBackgroundWorker.ReportProgress(totalProgress += progressStep);
			}
			catch (global::System.Exception exception1) {
				_log.Error(exception1.Message, exception1);
				throw;
			}
			finally {
				if (connection != null) {
					connection.Close();
				}
			}
		}

		private void fillTablesBackgroundWorker_ProgressChanged(object sender, global::System.ComponentModel.ProgressChangedEventArgs
			 e) {
			mainForm.StatusProgressBar = e.ProgressPercentage;
		}

		private void fillTablesBackgroundWorker_RunWorkerCompleted(object sender, global::System.ComponentModel.RunWorkerCompletedEventArgs
			 e) {
			if (e.Error != null) {
				_log.Error("An error occurred while loading structures from Mapping Store.", e.Error);
				ResumeBindings();
				Cursor = global::System.Windows.Forms.Cursors.Default;
				AddResumeSelectedPanel();
				mainForm.StopProgressBar();
				global::System.Windows.Forms.MessageBox.Show("An error occured while trying to load the SDMX structural information from Mapping Store. The error message is :\r\n"
					 + e.Error.Message, "Error", global::System.Windows.Forms.MessageBoxButtons
					.OK, global::System.Windows.Forms.MessageBoxIcon.Hand);
				return;
			}

			try {
				dsdGridVIew.SuspendLayout();
				dsdGridVIew.AutoGenerateColumns = false;
				dsdGridVIew.DataSource = dSDSetBindingSource;
				dsdGridVIew.ResumeLayout(false);
				ResumeBindings();
				dsdGridVIew.ClearSelection();
				mainForm.StatusBarText = "Structure Ready";
				mainForm.StatusProgressBar = 100;
				Cursor = global::System.Windows.Forms.Cursors.Default;
				AddResumeSelectedPanel();
				mainForm.StopProgressBar();
				org.ralralor.ma.helpers.LanguageHelper.LanguageSelectorReloadData(this);
			}
			catch (global::System.Exception exception) {
				global::System.Console.WriteLine("---------------------------------");
				_log.Error("An error occurred while binding data to controls. The error message was :", exception
					);
				global::System.Windows.Forms.MessageBox.Show("An error occurred while binding data to controls. The error message was :"
					 + exception.Message, "Application Error", global::System.Windows.Forms.MessageBoxButtons
					.OK, global::System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		private void importBackgroundWorker_DoWork(object sender, global::System.ComponentModel.DoWorkEventArgs e
			) {
			var fileToImport = e.Argument as string;
			if (fileToImport != null) {
				e.Result = _fileSystemController.ImportStructure(fileToImport);
			}
		}

		private void importBackgroundWorker_RunWorkerCompleted(object sender, global::System.ComponentModel.RunWorkerCompletedEventArgs
			 e) {
			mainForm.StopProgressBar();
			if (e.Error != null) {
				string errorMessage;
				if (e.Error is Org.Sdmxsource.Sdmx.Api.Exception.MaintainableObjectException &&
				    e.Error.InnerException is Org.Sdmxsource.Sdmx.Api.Exception.SdmxException) {
					errorMessage = string.Format("{0}. {1}", e.Error.Message, e.Error.InnerException
						.Message);
				}
				else {
					errorMessage = e.Error.Message;
				}

				global::System.Windows.Forms.MessageBox.Show("Could not import the SDMX Structure file. Reason:\n "
					 + errorMessage, org.ralralor.ma.Properties.Resources.ImportErrorTitle, global::System.Windows.Forms.MessageBoxButtons
					.OK, global::System.Windows.Forms.MessageBoxIcon.Hand);
				_log.Error("Could not import the SDMX Structure file.", e.Error);
			}
			else if (e.Result is global::System.Collections.Generic.IList<Ralralor.Sri.MappingStore.Store.Model.ArtefactImportStatus
				>) {
				org.ralralor.ma.helpers.ImportMessageHelper.ShowImportMessage(e.Result as global::System.Collections.Generic.IList
					<Ralralor.Sri.MappingStore.Store.Model.ArtefactImportStatus>);
				org.ralralor.ma.gui.Dialogs.DataflowDialog.AskToCreateDataflows(e.Result as global::System.Collections.Generic.IList
					<Ralralor.Sri.MappingStore.Store.Model.ArtefactImportStatus>);
				fillTables();
			}
		}

		private void initiliaseTableAdapters() {
			categorySchemeSetTableAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.CategorySchemeSetTableAdapter
				();
			categorySetTableAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.CategorySetTableAdapter
				();
			dataflowSetTableAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.DataflowSetTableAdapter
				();
			iTEMTableAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.ITEMTableAdapter();
			itemSetTableAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.ItemSetTableAdapter
				();
			dSDSetTableAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.DSDSetTableAdapter
				();
			componentSetTableAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.ComponentSetTableAdapter
				();
			itemNameDescriptionTableAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.ItemNameDescriptionTableAdapter
				();
			artefactNameDescriptionSetTableAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.ArtefactNameDescriptionSetTableAdapter
				();
			codelistSetTableAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.CodelistSetTableAdapter
				();
			codeSetTableAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.CodeSetTableAdapter
				();
			categorySchemeSetTableAdapter.ClearBeforeFill = true;
			categorySetTableAdapter.ClearBeforeFill = true;
			dataflowSetTableAdapter.ClearBeforeFill = true;
			iTEMTableAdapter.ClearBeforeFill = true;
			itemSetTableAdapter.ClearBeforeFill = true;
			dSDSetTableAdapter.ClearBeforeFill = true;
			componentSetTableAdapter.ClearBeforeFill = true;
			itemNameDescriptionTableAdapter.ClearBeforeFill = true;
			artefactNameDescriptionSetTableAdapter.ClearBeforeFill = true;
			codelistSetTableAdapter.ClearBeforeFill = true;
			codeSetTableAdapter.ClearBeforeFill = true;
		}

		private void LanguageHelper_CurrentLanguageChanged(object sender, global::System.EventArgs e) {
			int selectedRow = 0;
			if (componentDataGridView.CurrentRow != null) {
				selectedRow = componentDataGridView.CurrentRow.Index;
			}

			codeSetTableAdapter.Fill(maStoreDataSet.CodeSet);
			componentSetTableAdapter.Fill(maStoreDataSet.ComponentSet);
			if (selectedRow > 0) {
				componentDataGridView.CurrentCell = componentDataGridView.Rows[selectedRow].Cells
					[0];
			}

			if (_displayAction != null) {
				_displayAction();
			}
		}

		private void ManageAttachedCategories_Click(object sender, global::System.EventArgs
			 e) {
			if (categoryTree1.SelectedNode != null) {
				ManageAttachedCategoriesForDataFlow(categoryTree1.SelectedNode);
			}
		}

		private void ManageAttachedCategoriesForDataFlow(global::System.Windows.Forms.TreeNode
			 treeNode) {
			using (org.ralralor.ma.gui.userControls.userManagement.AttachedCategoriesTree dialog
				 = new global::org.ralralor.ma.gui.userControls.userManagement.AttachedCategoriesTree
				()) {
				var nodeTag = treeNode.Tag as org.ralralor.ma.gui.userControls.structure.Tree.NodeTag;

				if (nodeTag != null && nodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
					.Dataflow) {
					if (!(nodeTag.SdmxObject is Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base.IMaintainableMutableObject
						)) {
						return;
					}

					var references = _categorisationManager.GetCategories(nodeTag.SystemId);
					dialog.Categories = references;
					if (dialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK) {
						var categories = dialog.CheckedCategories;
						_manager.MoveCategorisation(categories, references, nodeTag);
						categoryTree1.Enabled = false;
						categoryTree1.BeginBuildTreeAsync(org.ralralor.ma.helpers.LanguageHelper.CurrentLanguage
							);
						manageAttachedCategories.Enabled = false;
						removeToolStripButton.Enabled = false;
						ClearDetails();
						dsdGridVIew.ClearSelection();
						showComponentsCodelist(false);
					}
				}
			}
		}

		private void manageAttachedCategoriesToolStripMenuItem_Click(object sender, global::System.EventArgs
			 e) {
			var eventArgs = (org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeClickEventArgs)contextMenuTree.Tag;
			ManageAttachedCategoriesForDataFlow(eventArgs.Node);
		}

		private bool RemoveCategory(org.ralralor.ma.gui.userControls.structure.Tree.NodeTag
			 row, Ralralor.Sri.MappingStoreRetrieval.Manager.Database database) {
			if (row == null) {
				throw new global::System.ArgumentNullException("row");
			}

			if (row.NodeType != org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
				.Category) {
				throw new global::System.ArgumentException(string.Format("CategoryTreeNodeType not a category :{0}"
					, row.NodeType), "row");
			}

			if (!(row.SdmxObject is Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategoryMutableObject
				)) {
				throw new global::System.ArgumentException(string.Format("SdmxObject not a category :{0}"
					, row.NodeType), "row");
			}
			bool result = false;
			var categoryTable = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.CATEGORYTableAdapter();
			categoryTable.InitialiseDependencies();
			var dependencies = categoryTable.GetDependencies(row.SystemId);
			if (dependencies.Count > 0) {
				var showDeps = new Dialogs.ShowDependenciesDialog();
				showDeps.SetDependencies(dependencies);
				showDeps.SetIdentifier("Category \"" + ((Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base.IIdentifiableMutableObject
					)row.SdmxObject).Id + "\"");
				showDeps.ShowDialog();
			}
			else {
				_manager.DeleteCategory(row.SystemId, database);
				result = true;
			}

			return result;
		}

		private void RemoveCategoryOrDataflow(global::System.Windows.Forms.TreeNode selectedNode) {
			if (org.ralralor.ma.helpers.SecuritySystem.UserType != org.ralralor.ma.helpers.UserTypes.Administrator) {
				return;
			}

			if (selectedNode != null && selectedNode.Tag is org.ralralor.ma.gui.userControls.structure.Tree.NodeTag
				) {
				bool currentnodeIsSelectedNode = selectedNode.Equals(categoryTree1.SelectedNode);
				var row = (org.ralralor.ma.gui.userControls.structure.Tree.NodeTag)selectedNode.Tag;
				Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base.INameableMutableObject nameableMutableObject
					 = row.SdmxObject;
				org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType typeNode = row
					.NodeType;
				if (nameableMutableObject == null || typeNode == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
					.None) {
					return;
				}

				if (global::System.Windows.Forms.MessageBox.Show("Are you sure you want to remove " +
				                                                 typeNode + " " + selectedNode.Text + "?", "Question", global::System.Windows.Forms.MessageBoxButtons
					.YesNo) == global::System.Windows.Forms.DialogResult.Yes) {
					bool result = false;
					bool removed = true;
					string text = string.Empty;
					try {
						org.ralralor.ma.store.maTableAdapters.MaGuiDataAdapterFactory.BeginTransaction();
						var database = new Ralralor.Sri.MappingStoreRetrieval.Manager.Database(_mappingStoreDatabase
							, org.ralralor.ma.store.maTableAdapters.MaGuiDataAdapterFactory.Transaction);
						switch (typeNode) {
							case org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
								.CategoryScheme:
								var categorySchemeMutableObject = (Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategorySchemeMutableObject
									)nameableMutableObject;
								text = "Category scheme " + categorySchemeMutableObject.Id;
								result = RemoveCategoryScheme(row, database);
								break;
							case org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
								.Category:
								var categoryMutableObject = (Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategoryMutableObject
									)nameableMutableObject;
								text = "Category " + categoryMutableObject.Id;
								result = RemoveCategory(row, database);
								break;
							case org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
								.Dataflow:
								var dataflowMutableObject = (Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure.IDataflowMutableObject
									)nameableMutableObject;
								text = "Dataflow " + dataflowMutableObject.Id;
								if (_manager.HasMultipleReferences(row.SystemId)) {
									global::System.Windows.Forms.DialogResult confirmed = global::System.Windows.Forms.MessageBox
										.Show("Do you want to delete the dataflow and all its references from the tree? \nThe dataflow "
										 + dataflowMutableObject.Id + " is referenced more than once in the tree. \nPress 'Yes' if you want to delete the dataflow along with all its references, \npress 'No' to delete this reference only or \npress 'Cancel' to cancel deletion."
										, "Delete dataflow and all references?", global::System.Windows.Forms.MessageBoxButtons
										.YesNoCancel);
									if (confirmed == global::System.Windows.Forms.DialogResult.No) {
										result = DeleteCategorisation(row, database);
									}
									else if (confirmed == global::System.Windows.Forms.DialogResult.Yes) {
										result = RemoveDataflow(row, database);
										if (result) {
											removed = false;
											DeleteAllNodesWithDataFlow(row.SystemId);
										}
									}
								}
								else {
									result = RemoveDataflow(row, database);
								}

								break;
							case org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
								.MappingSet:
							case org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
								.None:
								break;
							default:
								throw new global::System.ArgumentOutOfRangeException();
						}

						if (result) {
							org.ralralor.ma.store.maTableAdapters.MaGuiDataAdapterFactory.CommitTransaction();
							ClearDetails();
							if (currentnodeIsSelectedNode) {
								categoryTree1.SelectedNode = selectedNode.Parent;
							}

							if (removed) {
								categoryTree1.RemoveNode(selectedNode);
								if (typeNode == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType.Dataflow) {
									categoryTree1.RefreshDataflowTreeIcons();
								}
							}

							org.ralralor.ma.store.maTableAdapters.DeleteUnusedItemsHelper.DeleteUnusedItems();
						}
						else {
							org.ralralor.ma.store.maTableAdapters.MaGuiDataAdapterFactory.Connection.Close();
						}
					}
					catch (global::System.Exception exc) {
						Ralralor.Ma.Helpers.LogHelper.WriteLine("While deleting {0}", text);
						Ralralor.Ma.Helpers.LogHelper.Write(exc);
						org.ralralor.ma.store.maTableAdapters.MaGuiDataAdapterFactory.RollbackTransaction();
						global::System.Windows.Forms.MessageBox.Show(string.Format("Could not remove {0}. The error was :\n{1}"
							, text, exc.Message), "Error", global::System.Windows.Forms.MessageBoxButtons
							.OK, global::System.Windows.Forms.MessageBoxIcon.Hand);
					}
				}
			}
		}

		private bool RemoveCategoryScheme(org.ralralor.ma.gui.userControls.structure.Tree.NodeTag
			 row, Ralralor.Sri.MappingStoreRetrieval.Manager.Database database) {
			var categorySchemeMutableObject = row.SdmxObject as Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategorySchemeMutableObject
				;
			if (categorySchemeMutableObject == null) {
				return false;
			}
			bool testResult = false;
			var categorySchemeTable = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.CATEGORY_SCHEMETableAdapter();
			categorySchemeTable.InitialiseDependencies();
			var dependencies = categorySchemeTable.GetDependencies(row.SystemId);
			if (dependencies.Count > 0) {
				var showDeps = new Dialogs.ShowDependenciesDialog();
				showDeps.SetDependencies(dependencies);
				showDeps.SetIdentifier("Category Scheme \"" + categorySchemeMutableObject.Id + "\""
					);
				showDeps.ShowDialog();
			}
			else {
				_manager.DeleteCategoryScheme(row.SystemId, database);
				testResult = true;
			}

			return (testResult);
		}

		private bool RemoveDataflow(org.ralralor.ma.gui.userControls.structure.Tree.NodeTag
			 row, Ralralor.Sri.MappingStoreRetrieval.Manager.Database database) {
			bool testResult = false;
			var dataflowSdmxObject = (Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure.IDataflowMutableObject
				)row.SdmxObject;
			global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List
				<string>> dependencies;

			using (var dataflowTable = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.DATAFLOWTableAdapter
				()) {
				dataflowTable.InitialiseDependencies();
				dependencies = dataflowTable.GetDependencies(row.SystemId);
			}

			if (dependencies.Count > 0) {
				using (var showDeps = new Dialogs.ShowDependenciesDialog()) {
					showDeps.SetDependencies(dependencies);
					showDeps.SetIdentifier("Dataflow \"" + dataflowSdmxObject.Id + "\"");
					showDeps.ShowDialog();
				}
			}
			else {
				_manager.DeleteDataflow(row.SystemId, database);
				testResult = true;
			}

			return (testResult);
		}

		private bool CanWeRemoveDsd(MaStoreDataSet.DSDSetRow row) {
			if (org.ralralor.ma.helpers.SecuritySystem.UserType != org.ralralor.ma.helpers.UserTypes.Administrator) {
				return false;
			}
			org.ralralor.ma.store.maTableAdapters.MaGuiDataAdapterFactory.BeginTransaction();
			global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List
				<string>> dependencies;
			try {
				using (var dsdTable = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.DSDTableAdapter())
				{
					dsdTable.InitialiseDependencies();
					dependencies = dsdTable.GetDependencies(row.DSD_ID);
				}
			}
			finally {
				org.ralralor.ma.store.maTableAdapters.MaGuiDataAdapterFactory.RollbackTransaction();
			}

			if (dependencies.Count > 0) {
				using (var showDeps = new Dialogs.ShowDependenciesDialog()) {
					showDeps.SetDependencies(dependencies);
					showDeps.SetIdentifier("DSD \"" + row.ID + "\"");
					showDeps.ShowDialog();
				}

				return false;
			}

			return true;
		}

		private void removeDsdToolStripButton_Click(object sender, global::System.EventArgs
			 e) {
			if (org.ralralor.ma.helpers.SecuritySystem.UserType != org.ralralor.ma.helpers.UserTypes.Administrator) {
				return;
			}
			if (dsdGridVIew.SelectedRows.Count > 0) {
				var rowClause = new global::System.Text.StringBuilder();
				foreach (global::System.Windows.Forms.DataGridViewRow row in dsdGridVIew.SelectedRows)
				{
					var dataRow = (MaStoreDataSet.DSDSetRow)((global::System.Data.DataRowView)row.DataBoundItem).Row;
					rowClause.AppendFormat("{0},", dataRow.ID);
				}

				rowClause[rowClause.Length - 1] = ' ';
				string currentArtefactId = string.Empty;
				if (global::System.Windows.Forms.MessageBox.Show("Are you sure you want to remove the selected DSD(s) "
					 + rowClause + "?", "Question", global::System.Windows.Forms.MessageBoxButtons.YesNo
					, global::System.Windows.Forms.MessageBoxIcon.Question) == global::System.Windows.Forms.DialogResult
					.Yes) {
					try {
						var rows = new global::System.Collections.Generic.Stack<System.Tuple<global::System.Windows.Forms.DataGridViewRow, Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference.IMaintainableRefObject>
							>();
						foreach (global::System.Windows.Forms.DataGridViewRow row in dsdGridVIew.SelectedRows
							)
						{
							var dataRow = (MaStoreDataSet.DSDSetRow)((global::System.Data.DataRowView)row.DataBoundItem).Row;
							currentArtefactId = dataRow.ID;
							if (CanWeRemoveDsd(dataRow)) {
								rows.Push(global::System.Tuple.Create<global::System.Windows.Forms.DataGridViewRow
									, Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference.IMaintainableRefObject>(row, new
									 Org.Sdmxsource.Sdmx.Util.Objects.Reference.MaintainableRefObjectImpl(dataRow.AGENCY
									, dataRow.ID, dataRow.VERSION)));
							}
						}
						// remove the item
						if (rows.Count > 0) {
							ClearDetails();
							mainForm.StartProgressBar("Deleting DSDs", -1);
							_dsdRemoveWork.RunWorkerAsync(rows);
						}
					}
					catch (global::System.Data.Common.DbException errException) {
						global::System.Windows.Forms.MessageBox.Show("Could not remove DSD '" + currentArtefactId
							 + "'. It might be used by a dataflow.", org.ralralor.ma.Properties.Resources.ErrorTitle
							, global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon
							.Hand);
						_log.Error("Could not remove DSD " + currentArtefactId + " or one of its dependencies"
							, errException);
					}
					catch (global::System.Exception exception) {
						global::System.Windows.Forms.MessageBox.Show("An error occurred while trying remove DSD '"
							 + currentArtefactId + "'. The error message was : \r\n" + exception.Message, org.ralralor.ma.Properties.Resources
							.ErrorTitle, global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon
							.Hand);
						_log.Error("Could not remove DSD " + currentArtefactId + " or one of its dependencies"
							, exception);
					}
				}
			}
		}

		private void removeToolStripButton_Click(object sender, global::System.EventArgs
			 e) {
			var selectedNode = categoryTree1.SelectedNode;
			RemoveCategoryOrDataflow(selectedNode);
		}

		private void removeToolStripMenuItem_Click(object sender, global::System.EventArgs
			 e) {
			var eventArgs = (org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeClickEventArgs)contextMenuTree.Tag;
			RemoveCategoryOrDataflow(eventArgs.Node);
		}

		private void ResumeBindings() {
			dSDSetBindingSource.ResumeBinding();
			dSDSetBindingSource.ResetBindings(true);
			codelistSetBindingSource.ResumeBinding();
			codelistSetBindingSource.ResetBindings(true);
			fKDSDSetComponentSetBindingSource.ResumeBinding();
			fKDSDSetComponentSetBindingSource.ResetBindings(true);
		}

		private void selectRow(global::System.Windows.Forms.DataGridView dataGrid, string
			 column, long valueOfColumn) {
			foreach (global::System.Windows.Forms.DataGridViewRow row in dataGrid.Rows) {
				if (valueOfColumn == (long)row.Cells[column].Value) {
					row.Selected = true;
					break;
				}
			}
		}

		private void showCatSchPanel(object sender, org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeEventArgs
			 e) {
			SuspendClearSelectedPanel();
			org.ralralor.ma.gui.userControls.structure.Tree.NodeTag nodeTag = e.NodeTag;
			Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base.INameableMutableObject nameableMutableObject
				 = nodeTag.SdmxObject;
			artefactInformation1.Visible = true;
			if (nodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
				.Category) {
				selectedGroupBox.Text = "Category Selected";
				DisplayCategoryInformation(nodeTag);
				_displayAction = () => DisplayCategoryInformation(nodeTag);
				removeToolStripButton.Enabled = true;
				addCategoryToolStripMenuItem.Enabled = true;
				addDataflowToolStripMenuItem.Enabled = true;
			}
			else if (nodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
				.Dataflow) {
				selectedGroupBox.Text = "Dataflow Selected";
				currentVisibleSelection = new org.ralralor.ma.gui.DataflowSelectedView(e.NodeTag.SystemId
					);
				DisplayDataflowInformation(nodeTag);
				_displayAction = () => DisplayDataflowInformation(nodeTag);
				if (dsdGridVIew.DataSource != null) {
					dsdGridVIew.ClearSelection();
					var dataflowObj = (Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure.IDataflowMutableObject
						)nameableMutableObject;
					selectRow(dsdGridVIew, "dSDIDDataGridViewTextBoxColumn", _maintainableRefRetriever
						.Retrieve(dataflowObj.DataStructureRef));
				}

				removeToolStripButton.Enabled = true;
				addCategoryToolStripMenuItem.Enabled = false;
				addDataflowToolStripMenuItem.Enabled = false;
			}
			else if (nodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
				.CategoryScheme) {
				selectedGroupBox.Text = "Category Scheme Selected";
				DisplayCategorySchemeInfo(nodeTag);
				_displayAction = () => DisplayCategorySchemeInfo(nodeTag);
				removeToolStripButton.Enabled = true;
				addCategoryToolStripMenuItem.Enabled = true;
				addDataflowToolStripMenuItem.Enabled = false;
			}
			else {
				removeToolStripButton.Enabled = false;
				addCategoryToolStripMenuItem.Enabled = false;
				addDataflowToolStripMenuItem.Enabled = false;
				artefactInformation1.Visible = false;
			}

			AddResumeSelectedPanel();
		}

		private void showCodelistSelected(long codelistObj) {
			if (!DesignMode) {
				artefactInformation1.Clear();
				SuspendClearSelectedPanel();
				codelistSetBindingSource.Filter = "CL_ID = " + codelistObj;
				if (codelistObj > 0) {
					// Mono's child view of a relation ignores the filter: make the chosen codelist current.
					codelistSetBindingSource.Position = codelistSetBindingSource.Find("CL_ID", codelistObj);
					artefactInformation1.Visible = true;
					selectedGroupBox.Text = "Code List Selected";
					var drv = codelistSetBindingSource.Current as global::System.Data.DataRowView;
					if (drv != null) {
						var codelistSetRow = drv.Row as MaStoreDataSet.CodelistSetRow;
						if (codelistSetRow != null) {
							var maintainableRef = new Org.Sdmxsource.Sdmx.Util.Objects.Reference.MaintainableRefObjectImpl
								(codelistSetRow.AGENCY, codelistSetRow.ID, codelistSetRow.VERSION);
							var codelist = _retrievalManager.GetStructure<Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist.ICodelistMutableObject
								>(maintainableRef);
							DisplayInformation<Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist.ICodeMutableObject>(codelist);
							_displayAction = () => DisplayInformation<Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist.ICodeMutableObject>(codelist);
						}
					}
				}

				currentVisibleSelection = new org.ralralor.ma.gui.CodeListSelectView();
				((org.ralralor.ma.gui.CodeListSelectView)currentVisibleSelection).SetBindingSource(
					codeSetBindingSource);
				AddResumeSelectedPanel();
			}
		}

		private void showComponentsCodelist(bool show) {
			if (show && dsdGridVIew.DataSource != null) {
				componentDataGridView.DataSource = fKDSDSetComponentSetBindingSource;
				componentDataGridView.ClearSelection();
			}
			else {
				componentDataGridView.DataSource = null;
			}
		}

		private void showDetailsButton_Click(object sender, global::System.EventArgs e) {
			selectedSplitContainer.Panel2Collapsed = !selectedSplitContainer.Panel2Collapsed;
			ChangeShowDetailsButtonState();
		}

		private void ShowSelectDSD(object sender, global::System.Windows.Forms.DataGridViewCellEventArgs
			 e) {
			if (!DesignMode && dsdGridVIew.DataSource != null) {
				SuspendClearSelectedPanel();
				selectedGroupBox.Text = "DSD Selected";
				currentVisibleSelection = new org.ralralor.ma.gui.DSDSelectedView();
				artefactInformation1.Visible = true;
				var drv = dSDSetBindingSource.Current as global::System.Data.DataRowView;
				if (drv != null) {
					var dsdSetRow = drv.Row as MaStoreDataSet.DSDSetRow;
					if (dsdSetRow != null) {
						DisplayDsd(dsdSetRow);
						_displayAction = () => DisplayDsd(dsdSetRow);
					}
				}

				((org.ralralor.ma.gui.DSDSelectedView)currentVisibleSelection).SetBindingSource(fKDSDSetComponentSetBindingSource
					);
				AddResumeSelectedPanel();
			}
		}

		private void structurePanel_Disposed(object sender, global::System.EventArgs e) {
			org.ralralor.ma.helpers.LanguageHelper.CurrentLanguageChanged -= new global::System.EventHandler(LanguageHelper_CurrentLanguageChanged
				);
			if (_dsdRemoveWork != null) {
				_dsdRemoveWork.Dispose();
			}
		}

		private void structurePanel_Load(object sender, global::System.EventArgs e) {
			if (!DesignMode) {
				Size = Parent.Size;
				tableLayoutPanel1.AutoSize = true;
				tableLayoutPanel1.Size = new global::System.Drawing.Size(Size.Width - 3, Size.Height
					 - 3);
				tableLayoutPanel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			}
		}

		private void structurePanel_Resize(object sender, global::System.EventArgs e) {
			if (!DesignMode && Parent != null) {
				if (!Size.Equals(Parent.Size)) {
					SuspendLayout();
					Size = Parent.Size;
					tableLayoutPanel1.Size = new global::System.Drawing.Size(Size.Width - 3, Size.Height
						 - 3);
					ResumeLayout(false);
				}
			}
		}

		private void SuspendBindings() {
			dSDSetBindingSource.SuspendBinding();
			codelistSetBindingSource.SuspendBinding();
			fKDSDSetComponentSetBindingSource.SuspendBinding();
		}

		private void SuspendClearSelectedPanel() {
			selectedSplitContainer.SuspendLayout();
			ClearCurrentVisibleSelection();
		}

		private void toolStripEditButton_Click(object sender, global::System.EventArgs e) {
			if (categoryTree1.SelectedNode == null) {
				return;
			}

			if (categoryTree1.SelectedNodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
				.Dataflow) {
				EditDataFlow(categoryTree1.SelectedNode);
			}
			else if (categoryTree1.SelectedNodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
				.Category) {
				EditCategory(categoryTree1.SelectedNode);
			}
		}

		private void viewEditToolStripMenuItem_Click(object sender, global::System.EventArgs
			 e) {
			var args = (org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeClickEventArgs)contextMenuTree.Tag;
			if (args.NodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
				.Dataflow) {
				EditDataFlow(args.Node);
			}
			else if (args.NodeTag.NodeType == org.ralralor.ma.gui.userControls.structure.Tree.CategoryTreeNodeType
				.Category) {
				EditCategory(args.Node);
			}
		}

		private void DsdRemoveWorkOnRunWorkerCompleted(object sender, global::System.ComponentModel.RunWorkerCompletedEventArgs
			 runWorkerCompletedEventArgs) {
			mainForm.StopProgressBar();
			if (runWorkerCompletedEventArgs.Error != null) {
				_log.Error("Could not remove DSD or one of its dependencies", runWorkerCompletedEventArgs.Error);
				global::System.Windows.Forms.MessageBox.Show("An error occurred while trying remove DSD. The error message was : \r\n"
					 + runWorkerCompletedEventArgs.Error.Message, org.ralralor.ma.Properties.Resources
					.ErrorTitle, global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon
					.Hand);
				return;
			}
			var rowCollection = runWorkerCompletedEventArgs.Result as global::System.Collections.Generic.Stack
				<global::System.Windows.Forms.DataGridViewRow>;
			while (rowCollection != null && rowCollection.Count > 0) {
				// Through the binding source: Mono's bound grid leaves the data source unchanged.
				dSDSetBindingSource.Remove(rowCollection.Pop().DataBoundItem);
			}
		}

		private void DsdRemoveWorkOnDoWork(object sender, global::System.ComponentModel.DoWorkEventArgs
			 doWorkEventArgs) {
			var collection = doWorkEventArgs.Argument as global::System.Collections.Generic.Stack
				<global::System.Tuple<global::System.Windows.Forms.DataGridViewRow, Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference.IMaintainableRefObject>
				>;
			var rows = new global::System.Collections.Generic.Stack<global::System.Windows.Forms.DataGridViewRow
				>();
			if (collection != null) {
				foreach (var tuple in collection) {
					_manager.DeleteDsd(tuple.Item2);
					rows.Push(tuple.Item1);
				}
			}

			doWorkEventArgs.Result = rows;
			org.ralralor.ma.store.maTableAdapters.DeleteUnusedItemsHelper.DeleteUnusedItems();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager
				(typeof(global::org.ralralor.ma.gui.structurePanel));
			mainStrPanel = new global::System.Windows.Forms.Panel();
			mainStrTableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
			mainStrCatSchToolStripContainer = new global::System.Windows.Forms.ToolStripContainer
				();
			mainStrCatSchtreeView = new global::System.Windows.Forms.TreeView();
			mainStrCatSchToolStrip = new global::System.Windows.Forms.ToolStrip();
			mainStrCatSchToolStripLabel = new global::System.Windows.Forms.ToolStripLabel();
			mainStrCatSchAddDropDownButton = new global::System.Windows.Forms.ToolStripDropDownButton
				();
			mainStrCatSchRemoveButton = new global::System.Windows.Forms.ToolStripButton();
			mainStrDsdsToolStripContainer1 = new global::System.Windows.Forms.ToolStripContainer
				();
			mainStrDsdsDataGridView = new global::System.Windows.Forms.DataGridView();
			mainStrDsdsIdColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			mainStrDsdsAgencyColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			mainStrDsdsVerColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			mainStrDsdsToolStrip = new global::System.Windows.Forms.ToolStrip();
			mainStrDsdsToolStripLabel = new global::System.Windows.Forms.ToolStripLabel();
			mainStrDsdsAddButton = new global::System.Windows.Forms.ToolStripButton();
			mainStrDsdsRemButton = new global::System.Windows.Forms.ToolStripButton();
			tableLayoutPanel1 = new global::System.Windows.Forms.TableLayoutPanel();
			selectedGroupBox = new global::System.Windows.Forms.GroupBox();
			selectedSplitContainer = new global::System.Windows.Forms.SplitContainer();
			showDetailsButton = new global::System.Windows.Forms.Button();
			artefactInformation1 = new global::Ralralor.Ma.Ui.Controls.ObjectInformation();
			splitContainer1 = new global::System.Windows.Forms.SplitContainer();
			toolStripContainer1 = new global::System.Windows.Forms.ToolStripContainer();
			categoryTree1 = new gui.userControls.structure.Tree.MaintainStructureTree();
			toolStrip1 = new global::System.Windows.Forms.ToolStrip();
			toolStripLabel1 = new global::System.Windows.Forms.ToolStripLabel();
			addStructurebutton = new global::System.Windows.Forms.ToolStripDropDownButton();
			addCategoryToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem
				();
			addDataflowToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem
				();
			addCategorySchemeToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem
				();
			addToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			removeToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			toolStripEditButton = new global::System.Windows.Forms.ToolStripButton();
			manageAttachedCategories = new global::System.Windows.Forms.ToolStripButton();
			tableLayoutPanel2 = new global::System.Windows.Forms.TableLayoutPanel();
			toolStripContainer2 = new global::System.Windows.Forms.ToolStripContainer();
			dsdGridVIew = new global::System.Windows.Forms.DataGridView();
			aGENCYDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			iDDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			vERSIONDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dSDIDDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dSDSetBindingSource = new global::System.Windows.Forms.BindingSource(components);
			maStoreDataSet = new MaStoreDataSet();
			toolStrip2 = new global::System.Windows.Forms.ToolStrip();
			toolStripLabel2 = new global::System.Windows.Forms.ToolStripLabel();
			removeDsdToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			mainStrComponenteToolStripContainer = new global::System.Windows.Forms.ToolStripContainer
				();
			componentDataGridView = new global::System.Windows.Forms.DataGridView();
			iDDataGridViewTextBoxColumn1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			tYPEDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			CL_ID = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			componentTypeImage = new global::System.Windows.Forms.DataGridViewImageColumn();
			componentContextMenuStrip = new global::System.Windows.Forms.ContextMenuStrip(components
				);
			componentInformationToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem
				();
			fKDSDSetComponentSetBindingSource = new global::System.Windows.Forms.BindingSource
				(components);
			mainStrComponentsToolStrip = new global::System.Windows.Forms.ToolStrip();
			mainStrCompLabel = new global::System.Windows.Forms.ToolStripLabel();
			codelistSetBindingSource = new global::System.Windows.Forms.BindingSource(components
				);
			imageList1 = new global::System.Windows.Forms.ImageList(components);
			itemSource = new global::System.Windows.Forms.BindingSource(components);
			artefactSource = new global::System.Windows.Forms.BindingSource(components);
			bindingSource1 = new global::System.Windows.Forms.BindingSource(components);
			categorySource = new global::System.Windows.Forms.BindingSource(components);
			dataflowBindingSource = new global::System.Windows.Forms.BindingSource(components
				);
			dataGridViewImageColumn1 = new global::System.Windows.Forms.DataGridViewImageColumn
				();
			itemSet_ItemNameDescriptionSet = new global::System.Windows.Forms.BindingSource
				(components);
			artefactNameDescriptionBindingSource = new global::System.Windows.Forms.BindingSource
				(components);
			dsdNameDescriptionBindingSource = new global::System.Windows.Forms.BindingSource(
				components);
			codeSetBindingSource = new global::System.Windows.Forms.BindingSource(components);
			codelistNameSetBindingSource = new global::System.Windows.Forms.BindingSource(components
				);
			fillTablesBackgroundWorker = new global::System.ComponentModel.BackgroundWorker();
			dataGridViewTextBoxColumn1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn2 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn3 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn4 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn5 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn6 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn7 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn8 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn9 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn10 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn11 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn12 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn13 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn14 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			dataGridViewTextBoxColumn15 = new global::System.Windows.Forms.DataGridViewTextBoxColumn
				();
			importBackgroundWorker = new global::System.ComponentModel.BackgroundWorker();
			contextMenuTree = new global::System.Windows.Forms.ContextMenuStrip(components);
			viewEditToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			addCategoryToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem
				();
			addDataflowToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem
				();
			removeToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			manageAttachedCategoriesToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem
				();
			mainStrTableLayoutPanel.SuspendLayout();
			mainStrCatSchToolStripContainer.ContentPanel.SuspendLayout();
			mainStrCatSchToolStripContainer.TopToolStripPanel.SuspendLayout();
			mainStrCatSchToolStripContainer.SuspendLayout();
			mainStrCatSchToolStrip.SuspendLayout();
			mainStrDsdsToolStripContainer1.ContentPanel.SuspendLayout();
			mainStrDsdsToolStripContainer1.TopToolStripPanel.SuspendLayout();
			mainStrDsdsToolStripContainer1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(mainStrDsdsDataGridView)).BeginInit
				();
			mainStrDsdsToolStrip.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			selectedGroupBox.SuspendLayout();
			selectedSplitContainer.Panel1.SuspendLayout();
			selectedSplitContainer.SuspendLayout();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			toolStripContainer1.ContentPanel.SuspendLayout();
			toolStripContainer1.TopToolStripPanel.SuspendLayout();
			toolStripContainer1.SuspendLayout();
			toolStrip1.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			toolStripContainer2.ContentPanel.SuspendLayout();
			toolStripContainer2.TopToolStripPanel.SuspendLayout();
			toolStripContainer2.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(dsdGridVIew)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(dSDSetBindingSource)).BeginInit
				();
			((global::System.ComponentModel.ISupportInitialize)(maStoreDataSet)).BeginInit();
			toolStrip2.SuspendLayout();
			mainStrComponenteToolStripContainer.ContentPanel.SuspendLayout();
			mainStrComponenteToolStripContainer.TopToolStripPanel.SuspendLayout();
			mainStrComponenteToolStripContainer.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(componentDataGridView)).BeginInit
				();
			componentContextMenuStrip.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(fKDSDSetComponentSetBindingSource
				)).BeginInit();
			mainStrComponentsToolStrip.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(codelistSetBindingSource)).BeginInit
				();
			((global::System.ComponentModel.ISupportInitialize)(itemSource)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(artefactSource)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(bindingSource1)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(categorySource)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(dataflowBindingSource)).BeginInit
				();
			((global::System.ComponentModel.ISupportInitialize)(itemSet_ItemNameDescriptionSet
				)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(artefactNameDescriptionBindingSource
				)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(dsdNameDescriptionBindingSource
				)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(codeSetBindingSource)).BeginInit
				();
			((global::System.ComponentModel.ISupportInitialize)(codelistNameSetBindingSource
				)).BeginInit();
			contextMenuTree.SuspendLayout();
			SuspendLayout();
			// 
			// mainStrPanel
			// 
			mainStrPanel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles
				.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles
				.Left) | global::System.Windows.Forms.AnchorStyles.Right));
			mainStrPanel.Location = new global::System.Drawing.Point(0, 0);
			mainStrPanel.Name = "mainStrPanel";
			mainStrPanel.Size = new global::System.Drawing.Size(200, 100);
			mainStrPanel.TabIndex = 0;
			// 
			// mainStrTableLayoutPanel
			// 
			mainStrTableLayoutPanel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles
				.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles
				.Left) | global::System.Windows.Forms.AnchorStyles.Right));
			mainStrTableLayoutPanel.ColumnCount = 4;
			mainStrTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle
				(global::System.Windows.Forms.SizeType.Percent, 25.0f));
			mainStrTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle
				(global::System.Windows.Forms.SizeType.Percent, 25.0f));
			mainStrTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle
				(global::System.Windows.Forms.SizeType.Percent, 25.0f));
			mainStrTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle
				(global::System.Windows.Forms.SizeType.Percent, 25.0f));
			mainStrTableLayoutPanel.Controls.Add(mainStrCatSchToolStripContainer, 0, 0);
			mainStrTableLayoutPanel.Location = new global::System.Drawing.Point(0, 0);
			mainStrTableLayoutPanel.Name = "mainStrTableLayoutPanel";
			mainStrTableLayoutPanel.RowCount = 1;
			mainStrTableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType
				.Absolute, 20.0f));
			mainStrTableLayoutPanel.Size = new global::System.Drawing.Size(200, 100);
			mainStrTableLayoutPanel.TabIndex = 0;
			// 
			// mainStrCatSchToolStripContainer
			// 
			mainStrCatSchToolStripContainer.Anchor = ((global::System.Windows.Forms.AnchorStyles
				)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles
				.Bottom) | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles
				.Right));
			mainStrCatSchToolStripContainer.BottomToolStripPanelVisible = false;
			// 
			// mainStrCatSchToolStripContainer.ContentPanel
			// 
			mainStrCatSchToolStripContainer.ContentPanel.Controls.Add(mainStrCatSchtreeView);
			mainStrCatSchToolStripContainer.ContentPanel.Size = new global::System.Drawing.Size
				(44, 69);
			mainStrCatSchToolStripContainer.LeftToolStripPanelVisible = false;
			mainStrCatSchToolStripContainer.Location = new global::System.Drawing.Point(3, 3);
			mainStrCatSchToolStripContainer.Name = "mainStrCatSchToolStripContainer";
			mainStrCatSchToolStripContainer.RightToolStripPanelVisible = false;
			mainStrCatSchToolStripContainer.Size = new global::System.Drawing.Size(44, 94);
			mainStrCatSchToolStripContainer.TabIndex = 0;
			mainStrCatSchToolStripContainer.Text = "toolStripContainer1";
			// 
			// mainStrCatSchToolStripContainer.TopToolStripPanel
			// 
			mainStrCatSchToolStripContainer.TopToolStripPanel.Controls.Add(mainStrCatSchToolStrip
				);
			// 
			// mainStrCatSchtreeView
			// 
			mainStrCatSchtreeView.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles
				.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles
				.Left) | global::System.Windows.Forms.AnchorStyles.Right));
			mainStrCatSchtreeView.Location = new global::System.Drawing.Point(3, 3);
			mainStrCatSchtreeView.Name = "mainStrCatSchtreeView";
			mainStrCatSchtreeView.Size = new global::System.Drawing.Size(24, 0);
			mainStrCatSchtreeView.TabIndex = 0;
			// 
			// mainStrCatSchToolStrip
			// 
			mainStrCatSchToolStrip.Dock = global::System.Windows.Forms.DockStyle.None;
			mainStrCatSchToolStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle
				.Hidden;
			mainStrCatSchToolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem
				[] { mainStrCatSchToolStripLabel, mainStrCatSchAddDropDownButton, mainStrCatSchRemoveButton
				 });
			mainStrCatSchToolStrip.Location = new global::System.Drawing.Point(0, 0);
			mainStrCatSchToolStrip.Name = "mainStrCatSchToolStrip";
			mainStrCatSchToolStrip.Size = new global::System.Drawing.Size(44, 25);
			mainStrCatSchToolStrip.Stretch = true;
			mainStrCatSchToolStrip.TabIndex = 0;
			// 
			// mainStrCatSchToolStripLabel
			// 
			mainStrCatSchToolStripLabel.Name = "mainStrCatSchToolStripLabel";
			mainStrCatSchToolStripLabel.Size = new global::System.Drawing.Size(100, 22);
			mainStrCatSchToolStripLabel.Text = "Category Scheme";
			// 
			// mainStrCatSchAddDropDownButton
			// 
			mainStrCatSchAddDropDownButton.Alignment = global::System.Windows.Forms.ToolStripItemAlignment
				.Right;
			mainStrCatSchAddDropDownButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle
				.Image;
			mainStrCatSchAddDropDownButton.Image = ((global::System.Drawing.Image)(resources.
				GetObject("mainStrCatSchAddDropDownButton.Image")));
			mainStrCatSchAddDropDownButton.ImageTransparentColor = global::System.Drawing.Color
				.Magenta;
			mainStrCatSchAddDropDownButton.Name = "mainStrCatSchAddDropDownButton";
			mainStrCatSchAddDropDownButton.Size = new global::System.Drawing.Size(29, 22);
			mainStrCatSchAddDropDownButton.Text = "toolStripDropDownButton1";
			// 
			// mainStrCatSchRemoveButton
			// 
			mainStrCatSchRemoveButton.Alignment = global::System.Windows.Forms.ToolStripItemAlignment
				.Right;
			mainStrCatSchRemoveButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle
				.Image;
			mainStrCatSchRemoveButton.Image = ((global::System.Drawing.Image)(resources.GetObject
				("mainStrCatSchRemoveButton.Image")));
			mainStrCatSchRemoveButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			mainStrCatSchRemoveButton.Name = "mainStrCatSchRemoveButton";
			mainStrCatSchRemoveButton.Size = new global::System.Drawing.Size(23, 22);
			mainStrCatSchRemoveButton.Text = "toolStripButton1";
			// 
			// mainStrDsdsToolStripContainer1
			// 
			mainStrDsdsToolStripContainer1.Anchor = ((global::System.Windows.Forms.AnchorStyles
				)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles
				.Bottom) | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles
				.Right));
			mainStrDsdsToolStripContainer1.BottomToolStripPanelVisible = false;
			// 
			// mainStrDsdsToolStripContainer1.ContentPanel
			// 
			mainStrDsdsToolStripContainer1.ContentPanel.Controls.Add(mainStrDsdsDataGridView
				);
			mainStrDsdsToolStripContainer1.ContentPanel.Size = new global::System.Drawing.Size
				(241, 244);
			mainStrDsdsToolStripContainer1.LeftToolStripPanelVisible = false;
			mainStrDsdsToolStripContainer1.Location = new global::System.Drawing.Point(250, 
				3);
			mainStrDsdsToolStripContainer1.Name = "mainStrDsdsToolStripContainer1";
			mainStrDsdsToolStripContainer1.RightToolStripPanelVisible = false;
			mainStrDsdsToolStripContainer1.Size = new global::System.Drawing.Size(241, 269);
			mainStrDsdsToolStripContainer1.TabIndex = 1;
			mainStrDsdsToolStripContainer1.Text = "toolStripContainer1";
			// 
			// mainStrDsdsToolStripContainer1.TopToolStripPanel
			// 
			mainStrDsdsToolStripContainer1.TopToolStripPanel.Controls.Add(mainStrDsdsToolStrip
				);
			// 
			// mainStrDsdsDataGridView
			// 
			mainStrDsdsDataGridView.AllowUserToAddRows = false;
			mainStrDsdsDataGridView.AllowUserToDeleteRows = false;
			mainStrDsdsDataGridView.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles
				.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles
				.Left) | global::System.Windows.Forms.AnchorStyles.Right));
			mainStrDsdsDataGridView.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode
				.AutoSize;
			mainStrDsdsDataGridView.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn
				[] { mainStrDsdsIdColumn, mainStrDsdsAgencyColumn, mainStrDsdsVerColumn });
			mainStrDsdsDataGridView.Location = new global::System.Drawing.Point(3, 3);
			mainStrDsdsDataGridView.Name = "mainStrDsdsDataGridView";
			mainStrDsdsDataGridView.ReadOnly = true;
			mainStrDsdsDataGridView.Size = new global::System.Drawing.Size(221, 175);
			mainStrDsdsDataGridView.TabIndex = 0;
			// 
			// mainStrDsdsIdColumn
			// 
			mainStrDsdsIdColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode
				.Fill;
			mainStrDsdsIdColumn.FillWeight = 40.0f;
			mainStrDsdsIdColumn.HeaderText = "Id";
			mainStrDsdsIdColumn.Name = "mainStrDsdsIdColumn";
			mainStrDsdsIdColumn.ReadOnly = true;
			// 
			// mainStrDsdsAgencyColumn
			// 
			mainStrDsdsAgencyColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode
				.Fill;
			mainStrDsdsAgencyColumn.FillWeight = 40.0f;
			mainStrDsdsAgencyColumn.HeaderText = "Agency";
			mainStrDsdsAgencyColumn.Name = "mainStrDsdsAgencyColumn";
			mainStrDsdsAgencyColumn.ReadOnly = true;
			// 
			// mainStrDsdsVerColumn
			// 
			mainStrDsdsVerColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode
				.Fill;
			mainStrDsdsVerColumn.FillWeight = 20.0f;
			mainStrDsdsVerColumn.HeaderText = "Ver";
			mainStrDsdsVerColumn.Name = "mainStrDsdsVerColumn";
			mainStrDsdsVerColumn.ReadOnly = true;
			// 
			// mainStrDsdsToolStrip
			// 
			mainStrDsdsToolStrip.Dock = global::System.Windows.Forms.DockStyle.None;
			mainStrDsdsToolStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle
				.Hidden;
			mainStrDsdsToolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem
				[] { mainStrDsdsToolStripLabel, mainStrDsdsAddButton, mainStrDsdsRemButton });
			mainStrDsdsToolStrip.Location = new global::System.Drawing.Point(0, 0);
			mainStrDsdsToolStrip.Name = "mainStrDsdsToolStrip";
			mainStrDsdsToolStrip.Size = new global::System.Drawing.Size(241, 25);
			mainStrDsdsToolStrip.Stretch = true;
			mainStrDsdsToolStrip.TabIndex = 0;
			// 
			// mainStrDsdsToolStripLabel
			// 
			mainStrDsdsToolStripLabel.Name = "mainStrDsdsToolStripLabel";
			mainStrDsdsToolStripLabel.Size = new global::System.Drawing.Size(34, 22);
			mainStrDsdsToolStripLabel.Text = "DSDs";
			// 
			// mainStrDsdsAddButton
			// 
			mainStrDsdsAddButton.Alignment = global::System.Windows.Forms.ToolStripItemAlignment
				.Right;
			mainStrDsdsAddButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle
				.Image;
			mainStrDsdsAddButton.Image = ((global::System.Drawing.Image)(resources.GetObject
				("mainStrDsdsAddButton.Image")));
			mainStrDsdsAddButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			mainStrDsdsAddButton.Name = "mainStrDsdsAddButton";
			mainStrDsdsAddButton.Size = new global::System.Drawing.Size(23, 22);
			mainStrDsdsAddButton.Text = "toolStripButton1";
			// 
			// mainStrDsdsRemButton
			// 
			mainStrDsdsRemButton.Alignment = global::System.Windows.Forms.ToolStripItemAlignment
				.Right;
			mainStrDsdsRemButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle
				.Image;
			mainStrDsdsRemButton.Image = ((global::System.Drawing.Image)(resources.GetObject
				("mainStrDsdsRemButton.Image")));
			mainStrDsdsRemButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			mainStrDsdsRemButton.Name = "mainStrDsdsRemButton";
			mainStrDsdsRemButton.Size = new global::System.Drawing.Size(23, 22);
			mainStrDsdsRemButton.Text = "toolStripButton1";
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.AutoScroll = true;
			tableLayoutPanel1.ColumnCount = 4;
			tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle
				(global::System.Windows.Forms.SizeType.Percent, 26.63317f));
			tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle
				(global::System.Windows.Forms.SizeType.Percent, 24.74874f));
			tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle
				(global::System.Windows.Forms.SizeType.Percent, 21.35678f));
			tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle
				(global::System.Windows.Forms.SizeType.Percent, 27.26131f));
			tableLayoutPanel1.Controls.Add(selectedGroupBox, 0, 1);
			tableLayoutPanel1.Controls.Add(splitContainer1, 0, 0);
			tableLayoutPanel1.Location = new global::System.Drawing.Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 2;
			tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType
				.Percent, 51.96451f));
			tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType
				.Percent, 48.03549f));
			tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType
				.Absolute, 20.0f));
			tableLayoutPanel1.Size = new global::System.Drawing.Size(986, 789);
			tableLayoutPanel1.TabIndex = 0;
			// 
			// selectedGroupBox
			// 
			selectedGroupBox.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles
				.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles
				.Left) | global::System.Windows.Forms.AnchorStyles.Right));
			tableLayoutPanel1.SetColumnSpan(selectedGroupBox, 4);
			selectedGroupBox.Controls.Add(selectedSplitContainer);
			selectedGroupBox.Location = new global::System.Drawing.Point(3, 412);
			selectedGroupBox.Name = "selectedGroupBox";
			selectedGroupBox.Size = new global::System.Drawing.Size(980, 374);
			selectedGroupBox.TabIndex = 4;
			selectedGroupBox.TabStop = false;
			selectedGroupBox.Text = "Nothing selected";
			// 
			// selectedSplitContainer
			// 
			selectedSplitContainer.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			selectedSplitContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
			selectedSplitContainer.Location = new global::System.Drawing.Point(3, 16);
			selectedSplitContainer.Name = "selectedSplitContainer";
			// 
			// selectedSplitContainer.Panel1
			// 
			selectedSplitContainer.Panel1.Controls.Add(showDetailsButton);
			selectedSplitContainer.Panel1.Controls.Add(artefactInformation1);
			// 
			// selectedSplitContainer.Panel2
			// 
			selectedSplitContainer.Panel2.AutoScroll = true;
			selectedSplitContainer.Size = new global::System.Drawing.Size(974, 355);
			selectedSplitContainer.SplitterDistance = 411;
			selectedSplitContainer.TabIndex = 0;
			// 
			// showDetailsButton
			// 
			showDetailsButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles
				.Top | global::System.Windows.Forms.AnchorStyles.Right)));
			showDetailsButton.Cursor = global::System.Windows.Forms.Cursors.Hand;
			showDetailsButton.Image = global::org.ralralor.ma.Properties.Resources.information;
			showDetailsButton.Location = new global::System.Drawing.Point(332, 3);
			showDetailsButton.Name = "showDetailsButton";
			showDetailsButton.Size = new global::System.Drawing.Size(55, 65);
			showDetailsButton.TabIndex = 6;
			showDetailsButton.Text = "Show details";
			showDetailsButton.TextImageRelation = global::System.Windows.Forms.TextImageRelation
				.ImageAboveText;
			showDetailsButton.UseVisualStyleBackColor = true;
			showDetailsButton.Click += new global::System.EventHandler(showDetailsButton_Click
				);
			// 
			// artefactInformation1
			// 
			artefactInformation1.AutoScroll = true;
			artefactInformation1.AutoSize = true;
			artefactInformation1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			artefactInformation1.Location = new global::System.Drawing.Point(0, 0);
			artefactInformation1.Name = "artefactInformation1";
			artefactInformation1.Size = new global::System.Drawing.Size(409, 353);
			artefactInformation1.TabIndex = 5;
			// 
			// splitContainer1
			// 
			tableLayoutPanel1.SetColumnSpan(splitContainer1, 4);
			splitContainer1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			splitContainer1.Location = new global::System.Drawing.Point(0, 0);
			splitContainer1.Margin = new global::System.Windows.Forms.Padding(0);
			splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			splitContainer1.Panel1.Controls.Add(toolStripContainer1);
			// 
			// splitContainer1.Panel2
			// 
			splitContainer1.Panel2.Controls.Add(tableLayoutPanel2);
			splitContainer1.Size = new global::System.Drawing.Size(986, 409);
			splitContainer1.SplitterDistance = 310;
			splitContainer1.TabIndex = 5;
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.ContentPanel
			// 
			toolStripContainer1.ContentPanel.Controls.Add(categoryTree1);
			toolStripContainer1.ContentPanel.Size = new global::System.Drawing.Size(310, 371
				);
			toolStripContainer1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			toolStripContainer1.LeftToolStripPanelVisible = false;
			toolStripContainer1.Location = new global::System.Drawing.Point(0, 0);
			toolStripContainer1.Name = "toolStripContainer1";
			toolStripContainer1.RightToolStripPanelVisible = false;
			toolStripContainer1.Size = new global::System.Drawing.Size(310, 409);
			toolStripContainer1.TabIndex = 0;
			toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			toolStripContainer1.TopToolStripPanel.Controls.Add(toolStrip1);
			// 
			// categoryTree1
			// 
			categoryTree1.AllowDragNDrop = true;
			categoryTree1.CategoryContextMenuStrip = null;
			categoryTree1.CategorySchemeContextMenuStrip = null;
			categoryTree1.CategoryTreeMode = gui.userControls.structure.Tree.CategoryTreeModes
				.Structure;
			categoryTree1.DataFlowContextMenuStrip = null;
			categoryTree1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			categoryTree1.Location = new global::System.Drawing.Point(0, 0);
			categoryTree1.Name = "categoryTree1";
			categoryTree1.SelectedNode = null;
			categoryTree1.Size = new global::System.Drawing.Size(310, 371);
			categoryTree1.TabIndex = 0;
			categoryTree1.TreeBackColor = global::System.Drawing.SystemColors.Window;
			categoryTree1.TreeForeColor = global::System.Drawing.SystemColors.WindowText;
			categoryTree1.AfterSelect += new gui.userControls.structure.Tree.CategoryTreeEventHandler
				(showCatSchPanel);
			categoryTree1.NodeClick += new gui.userControls.structure.Tree.CategoryTreeNodeClickEventHandler
				(categoryTree1_NodeClick);
			// 
			// toolStrip1
			// 
			toolStrip1.Dock = global::System.Windows.Forms.DockStyle.None;
			toolStrip1.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
			toolStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { toolStripLabel1
				, addStructurebutton, removeToolStripButton, toolStripEditButton, manageAttachedCategories
				 });
			toolStrip1.Location = new global::System.Drawing.Point(0, 0);
			toolStrip1.Name = "toolStrip1";
			toolStrip1.Size = new global::System.Drawing.Size(310, 38);
			toolStrip1.Stretch = true;
			toolStrip1.TabIndex = 0;
			// 
			// toolStripLabel1
			// 
			toolStripLabel1.Name = "toolStripLabel1";
			toolStripLabel1.Size = new global::System.Drawing.Size(100, 35);
			toolStripLabel1.Text = "Category Scheme";
			// 
			// addStructurebutton
			// 
			addStructurebutton.Alignment = global::System.Windows.Forms.ToolStripItemAlignment
				.Right;
			addStructurebutton.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem
				[] { addCategoryToolStripMenuItem, addDataflowToolStripMenuItem, addCategorySchemeToolStripMenuItem
				, addToolStripMenuItem });
			addStructurebutton.Image = global::org.ralralor.ma.Properties.Resources.add;
			addStructurebutton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			addStructurebutton.Name = "addStructurebutton";
			addStructurebutton.Size = new global::System.Drawing.Size(42, 35);
			addStructurebutton.Text = "Add";
			addStructurebutton.TextImageRelation = global::System.Windows.Forms.TextImageRelation
				.ImageAboveText;
			// 
			// addCategoryToolStripMenuItem
			// 
			addCategoryToolStripMenuItem.Enabled = false;
			addCategoryToolStripMenuItem.Name = "addCategoryToolStripMenuItem";
			addCategoryToolStripMenuItem.Size = new global::System.Drawing.Size(201, 22);
			addCategoryToolStripMenuItem.Text = "Add Category";
			addCategoryToolStripMenuItem.ToolTipText = "Add a category under the selected category or  category scheme";
			addCategoryToolStripMenuItem.Click += new global::System.EventHandler(addCategoryToolStripMenuItem_Click
				);
			// 
			// addDataflowToolStripMenuItem
			// 
			addDataflowToolStripMenuItem.Enabled = false;
			addDataflowToolStripMenuItem.Name = "addDataflowToolStripMenuItem";
			addDataflowToolStripMenuItem.Size = new global::System.Drawing.Size(201, 22);
			addDataflowToolStripMenuItem.Text = "Add Dataflow";
			addDataflowToolStripMenuItem.ToolTipText = "Add a dataflow under the selected category";
			addDataflowToolStripMenuItem.Click += new global::System.EventHandler(addDataflowToolStripMenuItem_Click
				);
			// 
			// addCategorySchemeToolStripMenuItem
			// 
			addCategorySchemeToolStripMenuItem.Name = "addCategorySchemeToolStripMenuItem";
			addCategorySchemeToolStripMenuItem.Size = new global::System.Drawing.Size(201, 22
				);
			addCategorySchemeToolStripMenuItem.Text = "Add Category Scheme";
			addCategorySchemeToolStripMenuItem.ToolTipText = "Add a root category scheme";
			addCategorySchemeToolStripMenuItem.Click += new global::System.EventHandler(addCategorySchemeToolStripMenuItem_Click
				);
			// 
			// addToolStripMenuItem
			// 
			addToolStripMenuItem.Name = "addToolStripMenuItem";
			addToolStripMenuItem.Size = new global::System.Drawing.Size(201, 22);
			addToolStripMenuItem.Text = "Add SDMX Structure file";
			addToolStripMenuItem.ToolTipText = "Import a SDMX-ML Structure file. SDMX-ML Structure files usually contain DSD, Codlists, Categories and Dataflows."
				;
			addToolStripMenuItem.Click += new global::System.EventHandler(AddStructure);
			// 
			// removeToolStripButton
			// 
			removeToolStripButton.Alignment = global::System.Windows.Forms.ToolStripItemAlignment
				.Right;
			removeToolStripButton.Enabled = false;
			removeToolStripButton.Image = global::org.ralralor.ma.Properties.Resources.remove;
			removeToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			removeToolStripButton.Name = "removeToolStripButton";
			removeToolStripButton.Size = new global::System.Drawing.Size(54, 35);
			removeToolStripButton.Text = "Remove";
			removeToolStripButton.TextImageRelation = global::System.Windows.Forms.TextImageRelation
				.ImageAboveText;
			removeToolStripButton.ToolTipText = "Remove Category/Dataflow";
			removeToolStripButton.Click += new global::System.EventHandler(removeToolStripButton_Click
				);
			// 
			// toolStripEditButton
			// 
			toolStripEditButton.Alignment = global::System.Windows.Forms.ToolStripItemAlignment
				.Right;
			toolStripEditButton.Enabled = false;
			toolStripEditButton.Image = global::org.ralralor.ma.Properties.Resources.view;
			toolStripEditButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			toolStripEditButton.Name = "toolStripEditButton";
			toolStripEditButton.Size = new global::System.Drawing.Size(31, 35);
			toolStripEditButton.Text = "Edit";
			toolStripEditButton.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
			toolStripEditButton.TextImageRelation = global::System.Windows.Forms.TextImageRelation
				.ImageAboveText;
			toolStripEditButton.Click += new global::System.EventHandler(toolStripEditButton_Click
				);
			// 
			// manageAttachedCategories
			// 
			manageAttachedCategories.Alignment = global::System.Windows.Forms.ToolStripItemAlignment
				.Right;
			manageAttachedCategories.Enabled = false;
			manageAttachedCategories.Image = global::org.ralralor.ma.Properties.Resources.add;
			manageAttachedCategories.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			manageAttachedCategories.Name = "manageAttachedCategories";
			manageAttachedCategories.Size = new global::System.Drawing.Size(55, 35);
			manageAttachedCategories.Text = "Attach...";
			manageAttachedCategories.TextImageRelation = global::System.Windows.Forms.TextImageRelation
				.ImageAboveText;
			manageAttachedCategories.ToolTipText = "Manage Attached Categories";
			manageAttachedCategories.Click += new global::System.EventHandler(ManageAttachedCategories_Click
				);
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.ColumnCount = 2;
			tableLayoutPanel2.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle
				(global::System.Windows.Forms.SizeType.Percent, 34.51464f));
			tableLayoutPanel2.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle
				(global::System.Windows.Forms.SizeType.Percent, 31.89522f));
			tableLayoutPanel2.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle
				(global::System.Windows.Forms.SizeType.Percent, 33.74422f));
			tableLayoutPanel2.Controls.Add(toolStripContainer2, 0, 0);
			tableLayoutPanel2.Controls.Add(mainStrComponenteToolStripContainer, 1, 0);
			tableLayoutPanel2.Dock = global::System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel2.Location = new global::System.Drawing.Point(0, 0);
			tableLayoutPanel2.Margin = new global::System.Windows.Forms.Padding(0);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.RowCount = 1;
			tableLayoutPanel2.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType
				.Percent, 100.0f));
			tableLayoutPanel2.Size = new global::System.Drawing.Size(672, 409);
			tableLayoutPanel2.TabIndex = 0;
			// 
			// toolStripContainer2
			// 
			toolStripContainer2.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles
				.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles
				.Left) | global::System.Windows.Forms.AnchorStyles.Right));
			toolStripContainer2.BottomToolStripPanelVisible = false;
			// 
			// toolStripContainer2.ContentPanel
			// 
			toolStripContainer2.ContentPanel.Controls.Add(dsdGridVIew);
			toolStripContainer2.ContentPanel.Size = new global::System.Drawing.Size(343, 365
				);
			toolStripContainer2.LeftToolStripPanelVisible = false;
			toolStripContainer2.Location = new global::System.Drawing.Point(3, 3);
			toolStripContainer2.Name = "toolStripContainer2";
			toolStripContainer2.RightToolStripPanelVisible = false;
			toolStripContainer2.Size = new global::System.Drawing.Size(343, 403);
			toolStripContainer2.TabIndex = 1;
			toolStripContainer2.Text = "toolStripContainer1";
			// 
			// toolStripContainer2.TopToolStripPanel
			// 
			toolStripContainer2.TopToolStripPanel.Controls.Add(toolStrip2);
			// 
			// dsdGridVIew
			// 
			dsdGridVIew.AllowUserToAddRows = false;
			dsdGridVIew.AllowUserToDeleteRows = false;
			dsdGridVIew.AutoGenerateColumns = false;
			dsdGridVIew.AutoSizeColumnsMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode
				.Fill;
			dsdGridVIew.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode
				.AutoSize;
			dsdGridVIew.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn
				[] { aGENCYDataGridViewTextBoxColumn, iDDataGridViewTextBoxColumn, vERSIONDataGridViewTextBoxColumn
				, dSDIDDataGridViewTextBoxColumn });
			dsdGridVIew.Cursor = global::System.Windows.Forms.Cursors.Default;
			dsdGridVIew.DataSource = dSDSetBindingSource;
			dsdGridVIew.Dock = global::System.Windows.Forms.DockStyle.Fill;
			dsdGridVIew.Location = new global::System.Drawing.Point(0, 0);
			dsdGridVIew.Name = "dsdGridVIew";
			dsdGridVIew.ReadOnly = true;
			dsdGridVIew.RowHeadersVisible = false;
			dsdGridVIew.RowHeadersWidth = 20;
			dsdGridVIew.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode
				.FullRowSelect;
			dsdGridVIew.Size = new global::System.Drawing.Size(343, 365);
			dsdGridVIew.TabIndex = 0;
			dsdGridVIew.CellClick += new global::System.Windows.Forms.DataGridViewCellEventHandler
				(ShowSelectDSD);
			dsdGridVIew.DataError += new global::System.Windows.Forms.DataGridViewDataErrorEventHandler
				(dsdGridVIew_DataError);
			dsdGridVIew.SelectionChanged += new global::System.EventHandler(dsdGridVIew_SelectionChanged
				);
			// 
			// aGENCYDataGridViewTextBoxColumn
			// 
			aGENCYDataGridViewTextBoxColumn.DataPropertyName = "AGENCY";
			aGENCYDataGridViewTextBoxColumn.FillWeight = 50.0f;
			aGENCYDataGridViewTextBoxColumn.HeaderText = "AGENCY";
			aGENCYDataGridViewTextBoxColumn.Name = "aGENCYDataGridViewTextBoxColumn";
			aGENCYDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// iDDataGridViewTextBoxColumn
			// 
			iDDataGridViewTextBoxColumn.DataPropertyName = "ID";
			iDDataGridViewTextBoxColumn.HeaderText = "ID";
			iDDataGridViewTextBoxColumn.Name = "iDDataGridViewTextBoxColumn";
			iDDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// vERSIONDataGridViewTextBoxColumn
			// 
			vERSIONDataGridViewTextBoxColumn.DataPropertyName = "VERSION";
			vERSIONDataGridViewTextBoxColumn.FillWeight = 50.0f;
			vERSIONDataGridViewTextBoxColumn.HeaderText = "VERSION";
			vERSIONDataGridViewTextBoxColumn.Name = "vERSIONDataGridViewTextBoxColumn";
			vERSIONDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// dSDIDDataGridViewTextBoxColumn
			// 
			dSDIDDataGridViewTextBoxColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode
				.None;
			dSDIDDataGridViewTextBoxColumn.DataPropertyName = "DSD_ID";
			dSDIDDataGridViewTextBoxColumn.HeaderText = "DSD_ID";
			dSDIDDataGridViewTextBoxColumn.MinimumWidth = 2;
			dSDIDDataGridViewTextBoxColumn.Name = "dSDIDDataGridViewTextBoxColumn";
			dSDIDDataGridViewTextBoxColumn.ReadOnly = true;
			dSDIDDataGridViewTextBoxColumn.Visible = false;
			dSDIDDataGridViewTextBoxColumn.Width = 2;
			// 
			// dSDSetBindingSource
			// 
			dSDSetBindingSource.DataMember = "DSDSet";
			dSDSetBindingSource.DataSource = maStoreDataSet;
			// 
			// maStoreDataSet
			// 
			maStoreDataSet.DataSetName = "MaStoreDataSet";
			maStoreDataSet.SchemaSerializationMode = global::System.Data.SchemaSerializationMode
				.IncludeSchema;
			// 
			// toolStrip2
			// 
			toolStrip2.Dock = global::System.Windows.Forms.DockStyle.None;
			toolStrip2.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
			toolStrip2.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { toolStripLabel2
				, removeDsdToolStripButton });
			toolStrip2.Location = new global::System.Drawing.Point(0, 0);
			toolStrip2.Name = "toolStrip2";
			toolStrip2.Size = new global::System.Drawing.Size(343, 38);
			toolStrip2.Stretch = true;
			toolStrip2.TabIndex = 0;
			// 
			// toolStripLabel2
			// 
			toolStripLabel2.Name = "toolStripLabel2";
			toolStripLabel2.Size = new global::System.Drawing.Size(34, 35);
			toolStripLabel2.Text = "DSDs";
			// 
			// removeDsdToolStripButton
			// 
			removeDsdToolStripButton.Image = global::org.ralralor.ma.Properties.Resources.remove;
			removeDsdToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			removeDsdToolStripButton.Name = "removeDsdToolStripButton";
			removeDsdToolStripButton.Size = new global::System.Drawing.Size(54, 35);
			removeDsdToolStripButton.Text = "Remove";
			removeDsdToolStripButton.TextImageRelation = global::System.Windows.Forms.TextImageRelation
				.ImageAboveText;
			removeDsdToolStripButton.Click += new global::System.EventHandler(removeDsdToolStripButton_Click
				);
			// 
			// mainStrComponenteToolStripContainer
			// 
			mainStrComponenteToolStripContainer.Anchor = ((global::System.Windows.Forms.AnchorStyles
				)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles
				.Bottom) | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles
				.Right));
			mainStrComponenteToolStripContainer.BottomToolStripPanelVisible = false;
			// 
			// mainStrComponenteToolStripContainer.ContentPanel
			// 
			mainStrComponenteToolStripContainer.ContentPanel.Controls.Add(componentDataGridView
				);
			mainStrComponenteToolStripContainer.ContentPanel.Size = new global::System.Drawing.Size
				(317, 378);
			mainStrComponenteToolStripContainer.LeftToolStripPanelVisible = false;
			mainStrComponenteToolStripContainer.Location = new global::System.Drawing.Point(
				352, 3);
			mainStrComponenteToolStripContainer.Name = "mainStrComponenteToolStripContainer";
			mainStrComponenteToolStripContainer.RightToolStripPanelVisible = false;
			mainStrComponenteToolStripContainer.Size = new global::System.Drawing.Size(317, 403
				);
			mainStrComponenteToolStripContainer.TabIndex = 2;
			mainStrComponenteToolStripContainer.Text = "toolStripContainer2";
			// 
			// mainStrComponenteToolStripContainer.TopToolStripPanel
			// 
			mainStrComponenteToolStripContainer.TopToolStripPanel.Controls.Add(mainStrComponentsToolStrip
				);
			// 
			// componentDataGridView
			// 
			componentDataGridView.AllowUserToAddRows = false;
			componentDataGridView.AllowUserToDeleteRows = false;
			componentDataGridView.AutoGenerateColumns = false;
			componentDataGridView.AutoSizeColumnsMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode
				.Fill;
			componentDataGridView.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode
				.AutoSize;
			componentDataGridView.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn
				[] { iDDataGridViewTextBoxColumn1, tYPEDataGridViewTextBoxColumn, CL_ID, componentTypeImage
				 });
			componentDataGridView.ContextMenuStrip = componentContextMenuStrip;
			componentDataGridView.Cursor = global::System.Windows.Forms.Cursors.Default;
			componentDataGridView.DataSource = fKDSDSetComponentSetBindingSource;
			componentDataGridView.Dock = global::System.Windows.Forms.DockStyle.Fill;
			componentDataGridView.Location = new global::System.Drawing.Point(0, 0);
			componentDataGridView.Name = "componentDataGridView";
			componentDataGridView.ReadOnly = true;
			componentDataGridView.RowHeadersVisible = false;
			componentDataGridView.RowHeadersWidth = 20;
			componentDataGridView.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode
				.FullRowSelect;
			componentDataGridView.Size = new global::System.Drawing.Size(317, 378);
			componentDataGridView.TabIndex = 0;
			componentDataGridView.CellClick += new global::System.Windows.Forms.DataGridViewCellEventHandler
				(componentDataGridView_CellClick);
			componentDataGridView.DataError += new global::System.Windows.Forms.DataGridViewDataErrorEventHandler
				(dsdGridVIew_DataError);
			componentDataGridView.RowsAdded += new global::System.Windows.Forms.DataGridViewRowsAddedEventHandler
				(componentDataGridView_RowsAdded);
			// 
			// iDDataGridViewTextBoxColumn1
			// 
			iDDataGridViewTextBoxColumn1.DataPropertyName = "ID";
			iDDataGridViewTextBoxColumn1.HeaderText = "ID";
			iDDataGridViewTextBoxColumn1.Name = "iDDataGridViewTextBoxColumn1";
			iDDataGridViewTextBoxColumn1.ReadOnly = true;
			// 
			// tYPEDataGridViewTextBoxColumn
			// 
			tYPEDataGridViewTextBoxColumn.DataPropertyName = "TYPE";
			tYPEDataGridViewTextBoxColumn.HeaderText = "TYPE";
			tYPEDataGridViewTextBoxColumn.Name = "tYPEDataGridViewTextBoxColumn";
			tYPEDataGridViewTextBoxColumn.ReadOnly = true;
			tYPEDataGridViewTextBoxColumn.Visible = false;
			// 
			// CL_ID
			// 
			CL_ID.DataPropertyName = "CL_ID";
			CL_ID.HeaderText = "CL_ID";
			CL_ID.Name = "CL_ID";
			CL_ID.ReadOnly = true;
			CL_ID.Visible = false;
			// 
			// componentTypeImage
			// 
			componentTypeImage.FillWeight = 50.0f;
			componentTypeImage.HeaderText = "Type";
			componentTypeImage.Image = ((global::System.Drawing.Image)(resources.GetObject("componentTypeImage.Image"
				)));
			componentTypeImage.ImageLayout = global::System.Windows.Forms.DataGridViewImageCellLayout
				.Zoom;
			componentTypeImage.Name = "componentTypeImage";
			componentTypeImage.ReadOnly = true;
			componentTypeImage.Resizable = global::System.Windows.Forms.DataGridViewTriState
				.True;
			componentTypeImage.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode
				.Automatic;
			componentTypeImage.ToolTipText = "Dimension";
			// 
			// componentContextMenuStrip
			// 
			componentContextMenuStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem
				[] { componentInformationToolStripMenuItem });
			componentContextMenuStrip.Name = "componentContextMenuStrip";
			componentContextMenuStrip.Size = new global::System.Drawing.Size(205, 26);
			// 
			// componentInformationToolStripMenuItem
			// 
			componentInformationToolStripMenuItem.Name = "componentInformationToolStripMenuItem";
			componentInformationToolStripMenuItem.Size = new global::System.Drawing.Size(204
				, 22);
			componentInformationToolStripMenuItem.Text = "Component Information";
			componentInformationToolStripMenuItem.Click += new global::System.EventHandler(componentInformationToolStripMenuItem_Click
				);
			// 
			// fKDSDSetComponentSetBindingSource
			// 
			fKDSDSetComponentSetBindingSource.DataMember = "FK_DSDSet_ComponentSet";
			fKDSDSetComponentSetBindingSource.DataSource = dSDSetBindingSource;
			// 
			// mainStrComponentsToolStrip
			// 
			mainStrComponentsToolStrip.Dock = global::System.Windows.Forms.DockStyle.None;
			mainStrComponentsToolStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle
				.Hidden;
			mainStrComponentsToolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem
				[] { mainStrCompLabel });
			mainStrComponentsToolStrip.Location = new global::System.Drawing.Point(0, 0);
			mainStrComponentsToolStrip.Name = "mainStrComponentsToolStrip";
			mainStrComponentsToolStrip.Size = new global::System.Drawing.Size(317, 25);
			mainStrComponentsToolStrip.Stretch = true;
			mainStrComponentsToolStrip.TabIndex = 0;
			// 
			// mainStrCompLabel
			// 
			mainStrCompLabel.Name = "mainStrCompLabel";
			mainStrCompLabel.Size = new global::System.Drawing.Size(76, 22);
			mainStrCompLabel.Text = "Components";
			// 
			// codelistSetBindingSource
			// 
			codelistSetBindingSource.DataMember = "DSDSet_CodelistSet";
			codelistSetBindingSource.DataSource = dSDSetBindingSource;
			// 
			// imageList1
			// 
			imageList1.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources
				.GetObject("imageList1.ImageStream")));
			imageList1.TransparentColor = global::System.Drawing.Color.Transparent;
			imageList1.Images.SetKeyName(0, "category.png");
			imageList1.Images.SetKeyName(1, "dfd.png");
			imageList1.Images.SetKeyName(2, "dsd.png");
			// 
			// itemSource
			// 
			itemSource.DataMember = "ItemSet";
			itemSource.DataSource = maStoreDataSet;
			// 
			// artefactSource
			// 
			artefactSource.DataMember = "ARTEFACT";
			artefactSource.DataSource = maStoreDataSet;
			// 
			// bindingSource1
			// 
			bindingSource1.DataMember = "CategorySchemeSet";
			bindingSource1.DataSource = maStoreDataSet;
			// 
			// categorySource
			// 
			categorySource.DataMember = "CategorySet";
			categorySource.DataSource = maStoreDataSet;
			// 
			// dataflowBindingSource
			// 
			dataflowBindingSource.DataMember = "DataflowSet";
			dataflowBindingSource.DataSource = maStoreDataSet;
			// 
			// dataGridViewImageColumn1
			// 
			dataGridViewImageColumn1.FillWeight = 50.0f;
			dataGridViewImageColumn1.HeaderText = "Type";
			dataGridViewImageColumn1.Image = ((global::System.Drawing.Image)(resources.GetObject
				("dataGridViewImageColumn1.Image")));
			dataGridViewImageColumn1.ImageLayout = global::System.Windows.Forms.DataGridViewImageCellLayout
				.Zoom;
			dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
			dataGridViewImageColumn1.ReadOnly = true;
			dataGridViewImageColumn1.Resizable = global::System.Windows.Forms.DataGridViewTriState
				.True;
			dataGridViewImageColumn1.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode
				.Automatic;
			dataGridViewImageColumn1.ToolTipText = "Dimension";
			dataGridViewImageColumn1.Width = 236;
			// 
			// itemSet_ItemNameDescriptionSet
			// 
			itemSet_ItemNameDescriptionSet.AllowNew = false;
			itemSet_ItemNameDescriptionSet.DataMember = "ItemSet_ItemNameDescription";
			itemSet_ItemNameDescriptionSet.DataSource = itemSource;
			// 
			// artefactNameDescriptionBindingSource
			// 
			artefactNameDescriptionBindingSource.DataMember = "ARTEFACT_ArtefactNameDescriptionSet";
			artefactNameDescriptionBindingSource.DataSource = artefactSource;
			// 
			// dsdNameDescriptionBindingSource
			// 
			dsdNameDescriptionBindingSource.DataMember = "DSDSet_ArtefactNameDescriptionSet";
			dsdNameDescriptionBindingSource.DataSource = dSDSetBindingSource;
			// 
			// codeSetBindingSource
			// 
			codeSetBindingSource.DataMember = "FK_CodelistSet_CodeSet";
			codeSetBindingSource.DataSource = codelistSetBindingSource;
			// 
			// codelistNameSetBindingSource
			// 
			codelistNameSetBindingSource.DataMember = "CodelistSet_ArtefactNameDescriptionSet";
			codelistNameSetBindingSource.DataSource = codelistSetBindingSource;
			// 
			// fillTablesBackgroundWorker
			// 
			fillTablesBackgroundWorker.WorkerReportsProgress = true;
			fillTablesBackgroundWorker.DoWork += new global::System.ComponentModel.DoWorkEventHandler
				(fillTablesBackgroundWorker_DoWork);
			fillTablesBackgroundWorker.ProgressChanged += new global::System.ComponentModel.ProgressChangedEventHandler
				(fillTablesBackgroundWorker_ProgressChanged);
			fillTablesBackgroundWorker.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler
				(fillTablesBackgroundWorker_RunWorkerCompleted);
			// 
			// dataGridViewTextBoxColumn1
			// 
			dataGridViewTextBoxColumn1.DataPropertyName = "ID";
			dataGridViewTextBoxColumn1.HeaderText = "ID";
			dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			dataGridViewTextBoxColumn1.ReadOnly = true;
			dataGridViewTextBoxColumn1.Width = 142;
			// 
			// dataGridViewTextBoxColumn2
			// 
			dataGridViewTextBoxColumn2.DataPropertyName = "VERSION";
			dataGridViewTextBoxColumn2.FillWeight = 50.0f;
			dataGridViewTextBoxColumn2.HeaderText = "VERSION";
			dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			dataGridViewTextBoxColumn2.ReadOnly = true;
			dataGridViewTextBoxColumn2.Width = 71;
			// 
			// dataGridViewTextBoxColumn3
			// 
			dataGridViewTextBoxColumn3.DataPropertyName = "AGENCY";
			dataGridViewTextBoxColumn3.FillWeight = 50.0f;
			dataGridViewTextBoxColumn3.HeaderText = "AGENCY";
			dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			dataGridViewTextBoxColumn3.ReadOnly = true;
			dataGridViewTextBoxColumn3.Width = 71;
			// 
			// dataGridViewTextBoxColumn4
			// 
			dataGridViewTextBoxColumn4.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode
				.None;
			dataGridViewTextBoxColumn4.DataPropertyName = "DSD_ID";
			dataGridViewTextBoxColumn4.HeaderText = "DSD_ID";
			dataGridViewTextBoxColumn4.MinimumWidth = 2;
			dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			dataGridViewTextBoxColumn4.ReadOnly = true;
			dataGridViewTextBoxColumn4.Visible = false;
			dataGridViewTextBoxColumn4.Width = 2;
			// 
			// dataGridViewTextBoxColumn5
			// 
			dataGridViewTextBoxColumn5.DataPropertyName = "ID";
			dataGridViewTextBoxColumn5.HeaderText = "ID";
			dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			dataGridViewTextBoxColumn5.ReadOnly = true;
			dataGridViewTextBoxColumn5.Width = 163;
			// 
			// dataGridViewTextBoxColumn6
			// 
			dataGridViewTextBoxColumn6.DataPropertyName = "TYPE";
			dataGridViewTextBoxColumn6.HeaderText = "TYPE";
			dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			dataGridViewTextBoxColumn6.ReadOnly = true;
			dataGridViewTextBoxColumn6.Visible = false;
			// 
			// dataGridViewTextBoxColumn7
			// 
			dataGridViewTextBoxColumn7.DataPropertyName = "CL_ID";
			dataGridViewTextBoxColumn7.HeaderText = "CL_ID";
			dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
			dataGridViewTextBoxColumn7.ReadOnly = true;
			dataGridViewTextBoxColumn7.Visible = false;
			// 
			// dataGridViewTextBoxColumn8
			// 
			dataGridViewTextBoxColumn8.DataPropertyName = "ID";
			dataGridViewTextBoxColumn8.HeaderText = "ID";
			dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
			dataGridViewTextBoxColumn8.ReadOnly = true;
			dataGridViewTextBoxColumn8.Width = 158;
			// 
			// dataGridViewTextBoxColumn9
			// 
			dataGridViewTextBoxColumn9.DataPropertyName = "VERSION";
			dataGridViewTextBoxColumn9.FillWeight = 50.0f;
			dataGridViewTextBoxColumn9.HeaderText = "VERSION";
			dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
			dataGridViewTextBoxColumn9.ReadOnly = true;
			dataGridViewTextBoxColumn9.Width = 78;
			// 
			// dataGridViewTextBoxColumn10
			// 
			dataGridViewTextBoxColumn10.DataPropertyName = "AGENCY";
			dataGridViewTextBoxColumn10.FillWeight = 50.0f;
			dataGridViewTextBoxColumn10.HeaderText = "AGENCY";
			dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
			dataGridViewTextBoxColumn10.ReadOnly = true;
			dataGridViewTextBoxColumn10.Width = 79;
			// 
			// dataGridViewTextBoxColumn11
			// 
			dataGridViewTextBoxColumn11.DataPropertyName = "CL_ID";
			dataGridViewTextBoxColumn11.HeaderText = "CL_ID";
			dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
			dataGridViewTextBoxColumn11.ReadOnly = true;
			dataGridViewTextBoxColumn11.Visible = false;
			// 
			// dataGridViewTextBoxColumn12
			// 
			dataGridViewTextBoxColumn12.DataPropertyName = "DSD_ID";
			dataGridViewTextBoxColumn12.HeaderText = "DSD_ID";
			dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
			dataGridViewTextBoxColumn12.ReadOnly = true;
			dataGridViewTextBoxColumn12.Visible = false;
			// 
			// dataGridViewTextBoxColumn13
			// 
			dataGridViewTextBoxColumn13.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode
				.Fill;
			dataGridViewTextBoxColumn13.FillWeight = 40.0f;
			dataGridViewTextBoxColumn13.HeaderText = "Id";
			dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
			dataGridViewTextBoxColumn13.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn14
			// 
			dataGridViewTextBoxColumn14.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode
				.Fill;
			dataGridViewTextBoxColumn14.FillWeight = 40.0f;
			dataGridViewTextBoxColumn14.HeaderText = "Agency";
			dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
			dataGridViewTextBoxColumn14.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn15
			// 
			dataGridViewTextBoxColumn15.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode
				.Fill;
			dataGridViewTextBoxColumn15.FillWeight = 20.0f;
			dataGridViewTextBoxColumn15.HeaderText = "Ver";
			dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
			dataGridViewTextBoxColumn15.ReadOnly = true;
			// 
			// importBackgroundWorker
			// 
			importBackgroundWorker.DoWork += new global::System.ComponentModel.DoWorkEventHandler
				(importBackgroundWorker_DoWork);
			importBackgroundWorker.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler
				(importBackgroundWorker_RunWorkerCompleted);
			// 
			// contextMenuTree
			// 
			contextMenuTree.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { 
				viewEditToolStripMenuItem, addCategoryToolStripMenuItem1, addDataflowToolStripMenuItem1
				, removeToolStripMenuItem, manageAttachedCategoriesToolStripMenuItem });
			contextMenuTree.Name = "contextMenuTree";
			contextMenuTree.Size = new global::System.Drawing.Size(148, 92);
			// 
			// viewEditToolStripMenuItem
			// 
			viewEditToolStripMenuItem.Image = global::org.ralralor.ma.Properties.Resources.view;
			viewEditToolStripMenuItem.Name = "viewEditToolStripMenuItem";
			viewEditToolStripMenuItem.Size = new global::System.Drawing.Size(147, 22);
			viewEditToolStripMenuItem.Text = "Edit";
			viewEditToolStripMenuItem.Click += new global::System.EventHandler(viewEditToolStripMenuItem_Click
				);
			// 
			// addCategoryToolStripMenuItem1
			// 
			addCategoryToolStripMenuItem1.Image = global::org.ralralor.ma.Properties.Resources.
				add;
			addCategoryToolStripMenuItem1.Name = "addCategoryToolStripMenuItem1";
			addCategoryToolStripMenuItem1.Size = new global::System.Drawing.Size(147, 22);
			addCategoryToolStripMenuItem1.Text = "Add Category";
			addCategoryToolStripMenuItem1.Click += new global::System.EventHandler(addCategoryToolStripMenuItem1_Click
				);
			// 
			// addDataflowToolStripMenuItem1
			// 
			addDataflowToolStripMenuItem1.Image = global::org.ralralor.ma.Properties.Resources.
				add;
			addDataflowToolStripMenuItem1.Name = "addDataflowToolStripMenuItem1";
			addDataflowToolStripMenuItem1.Size = new global::System.Drawing.Size(147, 22);
			addDataflowToolStripMenuItem1.Text = "Add Dataflow";
			addDataflowToolStripMenuItem1.Click += new global::System.EventHandler(addDataflowToolStripMenuItem1_Click
				);
			// 
			// removeToolStripMenuItem
			// 
			removeToolStripMenuItem.Image = global::org.ralralor.ma.Properties.Resources.remove
				;
			removeToolStripMenuItem.Name = "removeToolStripMenuItem";
			removeToolStripMenuItem.Size = new global::System.Drawing.Size(147, 22);
			removeToolStripMenuItem.Text = "Remove";
			removeToolStripMenuItem.Click += new global::System.EventHandler(removeToolStripMenuItem_Click
				);
			// 
			// manageAttachedCategoriesToolStripMenuItem
			// 
			manageAttachedCategoriesToolStripMenuItem.Image = global::org.ralralor.ma.Properties.Resources
				.add;
			manageAttachedCategoriesToolStripMenuItem.Name = "manageAttachedCategoriesToolStripMenuItem";
			manageAttachedCategoriesToolStripMenuItem.Size = new global::System.Drawing.Size
				(147, 22);
			manageAttachedCategoriesToolStripMenuItem.ToolTipText = "Manage Attached Categories";
			manageAttachedCategoriesToolStripMenuItem.Text = "Attach...";
			manageAttachedCategoriesToolStripMenuItem.Click += new global::System.EventHandler
				(manageAttachedCategoriesToolStripMenuItem_Click);
			// 
			// structurePanel
			// 
			AutoScaleDimensions = new global::System.Drawing.SizeF(6.0f, 13.0f);
			AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			AutoScroll = true;
			AutoSize = true;
			AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			Controls.Add(tableLayoutPanel1);
			Name = "structurePanel";
			Size = new global::System.Drawing.Size(989, 792);
			Load += new global::System.EventHandler(structurePanel_Load);
			Resize += new global::System.EventHandler(structurePanel_Resize);
			mainStrTableLayoutPanel.ResumeLayout(false);
			mainStrCatSchToolStripContainer.ContentPanel.ResumeLayout(false);
			mainStrCatSchToolStripContainer.TopToolStripPanel.ResumeLayout(false);
			mainStrCatSchToolStripContainer.TopToolStripPanel.PerformLayout();
			mainStrCatSchToolStripContainer.ResumeLayout(false);
			mainStrCatSchToolStripContainer.PerformLayout();
			mainStrCatSchToolStrip.ResumeLayout(false);
			mainStrCatSchToolStrip.PerformLayout();
			mainStrDsdsToolStripContainer1.ContentPanel.ResumeLayout(false);
			mainStrDsdsToolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			mainStrDsdsToolStripContainer1.TopToolStripPanel.PerformLayout();
			mainStrDsdsToolStripContainer1.ResumeLayout(false);
			mainStrDsdsToolStripContainer1.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)(mainStrDsdsDataGridView)).EndInit
				();
			mainStrDsdsToolStrip.ResumeLayout(false);
			mainStrDsdsToolStrip.PerformLayout();
			tableLayoutPanel1.ResumeLayout(false);
			selectedGroupBox.ResumeLayout(false);
			selectedSplitContainer.Panel1.ResumeLayout(false);
			selectedSplitContainer.Panel1.PerformLayout();
			selectedSplitContainer.ResumeLayout(false);
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			splitContainer1.ResumeLayout(false);
			toolStripContainer1.ContentPanel.ResumeLayout(false);
			toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			toolStripContainer1.TopToolStripPanel.PerformLayout();
			toolStripContainer1.ResumeLayout(false);
			toolStripContainer1.PerformLayout();
			toolStrip1.ResumeLayout(false);
			toolStrip1.PerformLayout();
			tableLayoutPanel2.ResumeLayout(false);
			toolStripContainer2.ContentPanel.ResumeLayout(false);
			toolStripContainer2.TopToolStripPanel.ResumeLayout(false);
			toolStripContainer2.TopToolStripPanel.PerformLayout();
			toolStripContainer2.ResumeLayout(false);
			toolStripContainer2.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)(dsdGridVIew)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(dSDSetBindingSource)).EndInit
				();
			((global::System.ComponentModel.ISupportInitialize)(maStoreDataSet)).EndInit();
			// Set after EndInit: Mono refuses a sort while the binding source is still initialising.
			dSDSetBindingSource.Sort = "AGENCY,ID,VERSION";
			toolStrip2.ResumeLayout(false);
			toolStrip2.PerformLayout();
			mainStrComponenteToolStripContainer.ContentPanel.ResumeLayout(false);
			mainStrComponenteToolStripContainer.TopToolStripPanel.ResumeLayout(false);
			mainStrComponenteToolStripContainer.TopToolStripPanel.PerformLayout();
			mainStrComponenteToolStripContainer.ResumeLayout(false);
			mainStrComponenteToolStripContainer.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)(componentDataGridView)).EndInit
				();
			componentContextMenuStrip.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(fKDSDSetComponentSetBindingSource
				)).EndInit();
			mainStrComponentsToolStrip.ResumeLayout(false);
			mainStrComponentsToolStrip.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)(codelistSetBindingSource)).EndInit
				();
			((global::System.ComponentModel.ISupportInitialize)(itemSource)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(artefactSource)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(bindingSource1)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(categorySource)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(dataflowBindingSource)).EndInit
				();
			((global::System.ComponentModel.ISupportInitialize)(itemSet_ItemNameDescriptionSet
				)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(artefactNameDescriptionBindingSource
				)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(dsdNameDescriptionBindingSource
				)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(codeSetBindingSource)).EndInit
				();
			((global::System.ComponentModel.ISupportInitialize)(codelistNameSetBindingSource
				)).EndInit();
			contextMenuTree.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion

		private static readonly log4net.ILog _log = log4net.LogManager.GetLogger(global::System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
	}
}

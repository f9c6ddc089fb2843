namespace Ralralor.Ma.Ui.QueryEditors
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    using Ralralor.Ma.PluginAPI.UI;
    using Ralralor.Ma.Ui.QueryEditors.Manager;
    using Ralralor.Ma.Model.Interface;
    using Ralralor.Ma.Model.QueryEditor;
    using Ralralor.Ma.Ui.Controls;

    /// <summary>
    /// The MDI query editor UC.
    /// </summary>
    public partial class MdiQueryEditorUC : BaseQueryControl
	{
		/// <summary>
		/// Represents the _mdiQueryEditorManager.
		/// </summary>
		private readonly IMdiQueryEditorManager _mdiQueryEditorManager;

		/// <summary>
		/// Represents the _activeForm.
		/// </summary>
		private ISubForm _activeForm;

		/// <summary>
		/// Represents the _activeRelation.
		/// </summary>
		private IRelationRenderEngine _activeRelation;

		/// <summary>
		/// Represents the _addTablesToolstripItem.
		/// </summary>
		private ToolStripMenuItem _addTablesToolstripItem;

		/// <summary>
		/// Represents the _canUpdate.
		/// </summary>
		private bool _canUpdate;

		/// <summary>
		/// Represents the _changeOrderItem.
		/// </summary>
		private CommandStripItem _changeOrderItem;

		/// <summary>
		/// Represents the _currentJoinType.
		/// </summary>
		private JoinType _currentJoinType;

		/// <summary>
		/// Represents the _deleteCmd.
		/// </summary>
		private CommandStripItem _deleteCmd;

		/// <summary>
		/// Represents the _doNotResize.
		/// </summary>
		private bool _doNotResize;

		/// <summary>
		/// Represents the _editCmd.
		/// </summary>
		private CommandStripItem _editCmd;

		/// <summary>
		/// Represents the _factor.
		/// </summary>
		private decimal _factor = 1;

		/// <summary>
		/// Represents the _mainPanelMenu.
		/// </summary>
		private ContextMenuStrip _mainPanelMenu;

		/// <summary>
		/// Represents the _mergeColumnsMenu.
		/// </summary>
		private ContextMenuStrip _mergeColumnsMenu;

		/// <summary>
		/// Represents the _mergeColumnsToolstripItem.
		/// </summary>
		private ToolStripMenuItem _mergeColumnsToolstripItem;

		/// <summary>
		/// Represents the _mergeSelectedColumns.
		/// </summary>
		private ToolStripButton _mergeSelectedColumns;

		/// <summary>
		/// Represents the _originalIsMdiController.
		/// </summary>
		private bool _originalIsMdiController;

		/// <summary>
		/// Represents the _parentForm.
		/// </summary>
		private Form _parentForm;

		/// <summary>
		/// Represents the _queryMetadata.
		/// </summary>
		private IQueryMetadata _queryMetadata;

		/// <summary>
		/// Represents the _rectangle.
		/// </summary>
		private Rectangle _rectangle;

		/// <summary>
		/// Represents the _relations.
		/// </summary>
		private readonly System.Collections.Generic.List<IRelationRenderEngine> _relations = new System.Collections.Generic.List<IRelationRenderEngine>();

		/// <summary>
		/// Represents the _relationValidator.
		/// </summary>
		private IRelationValidator _relationValidator;

		/// <summary>
		/// Represents the _removeRelationToolstripItem.
		/// </summary>
		private ToolStripMenuItem _removeRelationToolstripItem;

		/// <summary>
		/// Represents the _tableCommandStrip.
		/// </summary>
		private CommandStrip _tableCommandStrip;

		/// <summary>
		/// Represents the _tableMenu.
		/// </summary>
		private ContextMenuStrip _tableMenu;

		/// <summary>
		/// Represents the _tablesSetup.
		/// </summary>
		private bool _tablesSetup;

		/// <summary>
		/// Represents the _testQuery.
		/// </summary>
		private ToolStripMenuItem _testQuery;

		/// <summary>
		/// Represents the _unmergeColumnsMenu.
		/// </summary>
		private ContextMenuStrip _unmergeColumnsMenu;

		/// <summary>
		/// Represents the _unmergeColumnsToolstripItem.
		/// </summary>
		private ToolStripMenuItem _unmergeColumnsToolstripItem;

		/// <summary>
		/// Initializes a new instance of the <see cref="MdiQueryEditorUC"/> class.
		/// </summary>
		public MdiQueryEditorUC()
			: this(new MdiQueryEditorManager())
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MdiQueryEditorUC"/> class.
		/// </summary>
		/// <param name="mdiQueryEditorManager">The mdi query editor manager.</param>
		/// <exception cref="System.ArgumentNullException">mdiQueryEditorManager</exception>
		public MdiQueryEditorUC(IMdiQueryEditorManager mdiQueryEditorManager)
		{
			if (mdiQueryEditorManager == null)
			{
				throw new System.ArgumentNullException("mdiQueryEditorManager");
			}
			_mdiQueryEditorManager = mdiQueryEditorManager;
			// InitialiseControls uses the designer controls, so it must run after
			// InitializeComponent.
			InitializeComponent();
			InitialiseControls();
		}

		/// <summary>
		/// Gets ActiveForm.
		/// </summary>
		public ISubForm ActiveForm
		{
		    get { return this._activeForm; }
		}

		/// <summary>
		/// Gets a value indicating whether Allow Dataset column names editing.
		/// </summary>
		public override bool AllowDatasetColumnNamesEditing
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether Update is allowed.
		/// </summary>
		public override bool CanUpdate
		{
			get
			{
				return this._canUpdate;
			}

			set
			{
				this._canUpdate = value;
				// The Update in DB button follows this flag.
				RefreshStripButton.Enabled = this._canUpdate;
			}
		}

		/// <summary>
		/// The editor's serialized metadata e.g metadata of the panel's controls.
		/// </summary>
		public override string EditorMetadata
		{
			get
			{
				return this._mdiQueryEditorManager.WriteQueryMetadata(this.QueryMetadata);
			}

			set
			{
				// A null or empty value starts a fresh design. Any other value is parsed.
				SetupQueryMetadata(string.IsNullOrEmpty(value) ? this._mdiQueryEditorManager.CreateQueryMetadata() : this._mdiQueryEditorManager.ReadQueryMetadata(value, CreateController()));
			}
		}

		/// <summary>
		/// SQL Query.. Note other way is to implement IUserQueryEditor
		/// </summary>
		public override string Query
		{
			get
			{
				IQueryMetadata queryMetadata = this.QueryMetadata;
				// Unconnected or empty designs yield an empty query rather than partial SQL.
				if (queryMetadata.HasUnconnectedTables() || queryMetadata.TableInstances.Count == 0)
				{
					return string.Empty;
				}

				return this._mdiQueryEditorManager.GetSqlQuery(this.DdbDatabase, queryMetadata);
			}

			set
			{
			}
		}

		/// <summary>
		/// Gets or sets QueryMetadata.
		/// </summary>
		protected IQueryMetadata QueryMetadata
		{
			get
			{
				// In the designer a new, unstored instance is returned on every read.
				if (this.DesignMode && this._queryMetadata == null)
				{
					return new QueryMetadata();
				}

				return this._queryMetadata;
			}

			set
			{
				this._queryMetadata = value;
			}
		}

		/// <summary>
		/// Returns true if this dataset can be saved, this is often true but the same of not, it just means that something is InValid in the current data set.
		/// </summary>
		/// <param name="error">An out parameter which is set with the reason for why the dataset cannot be saved; otherwise it is set to null.</param>
		/// <returns>
		/// True if the dataset is saveable
		/// </returns>
		public override bool CanBeSaved(out string error)
		{
			error = null;

			// Check for unconnected tables.
			if (this.QueryMetadata.HasUnconnectedTables())
			{
				error = "Cannot save dataset because there are tables that are not connected on the designer.";
				return false;
			}

			// check if there are table instances.
			if (this.QueryMetadata.TableInstances.Count == 0)
			{
				error = "Cannot save dataset because it doesn't contain any tables. Please add at least one table from Add Tables.";
				return false;
			}

			return true;
		}

		/// <summary>
		/// Change the alias of a given column in all columns of dataset
		/// </summary>
		/// <param name="oldalias">The old column alias</param>
		/// <param name="newalias">The column's new alias</param>
		public override void ChangeColumnAlias(string oldalias, string newalias)
		{
			// Only the first column with the old alias is renamed, and one change event is raised.
			foreach (IColumnInstance isaf in this.QueryMetadata.ColumnInstances)
			{
				if (isaf.ID == oldalias)
				{
					isaf.ID = newalias;
					this.OnQueryMetadataChange();
					break;
				}
			}
		}

		/// <summary>
		/// Returns all columns, regardless of table.
		/// </summary>
		/// <returns>The returned columns names by their ID.</returns>
		public override System.Collections.Generic.Dictionary<string, string> GetDatasetColumns()
		{
			// Column IDs are keyed with ordinal, case-sensitive comparison.
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>(StringComparer.Ordinal);
			// With unions, the returned columns of the first union table come first. After them
			// come columns from tables that have no union relation.
			if (this.QueryMetadata.UnionRelations.Count > 0)
			{
				//Here we should load the union and whatever was fixed value first.
				ITableInstance firstTable = this.QueryMetadata.UnionRelations.GetFirstTableOfUnion();
				if (firstTable != null)
				{
					foreach (IColumnInstance fixedFirstTable in firstTable.ColumnInstances)
					{
						if (fixedFirstTable.IsReturned)
						{
							dictionary.Add(fixedFirstTable.ID, fixedFirstTable.Name);
						}
					}
				}

				foreach (IColumnInstance column in this.QueryMetadata.ColumnInstances)
				{
					// Columns of any table with a union relation are skipped, because the union's
					// column list was already taken from the first table. Dictionary.Add throws on
					// a repeated ID, so the same column must not be added twice.
					if (column.IsReturned && !column.TableInstance.HasUnionRelation())
					{
						dictionary.Add(column.ID, column.Name);
					}
				}
			}
			else
			{
				foreach (IColumnInstance column in this.QueryMetadata.ColumnInstances)
				{
					if (column.IsReturned)
					{
						dictionary.Add(column.ID, column.Name);
					}
				}
			}

			return dictionary;
		}

		/// <summary>
		/// OnLoad event 
		/// </summary>
		/// <param name="e">The event arguments</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (this.DesignMode)
			{
				return;
			}

			if (this.ParentForm != null)
			{
				// The parent's original MDI flag is saved so OnParentChanged can restore it. The
				// parent is forced to be an MDI container because AddTableInstance sets each table
				// form's MdiParent to it, and WinForms throws for a parent that is not an MDI
				// container.
				this._originalIsMdiController = this.ParentForm.IsMdiContainer;
				this._parentForm = this.ParentForm;
				if (!this._originalIsMdiController)
				{
					this.ParentForm.IsMdiContainer = true;
				}
			}

			// SetupTables runs once, from here or from SetupQueryMetadata, whichever comes first
			// after the parent exists.
			if (!this._tablesSetup)
			{
				this._tablesSetup = true;
				this.SetupTables();
			}

			// An empty canvas opens the table picker straight away.
			if (this.QueryMetadata.TableInstances.Count == 0)
			{
				this.SelectTablesAndAddToQueryMetadata();
				this.Focus();
			}
		}

		/// <summary>
		/// OnParentChanged event 
		/// </summary>
		/// <param name="e">The event arguments</param>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// When the control leaves its form, the form's original MDI flag is put back.
			if (this.ParentForm == null && this._parentForm != null)
			{
				this._parentForm.IsMdiContainer = this._originalIsMdiController;
			}
		}

		/// <summary>
		/// Handles query metadata changes
		/// </summary>
		protected virtual void OnQueryMetadataChange()
		{
			// The panel repaints before listeners are told the dataset changed.
			this.RefreshAll();
			this.mainPanel.Focus();
			this.UnmergeMergedColumnsToolstripButton.Enabled = this.QueryMetadata.ColumnsMerging.Count > 0;

			// The DataSet has changed
			this.OnQueryChange();
		}

		/// <summary>
		/// The preview query.
		/// </summary>
		protected override void PreviewQuery()
		{
			if (this.QueryMetadata.HasUnconnectedTables())
			{
				// Previewing is refused while any table is unconnected.
				MessageBox.Show(Properties.Resources.ErrorCannotPreviewNotConnected);
				return;
			}

			base.PreviewQuery();
		}

		/// <summary>
		/// The add constraints toolstrip item click.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void AddConstraintsToolstripItemClick(object sender, EventArgs e)
		{
			// The dialog edits a clone, so cancelling leaves the live constraints untouched. On OK
			// the live list is rebuilt from the clone's entries.
			using (var dialog = this._mdiQueryEditorManager.GetConstraintsDialog(this.QueryMetadata.Clone(), CreateController()))
			{
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// Old constraints are unlinked and emptied before the list is cleared.
					foreach (var allowedValues in this.QueryMetadata.Constraints)
					{
						allowedValues.ColumnInstance = null;
						allowedValues.Values.Clear();
					}

					this.QueryMetadata.Constraints.Clear();

					foreach (var allowedValues in dialog.QueryMetadata.Constraints)
					{
						// Entries with no values are dropped rather than copied.
						if (allowedValues.Values.Count > 0)
						{
							var newAllowedValues = this.QueryMetadata.AddConstraints();

							IColumnInstance newColumnInstance = null;
							// The dialog's columns belong to the clone, so the live column is
							// found by ID. If no ID matches, the new constraint's column is null.
							foreach (IColumnInstance column in this.QueryMetadata.ColumnInstances)
							{
								if (column.ID == allowedValues.ColumnInstance.ID)
								{
									newColumnInstance = column;
									break;
								}
							}

							newAllowedValues.ColumnInstance = newColumnInstance;
							newAllowedValues.LogicalOperator = allowedValues.LogicalOperator;
							foreach (var value in allowedValues.Values)
							{
								newAllowedValues.Values.Add(value);
							}
						}
					}

					this.OnQueryMetadataChange();
				}
			}
		}

		/// <summary>
		/// The add fixed value column item click.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void AddFixedValueColumnItemClick(object sender, EventArgs e)
		{
			if (this._activeForm == null)
			{
				return;
			}

			ITableInstance tableInstance = this._activeForm.TableInstance;

			// The fixed-value dialog works on the live metadata, so only the form is reloaded
			// afterwards.
			using (var dialog = this._mdiQueryEditorManager.GetFixedValueColumnDialog(this.QueryMetadata, tableInstance))
			{
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					this._activeForm.ReloadItems();
					this.OnQueryMetadataChange();
				}
			}
		}

		/// <summary>
		/// The add render engine.
		/// </summary>
		/// <param name="sourceForm">
		/// The source form.
		/// </param>
		/// <param name="destForm">
		/// The dest form.
		/// </param>
		/// <param name="crossJoinRelation">
		/// The cross join .
		/// </param>
		private void AddRenderEngine(ISubForm sourceForm, ISubForm destForm, ICrossJoinRelation crossJoinRelation)
		{
			// A null relation, from failed validation or a declined prompt, adds no line. Cross
			// joins are dashed light green with diamond ends.
			if (crossJoinRelation != null)
			{
				var text = string.Format(CultureInfo.CurrentUICulture, "Cross Join : Relation between {0} table and {1} table.", crossJoinRelation.TableInstanceFrom.Name,
										 crossJoinRelation.TableInstanceTo.Name);
				var relationRenderEngine = this._mdiQueryEditorManager.GetRelationRenderEngine(sourceForm, destForm, crossJoinRelation);
				relationRenderEngine.Border = 3;
				relationRenderEngine.DashStyle = DashStyle.Dash;
				relationRenderEngine.StartCap = LineCap.DiamondAnchor;
				relationRenderEngine.EndCap = LineCap.DiamondAnchor;
				relationRenderEngine.Linecolor = Color.LightGreen;
				relationRenderEngine.RelationType = JoinType.CrossJoin;
				relationRenderEngine.ToolTipText = text;
				this._relations.Add(relationRenderEngine);
			}
		}

		/// <summary>
		/// The add render engine.
		/// </summary>
		/// <param name="sourceForm">
		/// The source form.
		/// </param>
		/// <param name="destForm">
		/// The dest form.
		/// </param>
		/// <param name="unionRelation">
		/// The union.
		/// </param>
		private void AddRenderEngine(ISubForm sourceForm, ISubForm destForm, IUnionRelation unionRelation)
		{
			if (unionRelation != null)
			{
				var text = string.Format(CultureInfo.CurrentUICulture, "UNION : Relation between {0} table and {1} table.", unionRelation.TableInstanceFrom.Name,
										 unionRelation.TableInstanceTo.Name);
				var relationRenderEngine = this._mdiQueryEditorManager.GetRelationRenderEngine(sourceForm, destForm, unionRelation);
				relationRenderEngine.Border = 3;
				relationRenderEngine.DashStyle = DashStyle.Solid;
				relationRenderEngine.StartCap = LineCap.DiamondAnchor;
				relationRenderEngine.EndCap = LineCap.DiamondAnchor;
				relationRenderEngine.Linecolor = Color.Black;
				relationRenderEngine.RelationType = JoinType.Union;
				relationRenderEngine.ToolTipText = text;
				this._relations.Add(relationRenderEngine);
			}
		}

		/// <summary>
		/// The add render engine.
		/// </summary>
		/// <param name="sourceItem">
		/// The source item.
		/// </param>
		/// <param name="destItem">
		/// The dest item.
		/// </param>
		/// <param name="mapping">
		/// The mapping.
		/// </param>
		private void AddRenderEngine(ListViewItem sourceItem, ListViewItem destItem, IColumnMapping mapping)
		{
			// Inner join lines are red, running from a round start to an arrow.
			if (mapping != null)
			{
				var text = string.Format(CultureInfo.CurrentUICulture, "INNER JOIN : Relation between {0} and {1} columns.", mapping.ColumnInstanceFrom.Name,
										 mapping.ColumnInstanceTo.Name);
				var relationRenderEngine = this._mdiQueryEditorManager.GetRelationRenderEngine(sourceItem, destItem, mapping);
				relationRenderEngine.Border = 3;
				relationRenderEngine.DashStyle = DashStyle.Solid;
				relationRenderEngine.StartCap = LineCap.RoundAnchor;
				relationRenderEngine.EndCap = LineCap.ArrowAnchor;
				relationRenderEngine.Linecolor = Color.Red;
				relationRenderEngine.RelationType = JoinType.InnerJoin;
				relationRenderEngine.ToolTipText = text;
				this._relations.Add(relationRenderEngine);
			}
		}

		/// <summary>
		/// The add render engine.
		/// </summary>
		/// <param name="sourceItem">
		/// The source item.
		/// </param>
		/// <param name="destForm">
		/// The dest form.
		/// </param>
		/// <param name="relation">
		/// The relation.
		/// </param>
		private void AddRenderEngine(ListViewItem sourceItem, ISubForm destForm, IColumnTableReference relation)
		{
			// Column-to-table lines are green, running from a square start to an arrow.
			if (relation != null)
			{
				var relationRenderEngine = this._mdiQueryEditorManager.GetRelationRenderEngine(sourceItem, destForm, relation);
				relationRenderEngine.Border = 3;
				relationRenderEngine.DashStyle = DashStyle.Solid;
				relationRenderEngine.StartCap = LineCap.SquareAnchor;
				relationRenderEngine.EndCap = LineCap.ArrowAnchor;
				relationRenderEngine.Linecolor = Color.Green;
				relationRenderEngine.RelationType = JoinType.TypeC;
				relationRenderEngine.ToolTipText = string.Format(
															CultureInfo.CurrentUICulture,
															"Relation between {0} column and {1} table.",
															relation.ColumnInstance.Name,
															relation.TableInstance.Name);
				this._relations.Add(relationRenderEngine);
			}
		}

		/// <summary>
		/// The add table constraints item click.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void AddTableConstraintsItemClick(object sender, EventArgs e)
		{
			ISubForm subForm = this._activeForm;
			if (subForm == null)
			{
				return;
			}

			ITableInstance tableInstance = subForm.TableInstance;
			ITableInstance tableInstanceClone = null;
			// This variable holds the live metadata. Only the table handed to the dialog comes
			// from a clone, matched by ID, so cancelling changes nothing.
			IQueryMetadata queryMetadataClone = this.QueryMetadata;
			foreach (var instance in queryMetadataClone.Clone().TableInstances)
			{
				if (instance.ID == tableInstance.ID)
				{
					tableInstanceClone = instance;
					break;
				}
			}

			using (
				var dialog =
					this._mdiQueryEditorManager.GetConstraintsDialog(
																	tableInstanceClone,
																	CreateController()))
			{
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					var constraints = dialog.TableInstance.Constraints;
					// The manager applies the dialog's constraints to the live table and metadata.
					this._mdiQueryEditorManager.AddTableConstraints(tableInstance, queryMetadataClone, constraints);
					this.OnQueryMetadataChange();

				}
			}
		}

		/// <summary>
		/// The add table instance.
		/// </summary>
		/// <param name="tableInstance">
		/// The table instance.
		/// </param>
		private ISubForm AddTableInstance(ITableInstance tableInstance)
		{
			ISubForm subForm = this._mdiQueryEditorManager.GetSubForm(tableInstance);
			// The form name is the table ID.
			subForm.AsForm.Name = tableInstance.ID;
			subForm.AsForm.Text = string.Format(CultureInfo.CurrentUICulture, "{0} ({1})", tableInstance.Name, tableInstance.ID);
			subForm.AsForm.AllowDrop = true;
			subForm.ColumnsUsedInMappingSet = this.ColumnsUsedInMappingSet;
			subForm.AsForm.ContextMenuStrip = this._tableMenu;
			// Relation lines are painted on mainPanel, so moving, resizing or scrolling a form
			// must repaint the panel.
			subForm.AsForm.Move += (sender, args) => { this.RefreshAll(); };
			subForm.AsForm.SizeChanged += (sender, args) => { this.RefreshAll(); };
			subForm.AfterRelation += this.SubFormOnAfterRelation;
			subForm.BeforeRelation += this.SubFormOnBeforeRelation;
			subForm.ColumnChecked += this.SubFormOnColumnChecked;
			subForm.SubFormActivated += this.SubFormOnSubFormActivated;
			// Both the form's own Activated event and SubFormActivated go to the same handler.
			subForm.AsForm.Closing += this.SubFormOnClosing;
			subForm.AsForm.Activated += this.SubFormOnSubFormActivated;
			subForm.AsForm.Scroll += (sender, args) => { this.RefreshAll(); };
			// Mono refuses an MDI child in another control's collection: there the form is only made a child control.
			if (Type.GetType("Mono.Runtime") != null)
			{
				subForm.AsForm.TopLevel = false;
			}
			else
			{
				subForm.AsForm.MdiParent = this.ParentForm;
			}
			// Forms live inside mainPanel, so they scroll with it and ResizeByPercentage finds
			// them among its controls.
			subForm.AsForm.Parent = this.mainPanel;

			// Saved coordinates are unscaled, so they are multiplied by the current zoom and added
			// to the form's existing location. Negative values clamp to 0, and 0 leaves the axis
			// unchanged. Example: XCoordinate 200 at factor 0.6 moves the form 120 pixels right.
			System.Drawing.Point point = subForm.AsForm.Location;
			if (tableInstance.XCoordinate != 0)
			{
				point.Offset(Convert.ToInt32(Math.Max(tableInstance.XCoordinate, 0) * this._factor), 0);
			}

			if (tableInstance.YCoordinate != 0)
			{
				point.Offset(0, Convert.ToInt32(Math.Max(tableInstance.YCoordinate, 0) * this._factor));
			}

			subForm.AsForm.Location = point;

			// Items are loaded before the form is shown.
			subForm.ReloadItems();
			subForm.AsForm.Show();
			return subForm;
		}

		/// <summary>
		/// The add tables click.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void AddTablesClick(object sender, EventArgs e)
		{
			this.SelectTablesAndAddToQueryMetadata();
		}

		/// <summary>
		/// The change table column order item click.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void ChangeTableColumnOrderItemClick(object sender, EventArgs e)
		{
			if (this._activeForm == null)
			{
				return;
			}

			ITableInstance tableInstance = this._activeForm.TableInstance;

			var dialog = this._mdiQueryEditorManager.GetTableColumnsOrderingDialog(this.QueryMetadata.Clone(), tableInstance.ID);
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				var selectedInstance = dialog.SelectedInstance;
				this._mdiQueryEditorManager.ChangeTableColumnOrder(tableInstance, selectedInstance);
				this._activeForm.ReloadItems();
				this.OnQueryMetadataChange();
			}
		}

		/// <summary>
		/// The create connection.
		/// </summary>
		/// <param name="joinEventArgs">
		/// The join event args.
		/// </param>
		private void CreateConnection(JoinEventArgs joinEventArgs)
		{
			JoinType relationType = joinEventArgs.RelationType;
			switch (relationType)
			{
				case JoinType.InnerJoin:
					{
						ListViewItem source = joinEventArgs.Source;

						// The list item's Tag holds its column. A non-column tag gives null, which
						// CreateNewColumnMapping reports as an error.
						var sourceColumnInstance = source.Tag as IColumnInstance;
						ListViewItem destination = joinEventArgs.Destination;

						var destColumnInstance = destination.Tag as IColumnInstance;
						IColumnMapping newColumnMapping = this.CreateNewColumnMapping(destColumnInstance, sourceColumnInstance, source);


						this.AddRenderEngine(source, destination, newColumnMapping);
						break;
					}

				case JoinType.Union:
					{
						ISubForm source = joinEventArgs.SourceForm;

						ITableInstance sourceColumnInstance = source.TableInstance;
						ISubForm destination = joinEventArgs.DestForm;

						ITableInstance destColumnInstance = destination.TableInstance;
						IUnionRelation unionRelation = this.CreateNewUnionRelation(destColumnInstance, sourceColumnInstance);

						this.AddRenderEngine(source, destination, unionRelation);
						// Union and cross join change how both tables list their columns, so both
						// forms reload.
						source.ReloadItems();
						destination.ReloadItems();

						break;
					}

				case JoinType.TypeC:
					{
						ListViewItem source = joinEventArgs.Source;

						var sourceColumnInstance = source.Tag as IColumnInstance;
						ISubForm destination = joinEventArgs.DestForm;

						ITableInstance destColumnInstance = destination.TableInstance;
						IColumnTableReference relation = this.CreateNewColumnTableReference(sourceColumnInstance, destColumnInstance);

						this.AddRenderEngine(source, destination, relation);
						break;
					}

				case JoinType.CrossJoin:
					ISubForm sourceForm = joinEventArgs.SourceForm;
					ITableInstance sourceTableInstance = sourceForm.TableInstance;

					ISubForm destForm = joinEventArgs.DestForm;
					ITableInstance destTableInstance = destForm.TableInstance;
					ICrossJoinRelation crossJoinRelation = this.CreateNewCrossJoinRelation(destTableInstance, sourceTableInstance);

					this.AddRenderEngine(sourceForm, destForm, crossJoinRelation);
					sourceForm.ReloadItems();
					destForm.ReloadItems();
					break;
			}
		}

		/// <summary>
		/// The create render engine.
		/// </summary>
		/// <param name="destColumnInstance">
		/// The dest column instance.
		/// </param>
		/// <param name="sourceColumnInstance">
		/// The source column instance.
		/// </param>
		/// <param name="sourceItem">The source item.</param>
		/// <returns>A<see cref="IColumnMapping"/>.</returns>
		private IColumnMapping CreateNewColumnMapping(IColumnInstance destColumnInstance, IColumnInstance sourceColumnInstance, ListViewItem sourceItem)
		{
			IColumnMapping result = null;
			// There are three outcomes. If the two tables already have a relation, the mapping
			// joins it. If neither table has a conflicting relation, a new one is created.
			// Otherwise the user is offered a second instance of the destination table. That last
			// path draws its own line, so result stays null and the caller adds nothing.
			if (sourceColumnInstance != null && destColumnInstance != null && this._relationValidator.IsValidRelation(destColumnInstance, sourceColumnInstance))
			{
				// Get Tables references
				IRelation existingRelation = this._relationValidator.GetExistingRelation(
																					sourceColumnInstance.TableInstance,
																					destColumnInstance.TableInstance);
				if (existingRelation != null)
				{
					result = existingRelation.AddColumnMapping();
					result.ColumnInstanceFrom = sourceColumnInstance;
					result.ColumnInstanceTo = destColumnInstance;
					this.OnQueryMetadataChange();
				}
				else if (!this._relationValidator.IncomingRelationExistsOrOutcomingRelationExistsOnReferencingTable(destColumnInstance.TableInstance, sourceColumnInstance.TableInstance))
				{
					result = this._mdiQueryEditorManager.CreateColumnMapping(
						sourceColumnInstance,
						this.QueryMetadata,
						destColumnInstance.TableInstance,
						destColumnInstance);
					this.OnQueryMetadataChange();
				}
				else
				{
					// Relation to a table already exist. Ask the user to create new table instance.
					if (MessageBox.Show(
					string.Format(
									"In order to create such a relation, you have to place another '{0}' table instance in then designer and connect to that instance. \nDo you want this to be done automatically?",
									destColumnInstance.TableInstance.Name),
					Properties.Resources.QuestionTitle,
					MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						this.CreateNewTableInstanceAndAddARelation(sourceColumnInstance, destColumnInstance, sourceItem);
					}
				}
			}
			else
			{
				// no firendly way to report..
				MessageBox.Show(Properties.Resources.ErrorCannotEstablishRelation);
			}

			return result;
		}

		/// <summary>
		/// The create new column table reference.
		/// </summary>
		/// <param name="sourceColumnInstance">
		/// The source column instance.
		/// </param>
		/// <param name="destTableInstance">
		/// The dest table instance.
		/// </param>
		/// <returns>
		/// The <see cref="IColumnTableReference"/>.
		/// </returns>
		private IColumnTableReference CreateNewColumnTableReference(IColumnInstance sourceColumnInstance, ITableInstance destTableInstance)
		{
			if (this._relationValidator.IsValidColumnTableReference(destTableInstance, sourceColumnInstance))
			{
				IQueryMetadata queryMetadata = this.QueryMetadata;
				IColumnTableReference result = this._mdiQueryEditorManager.CreateColumnTableReference(sourceColumnInstance, destTableInstance, queryMetadata);
				this.OnQueryMetadataChange();

				return result;
			}

			MessageBox.Show(Properties.Resources.ErrorCannotEstablishRelation);
			return null;
		}

		/// <summary>
		/// The create new cross join relation.
		/// </summary>
		/// <param name="destTableInstance">
		/// The dest table instance.
		/// </param>
		/// <param name="sourceTableInstance">
		/// The source table instance.
		/// </param>
		/// <returns>
		/// The <see cref="ICrossJoinRelation"/>.
		/// </returns>
		private ICrossJoinRelation CreateNewCrossJoinRelation(ITableInstance destTableInstance, ITableInstance sourceTableInstance)
		{
			if (this._relationValidator.IsValidCrossJoin(destTableInstance, sourceTableInstance))
			{
				bool isAMappingOnAnyColumnOnTargetTable = false;
				foreach (IColumnInstance instance in destTableInstance.ColumnInstances)
				{
					if (this.ColumnsUsedInMappingSet.Contains(instance.ID))
					{
						isAMappingOnAnyColumnOnTargetTable = true;
						break;
					}
				}

				// A target table whose columns are used in the mapping set cannot be joined.
				if (isAMappingOnAnyColumnOnTargetTable)
				{
					MessageBox.Show(
						string.Format(CultureInfo.InvariantCulture, Properties.Resources.ErrorMessageUnionHasMappingsFormat1, Environment.NewLine));
				}
				else
				{
					// When unions exist, constraints are measured against the first table of the
					// union; otherwise against the source table.
					ITableInstance destinationTable = this.QueryMetadata.UnionRelations.Count > 0 ? this.QueryMetadata.UnionRelations.GetFirstTableOfUnion() : sourceTableInstance;
					bool any = false;

					var constraintsForCurrentState = this.QueryMetadata.Constraints;

					// Any constraint on another table's column, or on a column that is not
					// returned, makes the user confirm first. Answering No returns null, so no
					// relation and no line are created.
					foreach (IAllowedValues instance in constraintsForCurrentState)
					{
						if (instance.ColumnInstance.TableInstance.ID != destinationTable.ID || !instance.ColumnInstance.IsReturned)
						{
							any = true;
						}
					}

					if (any
						&& MessageBox.Show(Properties.Resources.AskConnectingRemovesConstraints, Properties.Resources.QuestionTitle, MessageBoxButtons.YesNo)
						!= DialogResult.Yes)
					{
						return null;
					}

					ICrossJoinRelation result = this._mdiQueryEditorManager.CreateNewCrossJoinRelation(destTableInstance, sourceTableInstance, constraintsForCurrentState, destinationTable);
					this.OnQueryMetadataChange();
					return result;
				}
			}
			else
			{
				// no firendly way to report..
				MessageBox.Show(Properties.Resources.ErrorCannotEstablishRelation);
			}

			return null;
		}

		/// <summary>
		/// The create new table instance and add a relation.
		/// </summary>
		/// <param name="sourceColumnInstance">
		/// The source column instance.
		/// </param>
		/// <param name="to">
		/// The to.
		/// </param>
		/// <param name="sourceItem">
		/// The source item.
		/// </param>
		// ReSharper disable once CyclomaticComplexity
		// Its just too easy to simplify
		private void CreateNewTableInstanceAndAddARelation(IColumnInstance sourceColumnInstance, IColumnInstance to, ListViewItem sourceItem)
		{
			// The new instance gets a generated ID, but its Name stays the source table's name, so
			// both instances read the same table. The title "Name (ID)" set in AddTableInstance
			// tells them apart.
			string tableId = to.TableInstance.Name;
			IQueryMetadata queryMetadata = this.QueryMetadata;
			string newTableName = DataSetColumnUtils.GetNewTableName(tableId, queryMetadata);

			// Add Table to metadata
			ITableInstance newTable = queryMetadata.AddTableInstance();
			newTable.Name = to.TableInstance.Name;
			newTable.ID = newTableName;
			// The ID list is seeded with every column ID already in the metadata and shared across
			// all columns of the new table. Each generated ID is therefore made against both the
			// existing IDs and the new ones.
			var newColumnIds = new System.Collections.Generic.List<string>();
			DataSetColumnUtils.FillExistingColumnList(queryMetadata, newColumnIds);
			IColumnInstance theCorrespondentColumn = null;

			// Recreate all tables columns
			foreach (IColumnInstance columnInstance in to.TableInstance.ColumnInstances)
			{
				// Merged columns are not copied into the new instance.
				if (columnInstance.IsMerged())
				{
					continue;
				}

				IColumnInstance newColumnInstance = newTable.AddColumnInstance();
				newColumnInstance.Name = columnInstance.Name;
				newColumnInstance.IsPrimaryKey = columnInstance.IsPrimaryKey;
				newColumnInstance.Type = columnInstance.Type;
				newColumnInstance.ID = DataSetColumnUtils.TruncateColumnId(newTable.ID, columnInstance.Name, newColumnIds);

				// search the column in the 'old' table that has the same id as the column that will have the relation
				if (columnInstance == to)
				{
					theCorrespondentColumn = newColumnInstance;
				}
			}

			ISubForm subForm = this.AddTableInstance(newTable);

			// no need to add the relation if we couldn't have found the column because something is very very wrong..
			if (theCorrespondentColumn != null)
			{
				IColumnMapping mapping = this._mdiQueryEditorManager.CreateColumnMapping(sourceColumnInstance, queryMetadata, newTable, theCorrespondentColumn);
				var listviewitem = subForm.GetItemByColumn(theCorrespondentColumn);
				this.AddRenderEngine(sourceItem, listviewitem, mapping);
				this.OnQueryMetadataChange();
			}
		}

		/// <summary>
		/// The create new union relation.
		/// </summary>
		/// <param name="destTableInstance">
		/// The dest table instance.
		/// </param>
		/// <param name="sourceTableInstance">
		/// The source table instance.
		/// </param>
		/// <returns>
		/// The <see cref="IUnionRelation"/>.
		/// </returns>
		private IUnionRelation CreateNewUnionRelation(ITableInstance destTableInstance, ITableInstance sourceTableInstance)
		{
			if (this._relationValidator.IsValidUnion(destTableInstance, sourceTableInstance))
			{
				bool isAMappingOnAnyColumnOnTargetTable = false;
				foreach (IColumnInstance instance in destTableInstance.ColumnInstances)
				{
					if (this.ColumnsUsedInMappingSet.Contains(instance.ID))
					{
						isAMappingOnAnyColumnOnTargetTable = true;
						break;
					}	
				}

				// A target table whose columns are used in the mapping set cannot take part in a
				// union.
				if (isAMappingOnAnyColumnOnTargetTable)
				{
					MessageBox.Show(
						string.Format(CultureInfo.InvariantCulture, Properties.Resources.ErrorMessageUnionHasMappingsFormat1, Environment.NewLine));
				}
				else
				{
					// When unions exist, constraints are measured against the first table of the
					// union; otherwise against the source table. A No answer below returns null
					// and creates nothing.
					ITableInstance destinationTable = this.QueryMetadata.UnionRelations.Count > 0 ? this.QueryMetadata.UnionRelations.GetFirstTableOfUnion() : sourceTableInstance;
					bool any = false;

					var constraintsForCurrentState = this.QueryMetadata.Constraints;

					foreach (IAllowedValues instance in constraintsForCurrentState)
					{
						if (instance.ColumnInstance.TableInstance.ID != destinationTable.ID || !instance.ColumnInstance.IsReturned)
						{
							any = true;
						}
					}

					if (any
						&& MessageBox.Show(Properties.Resources.AskConnectingRemovesConstraints, Properties.Resources.QuestionTitle, MessageBoxButtons.YesNo)
						!= DialogResult.Yes)
					{
						return null;
					}

					IUnionRelation result = this._mdiQueryEditorManager.CreateNewUnionRelation(destTableInstance, sourceTableInstance, constraintsForCurrentState, destinationTable);
					this.OnQueryMetadataChange();

					return result;
				}
			}
			else
			{
				// no firendly way to report..
				MessageBox.Show(Properties.Resources.ErrorCannotEstablishRelation);
			}

			return null;
		}

		/// <summary>
		/// The delete fixed value column item click.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void DeleteFixedValueColumnItemClick(object sender, EventArgs e)
		{
			if (this._activeForm == null)
			{
				return;
			}

			if (this._activeForm.SelectedItems.Count == 1)
			{
				ListViewItem item = this._activeForm.SelectedItems[0];
				IColumnInstance column = this._activeForm.GetColumnByItem(item);
				if (column.IsFixedValue)
				{
					// A fixed-value column used in the mapping set cannot be removed.
					if (this.ColumnsUsedInMappingSet.Contains(column.ID))
					{
						MessageBox.Show(
									Properties.Resources.ErrorCannotRemoveFixedColumn,
									Properties.Resources.RemoveFixedColumn + column.Name,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
						return;
					}

					if (MessageBox.Show(
									string.Format("Are you sure you want to remove fixed column {0}?", column.Name), 
									Properties.Resources.QuestionTitle, 
									MessageBoxButtons.YesNo) 
									== DialogResult.Yes)
					{
						ITableInstance tableInstance = this._activeForm.TableInstance;
						IQueryMetadata queryMetadata = this.QueryMetadata;
						// The column is removed from both the table and the metadata lists.
						tableInstance.ColumnInstances.Remove(column);
						queryMetadata.ColumnInstances.Remove(column);
						this._activeForm.ReloadItems();
						this.OnQueryMetadataChange();
					}
				}
			}
		}

		/// <summary>
		/// The edit fixed value column item click.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void EditFixedValueColumnItemClick(object sender, EventArgs e)
		{
			if (this._activeForm == null)
			{
				return;
			}

			if (this._activeForm.SelectedItems.Count == 1)
			{
				ListViewItem item = this._activeForm.SelectedItems[0];
				IColumnInstance column = this._activeForm.GetColumnByItem(item);
				if (column.IsFixedValue)
				{
					ITableInstance tableInstance = this._activeForm.TableInstance;

					using (var dialog = this._mdiQueryEditorManager.GetFixedValueColumnDialog(this.QueryMetadata, tableInstance))
					{
						dialog.Column = column;
						if (dialog.ShowDialog() == DialogResult.OK)
						{
							this._activeForm.ReloadItems();
							this.OnQueryMetadataChange();
						}
					}
				}
			}
		}

		/// <summary>
		/// The find relation.
		/// </summary>
		/// <param name="location">
		/// The location.
		/// </param>
		/// <returns>
		/// The <see cref="IRelationRenderEngine"/>.
		/// </returns>
		private IRelationRenderEngine FindRelation(System.Drawing.Point location)
		{
			// When lines overlap, the earliest added engine wins.
			for (int i = 0; i < this._relations.Count; i++)
			{
				IRelationRenderEngine relationRenderEngine = this._relations[i];
				if (relationRenderEngine.Contains(location))
				{
					return relationRenderEngine;
				}
			}

			return null;
		}

		/// <summary>
		/// The initial grid positions.
		/// </summary>
		/// <param name="subForms">The sub forms</param>
		// ReSharper disable once CyclomaticComplexity
		// too easy to refactor to simplify.
		private void InitialGridPositions(System.Collections.Generic.IEnumerable<ISubForm> subForms)
		{
			// Decide where all initial grids should go.
			var currentLocation = new System.Drawing.Point(10, 10);
			// This holds the tallest form placed so far across all rows. The wrap test reads it
			// before the current form's height is counted.
			int lastSubFormHeight = 0;
			foreach (ISubForm subForm in subForms)
			{
				Form asForm = subForm.AsForm;
				// Wrap to a new row only when this form would pass the right edge and could fit in
				// the control's width at all. A form wider than the control stays in the current
				// row. Example: Width 808, X 600, form width 250 gives 860 > 808 and 808 >= 260,
				// so X becomes 10 and Y drops by the tallest earlier form plus 10.
				if (this.Width < currentLocation.X + asForm.Width + 10 && this.Width >= asForm.Width + 10)
				{
					currentLocation.Offset(-currentLocation.X + 10, lastSubFormHeight + 10);
				}

				if (asForm.Height > lastSubFormHeight)
				{
					lastSubFormHeight = asForm.Height;
				}

				asForm.Location = currentLocation;
				ITableInstance tableInstance = subForm.TableInstance;

				// store the coordinates based on the factor
				tableInstance.XCoordinate = Convert.ToInt32(currentLocation.X / this._factor);
				tableInstance.YCoordinate = Convert.ToInt32(currentLocation.Y / this._factor);
				currentLocation.Offset(asForm.Width + 10, 0);
			}
		}

		/// <summary>
		/// Initialise method of Controls.
		/// </summary>
		private void InitialiseControls()
		{
			// Mono: its ToolStripPanel rows follow TabIndex (the join strip hid under the main one) and keep each
			// strip at full width without overflow, so there the strips are docked on top of the editor instead.
			if (Type.GetType("Mono.Runtime") != null)
			{
				foreach (var strip in new[] { this.tableStrip, this.relationToolStrip, this.mainToolStrip })
				{
					strip.Dock = DockStyle.Top;
					this.toolStripContainer1.ContentPanel.Controls.Add(strip);
				}

				this.toolStripContainer1.TopToolStripPanelVisible = false;
			}

			this.mainPanel.MouseDown += this.MainPanelOnMouseDown;
			this.mainPanel.AutoScroll = true;

			// main panel menu
			this._mainPanelMenu = new ContextMenuStrip();
			this._removeRelationToolstripItem = new ToolStripMenuItem(Properties.Resources.LabelRemoveRelation, null, this.RemoveRelationToolstripItemClick);
			this._addTablesToolstripItem = new ToolStripMenuItem(Properties.Resources.LabelAddTable, null, this.AddTablesClick);
			this._testQuery = new ToolStripMenuItem(Properties.Resources.LabelPreviewQuery, null, this.TsbtnPreviewQueryClick);
			this._mainPanelMenu.Items.Add(this._addTablesToolstripItem);
			this._mainPanelMenu.Items.Add(this._testQuery);
			this._mainPanelMenu.Items.Add(new ToolStripSeparator());
			this._mainPanelMenu.Items.Add(this._removeRelationToolstripItem);

			// table menu
		    this._tableMenu = new ContextMenuStrip();
			this._tableMenu.Opening += this.TableMenuOnOpening;
			this._tableCommandStrip = new CommandStrip(this.tableStrip, this._tableMenu);
			this._tableCommandStrip.AddCommand(Properties.Resources.LabelRemoveTable, null, this.RemoveTableHandler, Properties.Resources.ToolTipRemoveTable);
			this._changeOrderItem = this._tableCommandStrip.AddCommand(Properties.Resources.LabelChangeColumnOrder, null, this.ChangeTableColumnOrderItemClick, Properties.Resources.ToolTipChangeColumnOrder);
			this._tableCommandStrip.AddCommand(Properties.Resources.LabelAddTableConstraints, null, this.AddTableConstraintsItemClick, Properties.Resources.ToolTipAddTableConstraints);
			this._editCmd = this._tableCommandStrip.AddCommand(Properties.Resources.LabelEditFixedValue, null, this.EditFixedValueColumnItemClick, Properties.Resources.ToolTipEditFixedValue);
			this._tableCommandStrip.AddCommand(Properties.Resources.LabelAddFixedValue, null, this.AddFixedValueColumnItemClick, Properties.Resources.ToolTipAddFixedValue);
			this._deleteCmd = this._tableCommandStrip.AddCommand(Properties.Resources.LabelRemoveFixedValue, null, this.DeleteFixedValueColumnItemClick, Properties.Resources.ToolTipRemoveFixedValue);
			// The table strip stays disabled until a table form is activated.
			this._tableCommandStrip.Enabled = false;

			// merge columns menu & button
			this._mergeColumnsMenu = new ContextMenuStrip();
			this._mergeColumnsToolstripItem = new ToolStripMenuItem(Properties.Resources.LabelMergeSelectedColumns, null, this.MergeColumnsToolstripItemClick);
			this._mergeColumnsMenu.Items.Add(this._mergeColumnsToolstripItem);
			this._mergeSelectedColumns = new ToolStripButton(Properties.Resources.LabelMergeSelectedColumns, null, this.MergeColumnsToolstripItemClick);
			this.tableStrip.Items.Add(this._mergeSelectedColumns);

			// unmerge columns menu & button
			this._unmergeColumnsMenu = new ContextMenuStrip();
			this._unmergeColumnsToolstripItem = new ToolStripMenuItem(Properties.Resources.LabelRemoveMerging, null, this.UnmergeMergedColumnsToolstripButtonClick);
			this._unmergeColumnsMenu.Items.Add(this._unmergeColumnsToolstripItem);

            this.mainPanel.ContextMenuStrip = this._mainPanelMenu;

			// set 100%
			this._doNotResize = true; // prevent call to ResizeByPrecentage
			this.toolStripComboBox1.Text = Properties.Resources.Label100per;
			this._doNotResize = false;
			// RelationButtonPressed reads these tags to set the current join type.
			this.innerJoinToolStripButton.Tag = JoinType.InnerJoin;
			this.unionToolStripButton.Tag = JoinType.Union;
			this.columnTableToolStripButton.Tag = JoinType.TypeC;
			this.crossJoinToolStripButton.Tag = JoinType.CrossJoin;

			// mainPanel events
			this.mainPanel.Paint += this.MainPanelOnPaint;
			this.mainPanel.MouseMove += this.MainPanelOnMouseMove;
			// Leaving the panel stops the hover tooltip timer.
			this.mainPanel.MouseLeave += (sender, args) => { this.timer1.Enabled = false; };
		}

		/// <summary>
		/// The is used in mapping set.
		/// </summary>
		/// <param name="tableInstance">
		/// The table instance.
		/// </param>
		/// <returns>
		/// Whether the column is used in mapping set.
		/// </returns>
		private bool IsUsedInMappingSet(ITableInstance tableInstance)
		{
			foreach (IColumnInstance column in tableInstance.ColumnInstances)
			{
				if (this.ColumnsUsedInMappingSet.Contains(column.ID))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The main panel on mouse down.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void MainPanelOnMouseDown(object sender, MouseEventArgs e)
		{
			switch (e.Button)
			{
				// Right-click stores the relation under the pointer on the Remove item, so the
				// context menu acts on that line. Other buttons clear it and show the hovered
				// relation's tooltip.
				case MouseButtons.Right:
					IRelationRenderEngine findRelation = this.FindRelation(e.Location);
					this._removeRelationToolstripItem.Tag = findRelation;
					this._removeRelationToolstripItem.Enabled = this._removeRelationToolstripItem.Tag != null;
					break;
				default:
					this._removeRelationToolstripItem.Tag = null;
					this._removeRelationToolstripItem.Enabled = false;
					this.ShowToolTip(e.Location);
					break;
			}
		}

		/// <summary>
		/// The main panel on mouse move.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="mouseEventArgs">
		/// The mouse event args.
		/// </param>
		private void MainPanelOnMouseMove(object sender, MouseEventArgs mouseEventArgs)
		{
			// The hover timer restarts only when the pointer leaves a 4x4 box around the last
			// restart point. Small jitter therefore does not postpone the 1000 ms tooltip tick.
			if (!this._rectangle.Contains(mouseEventArgs.X, mouseEventArgs.Y))
			{
				this.timer1.Stop();
				this.timer1.Start();
				this._rectangle = new Rectangle(mouseEventArgs.X - 2, mouseEventArgs.Y - 2, 4, 4);
			}
		}

		/// <summary>
		/// The main panel on paint.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void MainPanelOnPaint(object sender, PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;

			// draw lines for connected tables
			for (int i = 0; i < this._relations.Count; i++)
			{
				IRelationRenderEngine relationRenderEngine = this._relations[i];
				// The zoom is pushed to every engine on each paint so lines match the current
				// scale. The hovered relation is drawn in blue.
				relationRenderEngine.Factor = this._factor;
				relationRenderEngine.DrawLine(e.Graphics, ReferenceEquals(relationRenderEngine, this._activeRelation) ? Brushes.Blue : null);
			}

			// Draw rectangle hover active form
			if (this._activeForm != null)
			{
				// The black outline sits 4 pixels outside the active form and the blue fill 2
				// pixels outside it. The form covers the fill's middle, leaving a blue frame.
				graphics.DrawRectangle(Pens.Black, this._activeForm.AsForm.Location.X - 4, this._activeForm.AsForm.Location.Y - 4, this._activeForm.AsForm.Width + 8, this._activeForm.AsForm.Height + 8);
				graphics.FillRectangle(Brushes.Blue, this._activeForm.AsForm.Location.X - 2, this._activeForm.AsForm.Location.Y - 2, this._activeForm.AsForm.Width + 4, this._activeForm.AsForm.Height + 4);
			}
		}

		/// <summary>
		/// The merge columns toolstrip item click.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void MergeColumnsToolstripItemClick(object sender, EventArgs e)
		{
			ISubForm activeForm = this._activeForm;
			IQueryMetadata queryMetadata = this.QueryMetadata;
			// A false result means nothing changed, so no change event is raised.
			if (!this._mdiQueryEditorManager.MergeColumns(activeForm, queryMetadata))
			{
				return;
			}

			this.OnQueryMetadataChange();
		}

		/// <summary>
		/// The refresh all.
		/// </summary>
		private void RefreshAll()
		{
			this.mainPanel.Invalidate(false);
		}

		/// <summary>
		/// The refreshstripbutton click.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void RefreshStripButtonClick(object sender, EventArgs e)
		{
			// The Update in DB button asks the host to save.
			this.OnMustSave();
		}

		/// <summary>
		/// The relation button pressed.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void RelationButtonPressed(object sender, EventArgs e)
		{
			foreach (object item in this.relationToolStrip.Items)
			{
				var button = item as ToolStripButton;
				if (button != null && button.CheckOnClick)
				{
					// Checkable join buttons act as a radio group. The checked one sets the type
					// used for the next drag between forms.
					if (button.Tag is JoinType)
					{
						bool checkedResult = button.Equals(sender);
						button.Checked = checkedResult;

						// Keep current type.
						if (checkedResult)
						{
							this._currentJoinType = (JoinType)button.Tag;
						}
					}
				}
			}
		}

		/// <summary>
		/// The remove relation mapping.
		/// </summary>
		/// <param name="colMap">
		/// The col map.
		/// </param>
		private void RemoveRelationMapping(IColumnMapping colMap)
		{
			// The count is read before removal. When the last mapping goes, its relation is
			// removed from the metadata too. Example: a relation with 1 mapping is deleted along
			// with it.
			bool remove = colMap.Relation.ColumnMappings.Count == 1;
			colMap.Relation.ColumnMappings.Remove(colMap);
			if (remove)
			{
				this.QueryMetadata.Relations.Remove(colMap.Relation);
			}
		}

		/// <summary>
		/// The remove relation toolstrip item click.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		// ReSharper disable once CyclomaticComplexity
		private void RemoveRelationToolstripItemClick(object sender, EventArgs e)
		{
			var toolStripItem = sender as ToolStripItem;
			if (toolStripItem == null)
			{
				return;
			}

			var renderEngine = toolStripItem.Tag as IRelationRenderEngine;
			if (renderEngine == null)
			{
				return;
			}

			// RelationType, set when the engine was created, decides which metadata collection the
			// relation is removed from.
			JoinType relationType = renderEngine.RelationType;
			switch (relationType)
			{
				case JoinType.InnerJoin:
					{
						IColumnMapping colMap = renderEngine.InnerJoinMapping;
						this.RemoveRelationMapping(colMap);
						this._relations.Remove(renderEngine);
						renderEngine.Dispose();
						this.OnQueryMetadataChange();
						break;
					}

				case JoinType.Union:
					{
						IUnionRelation unionRelation = renderEngine.UnionRelation;
						this.QueryMetadata.UnionRelations.Remove(unionRelation);
						this._relations.Remove(renderEngine);
						renderEngine.Dispose();
						this.OnQueryMetadataChange();
						// A union changes how both tables list their columns, so both forms reload
						// after the metadata change.
						renderEngine.SourceForm.ReloadItems();
						renderEngine.DestForm.ReloadItems();
						break;
					}

				case JoinType.TypeC:
					{
						IColumnTableReference colRef = renderEngine.ColumnTableReference;
						this.QueryMetadata.ColumnTableReferences.Remove(colRef);
						this._relations.Remove(renderEngine);
						renderEngine.Dispose();
						this.OnQueryMetadataChange();
						break;
					}

				case JoinType.CrossJoin:
					{
						ICrossJoinRelation crossJoinRelation = renderEngine.CrossJoinRelation;
						this.QueryMetadata.CrossJoinRelations.Remove(crossJoinRelation);
						this._relations.Remove(renderEngine);
						renderEngine.Dispose();
						this.OnQueryMetadataChange();
						renderEngine.SourceForm.ReloadItems();
						renderEngine.DestForm.ReloadItems();
						break;
					}

				// None removes nothing. Any value not listed here throws.
				case JoinType.None:
					break;
				default:
					throw new NotImplementedException(string.Format("value {0} is not handled", renderEngine.RelationType));
			}
		}

		/// <summary>
		/// The remove table handler.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void RemoveTableHandler(object sender, EventArgs e)
		{
			ISubForm subFormUI = this._activeForm;
			if (subFormUI != null)
			{
				// Closing goes through SubFormOnClosing, which can cancel it.
				subFormUI.AsForm.Close();
			}
		}

		/// <summary>
		/// The resize by percentage.
		/// </summary>
		// ReSharper disable once CyclomaticComplexity
		// No simpler
		private void ResizeByPercentage()
		{
			string name = this.toolStripComboBox1.Text;
			if (!this._doNotResize)
			{
				// Only 30 to 100 followed by "%" matches. Example: "80%" gives factor 0.8, and
				// every table form on the panel is zoomed to it.
				var expression = new System.Text.RegularExpressions.Regex(@"^(100|[3-9][0-9])[%]$");
				if (expression.IsMatch(name))
				{
					name = name.Replace("%", string.Empty);
					int result;
					if (int.TryParse(name, out result) && result >= 10)
					{
						this._factor = Convert.ToDecimal(result) / Convert.ToDecimal(100);
					}
					else
					{
						this._factor = 1;

						// reset.
						this.toolStripComboBox1.SelectedText = Properties.Resources.HundrendPercent;
					}

					foreach (object item in this.mainPanel.Controls)
					{
						var subForm = item as ISubForm;
						if (subForm != null)
						{
							subForm.Zoom(this._factor);
						}
					}

					this.RefreshAll();
				}
				else
				{
					MessageBox.Show(Properties.Resources.ErrorInvalidPercentageInput);
					this.toolStripComboBox1.Text = Properties.Resources.HundrendPercent;
				}
			}
		}

		/// <summary>
		/// The select tables and add to query metadata.
		/// </summary>
		// ReSharper disable once CyclomaticComplexity
		// No simpler
		private void SelectTablesAndAddToQueryMetadata()
		{
			// The count is taken before the dialog, so the grid layout applies only when the
			// canvas started empty. Tables added later keep the position AddTableInstance gives
			// them. The change event fires even if the dialog is cancelled.
			bool tableInstancesZero = this.QueryMetadata.TableInstances.Count == 0;
			System.Collections.Generic.List<ISubForm> subForms;
			using (var dialog = this._mdiQueryEditorManager.GetSelectTablesDialog(this.QueryMetadata, CreateController()))
			{
				dialog.FillTables();
				subForms = new System.Collections.Generic.List<ISubForm>();
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					foreach (ITableInstance tableInstance in dialog.AddedTables)
					{
						subForms.Add(this.AddTableInstance(tableInstance));
					}
				}
			}

			if (tableInstancesZero)
			{
				this.InitialGridPositions(subForms);
			}

			// raise the event
			this.OnQueryMetadataChange();
			this.Focus();
		}

		/// <summary>
		/// The setup query metadata.
		/// </summary>
		/// <param name="queryMetadata">
		/// The query metadata.
		/// </param>
		private void SetupQueryMetadata(IQueryMetadata queryMetadata)
		{
			this.QueryMetadata = queryMetadata;
			this._relationValidator = this._mdiQueryEditorManager.GetRelationValidator(this.QueryMetadata);
			// Existing lines belong to the previous metadata, so the list is emptied before tables
			// are rebuilt.
			this._relations.Clear();

			/* Setup tables if we have been added to parent already,
			so user's interactions with query control are reflected*/
			if (this._parentForm != null && !this._tablesSetup)
			{
				this._tablesSetup = true;
				this.SetupTables();
			}
		}

		/// <summary>
		/// The setup tables.
		/// </summary>
		private void SetupTables()
		{
			// Relations are drawn by looking up both end tables here. A relation whose table is
			// not in TableInstances is skipped without a line. Dictionary.Add throws if the same
			// table instance is listed twice.
			var subFormsDictionary = new System.Collections.Generic.Dictionary<ITableInstance, ISubForm>();
			foreach (ITableInstance tableInstance in this.QueryMetadata.TableInstances)
			{
				subFormsDictionary.Add(tableInstance, this.AddTableInstance(tableInstance));
			}

			// Enable the merge/unmerge button.
			this.UnmergeMergedColumnsToolstripButton.Enabled = this.QueryMetadata.ColumnsMerging.Count > 0;

			// Loops through  all relations/mappings and draw connections
			foreach (IRelation relation in this.QueryMetadata.Relations)
			{
				foreach (IColumnMapping mapping in relation.ColumnMappings)
				{
					ITableInstance tableFrom = mapping.ColumnInstanceFrom.TableInstance;
					ITableInstance tableTo = mapping.ColumnInstanceTo.TableInstance;
					ISubForm subFormFrom, subFormTo;

					if (subFormsDictionary.TryGetValue(tableFrom, out subFormFrom) && subFormsDictionary.TryGetValue(tableTo, out subFormTo))
					{
						ListViewItem sourceItem = subFormFrom.GetItemByColumn(mapping.ColumnInstanceFrom);
						ListViewItem destItem = subFormTo.GetItemByColumn(mapping.ColumnInstanceTo);

						this.AddRenderEngine(sourceItem, destItem, mapping);
					}
				}
			}

			foreach (IColumnTableReference relation in this.QueryMetadata.ColumnTableReferences)
			{
				ITableInstance tableFrom = relation.ColumnInstance.TableInstance;
				ITableInstance tableTo = relation.TableInstance;

				ISubForm subFormFrom;
				ISubForm subFormTo;

				if (subFormsDictionary.TryGetValue(tableFrom, out subFormFrom) && subFormsDictionary.TryGetValue(tableTo, out subFormTo))
				{
					ListViewItem sourceItem = subFormFrom.GetItemByColumn(relation.ColumnInstance);

					this.AddRenderEngine(sourceItem, subFormTo, relation);
				}
			}

			foreach (IUnionRelation relation in this.QueryMetadata.UnionRelations)
			{
				ITableInstance tableFrom = relation.TableInstanceFrom;
				ITableInstance tableTo = relation.TableInstanceTo;
				ISubForm subFormFrom;
				ISubForm subFormTo;

				if (subFormsDictionary.TryGetValue(tableFrom, out subFormFrom) && subFormsDictionary.TryGetValue(tableTo, out subFormTo))
				{
					this.AddRenderEngine(subFormFrom, subFormTo, relation);
				}
			}

			foreach (ICrossJoinRelation relation in this.QueryMetadata.CrossJoinRelations)
			{
				ITableInstance tableFrom = relation.TableInstanceFrom;
				ITableInstance tableTo = relation.TableInstanceTo;
				ISubForm subFormFrom;
				ISubForm subFormTo;

				if (subFormsDictionary.TryGetValue(tableFrom, out subFormFrom) && subFormsDictionary.TryGetValue(tableTo, out subFormTo))
				{
					this.AddRenderEngine(subFormFrom, subFormTo, relation);
				}
			}
		}

		/// <summary>
		/// The show tool tip.
		/// </summary>
		/// <param name="pointToClient">
		/// The point to client.
		/// </param>
		private void ShowToolTip(Point pointToClient)
		{
			IRelationRenderEngine oldActiveRelation = this._activeRelation;
			IRelationRenderEngine activeRelation = this.FindRelation(pointToClient);
			this._activeRelation = activeRelation;
			if (activeRelation != null)
			{
				this.relationToolTip.Show(activeRelation.ToolTipText, this.mainPanel, pointToClient, 1000);
			}

			// The panel repaints only when the hovered relation changes.
			if (!ReferenceEquals(oldActiveRelation, this._activeRelation))
			{
				this.RefreshAll();
			}
		}

		/// <summary>
		/// The child form after relation.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="joinEventArgs">
		/// The e.
		/// </param>
		private void SubFormOnAfterRelation(object sender, JoinEventArgs joinEventArgs)
		{
			this.CreateConnection(joinEventArgs);
			this.RefreshAll();
		}

		/// <summary>
		/// The child form before relation.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void SubFormOnBeforeRelation(object sender, CancelRelationEventArgs e)
		{
			// The join type checked on the toolbar decides what a drag between forms creates.
			e.RelationType = this._currentJoinType;
		}

		/// <summary>
		/// The sub form on closing.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="cancelEventArgs">
		/// The e.
		/// </param>
		// ReSharper disable once CyclomaticComplexity
		// Too easy to extract..
		private void SubFormOnClosing(object sender, CancelEventArgs cancelEventArgs)
		{
			var form = sender as ISubForm;
			if (form == null)
			{
				// Closing is cancelled for any sender that is not a table form.
				cancelEventArgs.Cancel = true;
			}
			else
			{
				string title = string.Format(CultureInfo.CurrentUICulture, Properties.Resources.RemoveTableTitleFormat1, form.AsForm.Text);
				// A table with any column used in the mapping set cannot be removed.
				if (this.IsUsedInMappingSet(form.TableInstance))
				{
					MessageBox.Show(
						Properties.Resources.ErrorCannotRemoveTable,
						title,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					cancelEventArgs.Cancel = true;
				}
				else
				{
					if (MessageBox.Show(
								string.Format(
												CultureInfo.CurrentUICulture, Properties.Resources.RemoveTableQuestionFormat1, form.AsForm.Text),
								title,
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Question)
						== DialogResult.Yes)
					{
						cancelEventArgs.Cancel = false;
						// Partner forms are collected before RemoveAll, because once the engines
						// are gone nothing links the closing form to them. ToArray fixes the list
						// so it is not evaluated lazily after the removal. The partners are
						// reloaded at the end, once the metadata no longer refers to the closed
						// table.
						var subForms = (from engine in this._relations
							where form == engine.SourceForm || form == engine.DestForm
							select form != engine.SourceForm ? engine.SourceForm : engine.DestForm).ToArray();
						this._relations.RemoveAll(
							engine =>
							{
								bool result = form == engine.SourceForm || form == engine.DestForm;
								if (result)
								{
									engine.Dispose();
								}

								return result;
							});
						// The table's references are removed from the metadata before the change
						// event is raised.
						form.TableInstance.RemoveAllReferences();
						// The table strip is disabled only if the closing form was the active one,
						// but the active form is cleared in both cases.
						if (ReferenceEquals(this._activeForm, form))
						{
							this._tableCommandStrip.Enabled = false;
						}

						this._activeForm = null;
						this.OnQueryMetadataChange();

						foreach (ISubForm subForm in subForms)
						{
							subForm.ReloadItems();
						}
					}
					else
					{
						cancelEventArgs.Cancel = true;
					}
				}
			}
		}

		/// <summary>
		/// The child form column checked.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="itemCheckedEventArgs">
		/// The e.
		/// </param>
		private void SubFormOnColumnChecked(object sender, ItemCheckedEventArgs itemCheckedEventArgs)
		{
			this.OnQueryMetadataChange();
		}

		/// <summary>
		/// The sub form on sub form activated.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void SubFormOnSubFormActivated(object sender, EventArgs e)
		{
			ISubForm oldActiveForm = this._activeForm;
			this._activeForm = sender as ISubForm;

			// bring the active form to front.
			if (this._activeForm != null)
			{
			    this._activeForm.AsForm.BringToFront();
				this._tableCommandStrip.Enabled = true;
				this.UnmergeMergedColumnsToolstripButton.Enabled = this.QueryMetadata.ColumnsMerging.Count > 0;
				// Merging is offered only while the metadata holds no merged columns and the form
				// allows it.
				this._mergeSelectedColumns.Enabled = !this.UnmergeMergedColumnsToolstripButton.Enabled && this._activeForm.CanBeMerged;
				// Column order cannot be changed for a table in a union.
				this._changeOrderItem.Enabled = !this._activeForm.TableInstance.HasUnionRelation();
			}

			if (!ReferenceEquals(oldActiveForm, this._activeForm))
			{
				if (oldActiveForm != null)
				{
					oldActiveForm.TitleBarActivate(false);
				}

				ISubForm subForm = this._activeForm;
				if (subForm != null)
				{
					subForm.TitleBarActivate(true);
				}

				this.RefreshAll();
			}
		}

		/// <summary>
		/// The table menu on opening.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="cancelEventArgs">
		/// The e.
		/// </param>
		// ReSharper disable once CyclomaticComplexity
		// No simpler
		private void TableMenuOnOpening(object sender, CancelEventArgs cancelEventArgs)
		{
			// Items merged in on a previous opening are reverted first, so they do not pile up.
			// They are then merged again to fit the current selection.
			ToolStripManager.RevertMerge(this._tableMenu, this._unmergeColumnsMenu);
			ToolStripManager.RevertMerge(this._tableMenu, this._mergeColumnsMenu);
			if (this._activeForm == null)
			{
				cancelEventArgs.Cancel = true;
			}
			else
			{
				if (this._activeForm.SelectedItems.Count > 0)
				{
					// Edit and remove of a fixed value are shown only when exactly one fixed-value
					// column is selected.
					if (this._activeForm.SelectedItems.Count == 1)
					{
						ListViewItem item = this._activeForm.SelectedItems[0];
						IColumnInstance column = this._activeForm.GetColumnByItem(item);
						if (column.IsFixedValue)
						{
							this._editCmd.ToolStripMenuItem.Visible = true;
							this._deleteCmd.ToolStripMenuItem.Visible = true;
						}
						else
						{
							this._editCmd.ToolStripMenuItem.Visible = false;
							this._deleteCmd.ToolStripMenuItem.Visible = false;
						}
					}
					else
					{
						this._editCmd.ToolStripMenuItem.Visible = false;
						this._deleteCmd.ToolStripMenuItem.Visible = false;
					}

					ContextMenuStrip mergeStrip = null;
					// Unmerge takes precedence over merge when a form allows both.
					if (this._activeForm.CanUnmergeColumns)
					{
						mergeStrip = this._unmergeColumnsMenu;
					}
					else if (this._activeForm.CanBeMerged)
					{
						mergeStrip = this._mergeColumnsMenu;
					}

					if (mergeStrip != null)
					{
						ToolStripManager.Merge(mergeStrip, this._tableMenu);
					}
				}

				cancelEventArgs.Cancel = false;
			}
		}

		/// <summary>
		/// The timer 1 tick.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void Timer1Tick(object sender, EventArgs e)
		{
			if (sender is Timer)
			{
				// The cursor position is in screen coordinates and is converted to the panel's.
				Point pointToClient = this.mainPanel.PointToClient(System.Windows.Forms.Cursor.Position);
				this.ShowToolTip(pointToClient);
			}
		}

		/// <summary>
		/// The toolstrip combo box 1 selected index changed.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void ToolStripComboBox1SelectedIndexChanged(object sender, EventArgs e)
		{
			this.ResizeByPercentage();
		}

		/// <summary>
		/// The tsbtn preview query click.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void TsbtnPreviewQueryClick(object sender, EventArgs e)
		{
			this.PreviewQuery();
		}

		/// <summary>
		/// The unmerge merged columns.
		/// </summary>
		private void UnmergeMergedColumns()
		{
			if (this._activeForm == null)
			{
				return;
			}

			// Perform the unmerge :)
			this._mdiQueryEditorManager.UnMergeColumns(this.QueryMetadata);

			if (this._unmergeColumnsToolstripItem.Tag != null)
			{
				this._unmergeColumnsToolstripItem.Tag = null;
			}

			this._activeForm.ReloadItems();
			this.OnQueryMetadataChange();
		}

		/// <summary>
		/// The unmerge merged columns toolstrip button click.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void UnmergeMergedColumnsToolstripButtonClick(object sender, EventArgs e)
		{
			this.UnmergeMergedColumns();
		}
	}
}

/*
 * Writes every pending change in a MaStoreDataSet back to the database in one transaction, using
 * up to 33 optional per-table adapters held by TableAdapterManager. UpdateAll is the single entry
 * point. It checks that the assigned adapters agree on a connection string, then points each one
 * at one shared connection and transaction. It then runs the insert, update and delete passes over
 * the tables in a fixed order and commits. The manager marks rows as saved in memory only after
 * the commit. On failure it rolls back and restores the DataSet, either from a full backup copy or
 * by resetting inserted rows to Added. SelfReferenceComparer orders CATEGORY rows along
 * FK_CATEGORY_CATEGORY, so parents are written before their children and children are deleted
 * before their parents.
 */
namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
	using System.Data;
	using System.Data.Common;
	using System.Collections.Generic;
	using System;
	
	/// <summary>
	/// Holds one optional adapter per MaStoreDataSet table plus shared settings, and coordinates
	/// them in UpdateAll. Every adapter field may be null. A null field is skipped by each loop in
	/// this class: the connection fallback, the instance count, the connection check, the prepare
	/// and restore steps and all three write passes. A maintainer adding a table must therefore add
	/// it to every one of those loops and choose its place in the insert and delete orders, which
	/// mirror each other.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.ComponentModel.ToolboxItem(true)]
	[global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerDesigner, Microsoft.VSD" +
		"esigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapterManager")]
	public class TableAdapterManager : global::System.ComponentModel.Component
	{
		
		/// <summary>
		/// Adapter fields are plain references set through the matching public properties. The
		/// manager never creates them. The first time it touches them is when UpdateAll temporarily
		/// swaps their Connection and Transaction, and the finally block of UpdateAll puts the
		/// original connection back.
		/// </summary>
		private ARTEFACT1TableAdapter _aRTEFACT1TableAdapter;
		
		/// <summary>
		/// When true, UpdateAll copies the whole DataSet before writing and, on any failure, clears
		/// the DataSet and merges the copy back. When false (the field default), only rows from the
		/// insert pass are reset after a failure, so modified and deleted rows keep whatever state
		/// they reached.
		/// </summary>
		private bool _backupDataSetBeforeUpdate;
		
		private CATEGORY_SCHEMETableAdapter _cATEGORY_SCHEMETableAdapter;
		
		private CATEGORYTableAdapter _cATEGORYTableAdapter;
		
		private CODELISTTableAdapter _cODELISTTableAdapter;
		
		private COM_COL_MAPPING_COLUMNTableAdapter _cOM_COL_MAPPING_COLUMNTableAdapter;
		
		private COM_COL_MAPPING_COMPONENTTableAdapter _cOM_COL_MAPPING_COMPONENTTableAdapter;
		
		private COMPONENT_CONSTANT_MAPPINGTableAdapter _cOMPONENT_CONSTANT_MAPPINGTableAdapter;
		
		private COMPONENT_MAPPINGTableAdapter _cOMPONENT_MAPPINGTableAdapter;
		
		private COMPONENTTableAdapter _cOMPONENTTableAdapter;
		
		private CONCEPT_SCHEMETableAdapter _cONCEPT_SCHEMETableAdapter;
		
		private CONCEPTTableAdapter _cONCEPTTableAdapter;

		/// <summary>
		/// An explicit connection for the whole manager. While it is non-null, the Connection
		/// getter returns it without asking any adapter, and MatchTableAdapterConnection accepts
		/// every adapter regardless of its own connection string. UpdateAll then runs every adapter
		/// on this connection.
		/// </summary>
		private System.Data.Common.DbConnection _connection;

		private CONNECTION_CATEGORYTableAdapter _cONNECTION_CATEGORYTableAdapter;
		
		/// <summary>
		/// The field and its property are named CONNECTION, but the adapter type is
		/// DB_CONNECTIONTableAdapter and the passes read dataSet.DB_CONNECTION with it. Use these
		/// names as they stand when matching a property to its table.
		/// </summary>
		private DB_CONNECTIONTableAdapter _cONNECTIONTableAdapter;
		
		private DATAFLOWTableAdapter _dATAFLOWTableAdapter;
		
		private DATASET_COLUMNTableAdapter _dATASET_COLUMNTableAdapter;
		
		private DATASETTableAdapter _dATASETTableAdapter;
		
		private DSD_CODETableAdapter _dSD_CODETableAdapter;
		
		private DSDTableAdapter _dSDTableAdapter;
		
		private I18NISED_LOCALISEDTableAdapter _i18NISED_LOCALISEDTableAdapter;
		
		private ITEM_DESC_MAPTableAdapter _iTEM_DESC_MAPTableAdapter;
		
		/// <summary>
		/// This ItemSet adapter is last in the Connection fallback, the instance count, the
		/// connection check and the prepare and restore loops. In the write passes it sits at
		/// position 16 of 33 in the insert and update order and at position 18 in the delete order.
		/// </summary>
		private ItemSetTableAdapter _itemSetTableAdapter;
		
		private ITEMTableAdapter _iTEMTableAdapter;
		
		private LOCAL_CODETableAdapter _lOCAL_CODETableAdapter;
		
		private LOCAL_COLUMNTableAdapter _lOCAL_COLUMNTableAdapter;
		
		private LOCAL_TABLETableAdapter _lOCAL_TABLETableAdapter;
		
		private LOCALISED_STRINGTableAdapter _lOCALISED_STRINGTableAdapter;
		
		private MAP_SET_DATAFLOWTableAdapter _mAP_SET_DATAFLOWTableAdapter;
		
		private MAPPING_SETTableAdapter _mAPPING_SETTableAdapter;
		
		private TRANSCODING_CODELISTTableAdapter _tRANSCODING_CODELISTTableAdapter;
		
		private TRANSCODING_RULE_DSD_CODETableAdapter _tRANSCODING_RULE_DSD_CODETableAdapter;
		
		private TRANSCODING_RULE_LOCAL_CODETableAdapter _tRANSCODING_RULE_LOCAL_CODETableAdapter;
		
		private TRANSCODING_RULETableAdapter _tRANSCODING_RULETableAdapter;
		
		private TRANSCODINGTableAdapter _tRANSCODINGTableAdapter;
		
		/// <summary>
		/// The field default is 0, which is InsertUpdateDelete, so a manager whose UpdateOrder is
		/// never set inserts before it updates. Deletes run last under either value.
		/// </summary>
		private UpdateOrderOption _updateOrder;
		
		/// <summary>
		/// ARTEFACT1 rows are written second in the insert and update passes, after DB_CONNECTION,
		/// and deleted second to last. This adapter is also the first one the Connection getter
		/// asks when no explicit connection is set.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public ARTEFACT1TableAdapter ARTEFACT1TableAdapter {
			get {
				return this._aRTEFACT1TableAdapter;
			}
			set {
				this._aRTEFACT1TableAdapter = value;
			}
		}
		
		/// <summary>
		/// Turning this on costs one full Merge copy of the DataSet on every UpdateAll call that
		/// has changes. In return, a failure leaves every table, including modified and deleted
		/// rows, exactly as it was before the call.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool BackupDataSetBeforeUpdate {
			get {
				return this._backupDataSetBeforeUpdate;
			}
			set {
				this._backupDataSetBeforeUpdate = value;
			}
		}
		
		/// <summary>
		/// CATEGORY_SCHEME rows are at position 12 in the insert and update passes and position 22
		/// in the delete pass. Any table placed earlier on insert is deleted later, because the two
		/// orders are exact mirrors.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public CATEGORY_SCHEMETableAdapter CATEGORY_SCHEMETableAdapter {
			get {
				return this._cATEGORY_SCHEMETableAdapter;
			}
			set {
				this._cATEGORY_SCHEMETableAdapter = value;
			}
		}
		
		/// <summary>
		/// CATEGORY is the only table whose rows are sorted before each pass, using the
		/// FK_CATEGORY_CATEGORY relation. Parents come first for inserts and updates, and children
		/// come first for deletes. It sits at position 18 of 33 on insert and position 16 on
		/// delete.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public CATEGORYTableAdapter CATEGORYTableAdapter {
			get {
				return this._cATEGORYTableAdapter;
			}
			set {
				this._cATEGORYTableAdapter = value;
			}
		}
		
		/// <summary>
		/// CODELIST rows are at position 11 in the insert and update order and position 23 in the
		/// delete order. Like every adapter here, assigning null removes the table from all passes
		/// without error.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public CODELISTTableAdapter CODELISTTableAdapter {
			get {
				return this._cODELISTTableAdapter;
			}
			set {
				this._cODELISTTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public COM_COL_MAPPING_COLUMNTableAdapter COM_COL_MAPPING_COLUMNTableAdapter {
			get {
				return this._cOM_COL_MAPPING_COLUMNTableAdapter;
			}
			set {
				this._cOM_COL_MAPPING_COLUMNTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public COM_COL_MAPPING_COMPONENTTableAdapter COM_COL_MAPPING_COMPONENTTableAdapter {
			get {
				return this._cOM_COL_MAPPING_COMPONENTTableAdapter;
			}
			set {
				this._cOM_COL_MAPPING_COMPONENTTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public COMPONENT_CONSTANT_MAPPINGTableAdapter COMPONENT_CONSTANT_MAPPINGTableAdapter {
			get {
				return this._cOMPONENT_CONSTANT_MAPPINGTableAdapter;
			}
			set {
				this._cOMPONENT_CONSTANT_MAPPINGTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public COMPONENT_MAPPINGTableAdapter COMPONENT_MAPPINGTableAdapter {
			get {
				return this._cOMPONENT_MAPPINGTableAdapter;
			}
			set {
				this._cOMPONENT_MAPPINGTableAdapter = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public COMPONENTTableAdapter COMPONENTTableAdapter {
			get {
				return this._cOMPONENTTableAdapter;
			}
			set {
				this._cOMPONENTTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public CONCEPT_SCHEMETableAdapter CONCEPT_SCHEMETableAdapter {
			get {
				return this._cONCEPT_SCHEMETableAdapter;
			}
			set {
				this._cONCEPT_SCHEMETableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public CONCEPTTableAdapter CONCEPTTableAdapter {
			get {
				return this._cONCEPTTableAdapter;
			}
			set {
				this._cONCEPTTableAdapter = value;
			}
		}
		
		/// <summary>
		/// Resolves the connection UpdateAll will use for every adapter. An explicitly set
		/// connection wins. Otherwise the getter walks the adapters in a fixed order and returns
		/// the first non-null Connection it finds. For example, if only DSD and CODELIST adapters
		/// are set, CODELIST is found first in that order and its connection is returned. The
		/// getter never opens or creates a connection.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.Browsable(false)]
		public System.Data.Common.DbConnection Connection {
			get {
				// A non-null explicit connection short-circuits the whole adapter walk below.
				if ((this._connection != null)) {
					return this._connection;
				}
				// This walk order differs from the write order. It starts ARTEFACT1, CATEGORY,
				// CATEGORY_SCHEME and ends with ItemSet. Reordering it changes which adapter's
				// connection becomes the shared one when adapters disagree, and which connection
				// string the others are checked against.
				if (((this._aRTEFACT1TableAdapter != null) 
							&& (this._aRTEFACT1TableAdapter.Connection != null))) {
					return this._aRTEFACT1TableAdapter.Connection;
				}
				if (((this._cATEGORYTableAdapter != null) 
							&& (this._cATEGORYTableAdapter.Connection != null))) {
					return this._cATEGORYTableAdapter.Connection;
				}
				if (((this._cATEGORY_SCHEMETableAdapter != null) 
							&& (this._cATEGORY_SCHEMETableAdapter.Connection != null))) {
					return this._cATEGORY_SCHEMETableAdapter.Connection;
				}
				if (((this._cODELISTTableAdapter != null) 
							&& (this._cODELISTTableAdapter.Connection != null))) {
					return this._cODELISTTableAdapter.Connection;
				}
				if (((this._cOM_COL_MAPPING_COLUMNTableAdapter != null) 
							&& (this._cOM_COL_MAPPING_COLUMNTableAdapter.Connection != null))) {
					return this._cOM_COL_MAPPING_COLUMNTableAdapter.Connection;
				}
				if (((this._cOM_COL_MAPPING_COMPONENTTableAdapter != null) 
							&& (this._cOM_COL_MAPPING_COMPONENTTableAdapter.Connection != null))) {
					return this._cOM_COL_MAPPING_COMPONENTTableAdapter.Connection;
				}
				if (((this._cOMPONENTTableAdapter != null) 
							&& (this._cOMPONENTTableAdapter.Connection != null))) {
					return this._cOMPONENTTableAdapter.Connection;
				}
				if (((this._cOMPONENT_CONSTANT_MAPPINGTableAdapter != null) 
							&& (this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Connection != null))) {
					return this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Connection;
				}
				if (((this._cOMPONENT_MAPPINGTableAdapter != null) 
							&& (this._cOMPONENT_MAPPINGTableAdapter.Connection != null))) {
					return this._cOMPONENT_MAPPINGTableAdapter.Connection;
				}
				if (((this._cONCEPTTableAdapter != null) 
							&& (this._cONCEPTTableAdapter.Connection != null))) {
					return this._cONCEPTTableAdapter.Connection;
				}
				if (((this._cONCEPT_SCHEMETableAdapter != null) 
							&& (this._cONCEPT_SCHEMETableAdapter.Connection != null))) {
					return this._cONCEPT_SCHEMETableAdapter.Connection;
				}
				if (((this._cONNECTIONTableAdapter != null) 
							&& (this._cONNECTIONTableAdapter.Connection != null))) {
					return this._cONNECTIONTableAdapter.Connection;
				}
				if (((this._cONNECTION_CATEGORYTableAdapter != null) 
							&& (this._cONNECTION_CATEGORYTableAdapter.Connection != null))) {
					return this._cONNECTION_CATEGORYTableAdapter.Connection;
				}
				if (((this._dATAFLOWTableAdapter != null) 
							&& (this._dATAFLOWTableAdapter.Connection != null))) {
					return this._dATAFLOWTableAdapter.Connection;
				}
				if (((this._dATASETTableAdapter != null) 
							&& (this._dATASETTableAdapter.Connection != null))) {
					return this._dATASETTableAdapter.Connection;
				}
				if (((this._dATASET_COLUMNTableAdapter != null) 
							&& (this._dATASET_COLUMNTableAdapter.Connection != null))) {
					return this._dATASET_COLUMNTableAdapter.Connection;
				}
				if (((this._dSDTableAdapter != null) 
							&& (this._dSDTableAdapter.Connection != null))) {
					return this._dSDTableAdapter.Connection;
				}
				if (((this._dSD_CODETableAdapter != null) 
							&& (this._dSD_CODETableAdapter.Connection != null))) {
					return this._dSD_CODETableAdapter.Connection;
				}
				if (((this._i18NISED_LOCALISEDTableAdapter != null) 
							&& (this._i18NISED_LOCALISEDTableAdapter.Connection != null))) {
					return this._i18NISED_LOCALISEDTableAdapter.Connection;
				}
				if (((this._iTEMTableAdapter != null) 
							&& (this._iTEMTableAdapter.Connection != null))) {
					return this._iTEMTableAdapter.Connection;
				}
				if (((this._iTEM_DESC_MAPTableAdapter != null) 
							&& (this._iTEM_DESC_MAPTableAdapter.Connection != null))) {
					return this._iTEM_DESC_MAPTableAdapter.Connection;
				}
				if (((this._lOCAL_CODETableAdapter != null) 
							&& (this._lOCAL_CODETableAdapter.Connection != null))) {
					return this._lOCAL_CODETableAdapter.Connection;
				}
				if (((this._lOCAL_COLUMNTableAdapter != null) 
							&& (this._lOCAL_COLUMNTableAdapter.Connection != null))) {
					return this._lOCAL_COLUMNTableAdapter.Connection;
				}
				if (((this._lOCAL_TABLETableAdapter != null) 
							&& (this._lOCAL_TABLETableAdapter.Connection != null))) {
					return this._lOCAL_TABLETableAdapter.Connection;
				}
				if (((this._lOCALISED_STRINGTableAdapter != null) 
							&& (this._lOCALISED_STRINGTableAdapter.Connection != null))) {
					return this._lOCALISED_STRINGTableAdapter.Connection;
				}
				if (((this._mAP_SET_DATAFLOWTableAdapter != null) 
							&& (this._mAP_SET_DATAFLOWTableAdapter.Connection != null))) {
					return this._mAP_SET_DATAFLOWTableAdapter.Connection;
				}
				if (((this._mAPPING_SETTableAdapter != null) 
							&& (this._mAPPING_SETTableAdapter.Connection != null))) {
					return this._mAPPING_SETTableAdapter.Connection;
				}
				if (((this._tRANSCODINGTableAdapter != null) 
							&& (this._tRANSCODINGTableAdapter.Connection != null))) {
					return this._tRANSCODINGTableAdapter.Connection;
				}
				if (((this._tRANSCODING_CODELISTTableAdapter != null) 
							&& (this._tRANSCODING_CODELISTTableAdapter.Connection != null))) {
					return this._tRANSCODING_CODELISTTableAdapter.Connection;
				}
				if (((this._tRANSCODING_RULETableAdapter != null) 
							&& (this._tRANSCODING_RULETableAdapter.Connection != null))) {
					return this._tRANSCODING_RULETableAdapter.Connection;
				}
				if (((this._tRANSCODING_RULE_DSD_CODETableAdapter != null) 
							&& (this._tRANSCODING_RULE_DSD_CODETableAdapter.Connection != null))) {
					return this._tRANSCODING_RULE_DSD_CODETableAdapter.Connection;
				}
				if (((this._tRANSCODING_RULE_LOCAL_CODETableAdapter != null) 
							&& (this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Connection != null))) {
					return this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Connection;
				}
				if (((this._itemSetTableAdapter != null) 
							&& (this._itemSetTableAdapter.Connection != null))) {
					return this._itemSetTableAdapter.Connection;
				}
				// Reached when no explicit connection is set and every adapter is null or has a
				// null Connection. UpdateAll turns this null into an ApplicationException before
				// it opens anything.
				return null;
			}
			// Setting a non-null value makes the connection-string check in UpdateAll pass for
			// every adapter. Setting null returns the manager to the adapter fallback and the
			// ordinal string comparison.
			set {
				this._connection = value;
			}
		}
		
		/// <summary>
		/// CONNECTION_CATEGORY rows are at position 24 of 33 on insert and update and position 10
		/// on delete.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public CONNECTION_CATEGORYTableAdapter CONNECTION_CATEGORYTableAdapter {
			get {
				return this._cONNECTION_CATEGORYTableAdapter;
			}
			set {
				this._cONNECTION_CATEGORYTableAdapter = value;
			}
		}
		
		/// <summary>
		/// The property name says CONNECTION, but it stores a DB_CONNECTIONTableAdapter, and
		/// UpdateAll uses it for dataSet.DB_CONNECTION. That table is written first in the insert
		/// and update passes and deleted last, after every other table.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public DB_CONNECTIONTableAdapter CONNECTIONTableAdapter {
			get {
				return this._cONNECTIONTableAdapter;
			}
			set {
				this._cONNECTIONTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public DATAFLOWTableAdapter DATAFLOWTableAdapter {
			get {
				return this._dATAFLOWTableAdapter;
			}
			set {
				this._dATAFLOWTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public DATASET_COLUMNTableAdapter DATASET_COLUMNTableAdapter {
			get {
				return this._dATASET_COLUMNTableAdapter;
			}
			set {
				this._dATASET_COLUMNTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public DATASETTableAdapter DATASETTableAdapter {
			get {
				return this._dATASETTableAdapter;
			}
			set {
				this._dATASETTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public DSD_CODETableAdapter DSD_CODETableAdapter {
			get {
				return this._dSD_CODETableAdapter;
			}
			set {
				this._dSD_CODETableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public DSDTableAdapter DSDTableAdapter {
			get {
				return this._dSDTableAdapter;
			}
			set {
				this._dSDTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public I18NISED_LOCALISEDTableAdapter I18NISED_LOCALISEDTableAdapter {
			get {
				return this._i18NISED_LOCALISEDTableAdapter;
			}
			set {
				this._i18NISED_LOCALISEDTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public ITEM_DESC_MAPTableAdapter ITEM_DESC_MAPTableAdapter {
			get {
				return this._iTEM_DESC_MAPTableAdapter;
			}
			set {
				this._iTEM_DESC_MAPTableAdapter = value;
			}
		}
		
		/// <summary>
		/// The ItemSet adapter updates the dataSet.ItemSet table. It is the only table whose
		/// property and field use mixed case, so match it by that exact spelling when adding new
		/// loops.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public ItemSetTableAdapter ItemSetTableAdapter {
			get {
				return this._itemSetTableAdapter;
			}
			set {
				this._itemSetTableAdapter = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public ITEMTableAdapter ITEMTableAdapter {
			get {
				return this._iTEMTableAdapter;
			}
			set {
				this._iTEMTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public LOCAL_CODETableAdapter LOCAL_CODETableAdapter {
			get {
				return this._lOCAL_CODETableAdapter;
			}
			set {
				this._lOCAL_CODETableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public LOCAL_COLUMNTableAdapter LOCAL_COLUMNTableAdapter {
			get {
				return this._lOCAL_COLUMNTableAdapter;
			}
			set {
				this._lOCAL_COLUMNTableAdapter = value;
			}
		}
		
		/// <summary>
		/// LOCAL_TABLE is the last table on insert and update and the first on delete. Its rows are
		/// removed before any other table's deleted rows are sent.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public LOCAL_TABLETableAdapter LOCAL_TABLETableAdapter {
			get {
				return this._lOCAL_TABLETableAdapter;
			}
			set {
				this._lOCAL_TABLETableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public LOCALISED_STRINGTableAdapter LOCALISED_STRINGTableAdapter {
			get {
				return this._lOCALISED_STRINGTableAdapter;
			}
			set {
				this._lOCALISED_STRINGTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public MAP_SET_DATAFLOWTableAdapter MAP_SET_DATAFLOWTableAdapter {
			get {
				return this._mAP_SET_DATAFLOWTableAdapter;
			}
			set {
				this._mAP_SET_DATAFLOWTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public MAPPING_SETTableAdapter MAPPING_SETTableAdapter {
			get {
				return this._mAPPING_SETTableAdapter;
			}
			set {
				this._mAPPING_SETTableAdapter = value;
			}
		}
		
		/// <summary>
		/// Counts how many of the 33 adapter fields are non-null, so the result ranges from 0 to
		/// 33. An assigned adapter counts even if its own Connection is null. For example, setting
		/// only CATEGORY and DSD gives 2.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.Browsable(false)]
		public int TableAdapterInstanceCount {
			get {
				int count = 0;
				if ((this._aRTEFACT1TableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._cATEGORYTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._cATEGORY_SCHEMETableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._cODELISTTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._cOM_COL_MAPPING_COLUMNTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._cOM_COL_MAPPING_COMPONENTTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._cOMPONENTTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._cOMPONENT_CONSTANT_MAPPINGTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._cOMPONENT_MAPPINGTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._cONCEPTTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._cONCEPT_SCHEMETableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._cONNECTIONTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._cONNECTION_CATEGORYTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._dATAFLOWTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._dATASETTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._dATASET_COLUMNTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._dSDTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._dSD_CODETableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._i18NISED_LOCALISEDTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._iTEMTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._iTEM_DESC_MAPTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._lOCAL_CODETableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._lOCAL_COLUMNTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._lOCAL_TABLETableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._lOCALISED_STRINGTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._mAP_SET_DATAFLOWTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._mAPPING_SETTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._tRANSCODINGTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._tRANSCODING_CODELISTTableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._tRANSCODING_RULETableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._tRANSCODING_RULE_DSD_CODETableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._tRANSCODING_RULE_LOCAL_CODETableAdapter != null)) {
					count = (count + 1);
				}
				if ((this._itemSetTableAdapter != null)) {
					count = (count + 1);
				}
				// The count does not depend on the explicit connection or on any adapter's state.
				return count;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public TRANSCODING_CODELISTTableAdapter TRANSCODING_CODELISTTableAdapter {
			get {
				return this._tRANSCODING_CODELISTTableAdapter;
			}
			set {
				this._tRANSCODING_CODELISTTableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public TRANSCODING_RULE_DSD_CODETableAdapter TRANSCODING_RULE_DSD_CODETableAdapter {
			get {
				return this._tRANSCODING_RULE_DSD_CODETableAdapter;
			}
			set {
				this._tRANSCODING_RULE_DSD_CODETableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public TRANSCODING_RULE_LOCAL_CODETableAdapter TRANSCODING_RULE_LOCAL_CODETableAdapter {
			get {
				return this._tRANSCODING_RULE_LOCAL_CODETableAdapter;
			}
			set {
				this._tRANSCODING_RULE_LOCAL_CODETableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public TRANSCODING_RULETableAdapter TRANSCODING_RULETableAdapter {
			get {
				return this._tRANSCODING_RULETableAdapter;
			}
			set {
				this._tRANSCODING_RULETableAdapter = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
			"oft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a", "System.Drawing.Design.UITypeEditor")]
		public TRANSCODINGTableAdapter TRANSCODINGTableAdapter {
			get {
				return this._tRANSCODINGTableAdapter;
			}
			set {
				this._tRANSCODINGTableAdapter = value;
			}
		}
		
		/// <summary>
		/// Chooses whether UpdateAll sends inserts or updates first. Deletes always come last. With
		/// UpdateInsertDelete, the update pass runs while allAddedRows is still empty, so the
		/// filter that removes just-inserted rows from the update set has nothing to remove.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public UpdateOrderOption UpdateOrder {
			get {
				return this._updateOrder;
			}
			set {
				this._updateOrder = value;
			}
		}
		
		/// <summary>
		/// Saves all pending changes of dataSet in one transaction and returns the sum of the
		/// values returned by each adapter's Update call. The steps run in this order: validate,
		/// pick and open the connection, begin a transaction, optionally back up, prepare the
		/// adapters, run the write passes, commit, then accept rows. A failure in any step after
		/// the transaction begins rolls back, restores the rows and rethrows. The finally block
		/// always closes a connection this method opened and gives the adapters back their
		/// connections.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public virtual int UpdateAll(MaStoreDataSet dataSet) {
			// A null argument fails before any connection or adapter is touched.
			if ((dataSet == null)) {
				throw new global::System.ArgumentNullException("dataSet");
			}
			// With nothing pending, the method returns 0 without resolving, opening or checking
			// any connection. An adapter mismatch therefore goes unnoticed until there is
			// something to save.
			if ((dataSet.HasChanges() == false)) {
				return 0;
			}
			// Each assigned adapter's connection string must match the shared one, or the call
			// fails with ArgumentException before any connection is opened. There is one check per
			// adapter, 33 in all, in the same order as the Connection getter. Under an explicit
			// manager connection every check passes.
			if (((this._aRTEFACT1TableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._aRTEFACT1TableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._cATEGORYTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._cATEGORYTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._cATEGORY_SCHEMETableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._cATEGORY_SCHEMETableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._cODELISTTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._cODELISTTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._cOM_COL_MAPPING_COLUMNTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._cOM_COL_MAPPING_COLUMNTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._cOM_COL_MAPPING_COMPONENTTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._cOM_COL_MAPPING_COMPONENTTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._cOMPONENTTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._cOMPONENTTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._cOMPONENT_CONSTANT_MAPPINGTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._cOMPONENT_MAPPINGTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._cOMPONENT_MAPPINGTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._cONCEPTTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._cONCEPTTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._cONCEPT_SCHEMETableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._cONCEPT_SCHEMETableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._cONNECTIONTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._cONNECTIONTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._cONNECTION_CATEGORYTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._cONNECTION_CATEGORYTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._dATAFLOWTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._dATAFLOWTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._dATASETTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._dATASETTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._dATASET_COLUMNTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._dATASET_COLUMNTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._dSDTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._dSDTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._dSD_CODETableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._dSD_CODETableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._i18NISED_LOCALISEDTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._i18NISED_LOCALISEDTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._iTEMTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._iTEMTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._iTEM_DESC_MAPTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._iTEM_DESC_MAPTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._lOCAL_CODETableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._lOCAL_CODETableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._lOCAL_COLUMNTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._lOCAL_COLUMNTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._lOCAL_TABLETableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._lOCAL_TABLETableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._lOCALISED_STRINGTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._lOCALISED_STRINGTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._mAP_SET_DATAFLOWTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._mAP_SET_DATAFLOWTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._mAPPING_SETTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._mAPPING_SETTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._tRANSCODINGTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._tRANSCODINGTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._tRANSCODING_CODELISTTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._tRANSCODING_CODELISTTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._tRANSCODING_RULETableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._tRANSCODING_RULETableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._tRANSCODING_RULE_DSD_CODETableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._tRANSCODING_RULE_DSD_CODETableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._tRANSCODING_RULE_LOCAL_CODETableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			if (((this._itemSetTableAdapter != null) 
						&& (this.MatchTableAdapterConnection(this._itemSetTableAdapter.Connection) == false))) {
				throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
						"tring.");
			}
			// Resolved through the Connection getter, so it is either the explicit connection or
			// the first adapter connection found in the fallback order.
			System.Data.Common.DbConnection workConnection = this.Connection;
			if ((workConnection == null)) {
				throw new global::System.ApplicationException("TableAdapterManager contains no connection information. Set each TableAdapterMana" +
						"ger TableAdapter property to a valid TableAdapter instance.");
			}
			// Records whether this call opened the connection, so the finally block closes only
			// what it opened. A connection the caller passed in already open stays open
			// afterwards.
			bool workConnOpened = false;
			// ConnectionState is a flags enum, so the Broken bit is tested with a mask. A broken
			// connection is closed first. The next check then sees Closed and reopens it. For
			// example, Broken leads to Close, then Closed leads to Open, and workConnOpened
			// becomes true.
			if (((workConnection.State & System.Data.ConnectionState.Broken) 
						== System.Data.ConnectionState.Broken)) {
				workConnection.Close();
			}
			if ((workConnection.State == System.Data.ConnectionState.Closed)) {
				workConnection.Open();
				workConnOpened = true;
			}
			// The transaction is started on the shared connection before any row is written. Every
			// adapter is later given this same transaction object, so all three passes commit or
			// roll back together.
			System.Data.Common.DbTransaction workTransaction = workConnection.BeginTransaction();
			if ((workTransaction == null)) {
				throw new global::System.ApplicationException("The transaction cannot begin. The current data connection does not support transact" +
						"ions or the current state is not allowing the transaction to begin.");
			}
			// Collects the rows sent by the update pass and the delete pass. After the commit each
			// of them has AcceptChanges called on it. Deleted rows then leave their table, and
			// modified rows become Unchanged.
			System.Collections.Generic.List<System.Data.DataRow> allChangedRows = new System.Collections.Generic.List<System.Data.DataRow>();
			// Collects the rows sent by the insert pass. The update pass reads this list to avoid
			// sending a just-inserted row again. On failure without a backup, these rows are reset
			// to Added.
			System.Collections.Generic.List<System.Data.DataRow> allAddedRows = new System.Collections.Generic.List<System.Data.DataRow>();
			// Remembers which adapters had AcceptChangesDuringUpdate switched from true to false
			// here, so the finally block switches back exactly those and leaves adapters that were
			// already false alone.
			System.Collections.Generic.List<System.Data.Common.DataAdapter> adaptersWithAcceptChangesDuringUpdate = new System.Collections.Generic.List<System.Data.Common.DataAdapter>();
			// Maps each assigned adapter to the Connection it had before the swap. The finally
			// block reads it back by adapter key to restore that connection.
			System.Collections.Generic.Dictionary<object, System.Data.Common.DbConnection> revertConnections = new System.Collections.Generic.Dictionary<object, System.Data.Common.DbConnection>();
			int result = 0;
			System.Data.DataSet backupDataSet = null;
			// The backup is taken after the transaction has begun but before any adapter is
			// modified. It therefore holds the DataSet exactly as the caller handed it in, row
			// states included.
			if (this.BackupDataSetBeforeUpdate) {
				backupDataSet = new System.Data.DataSet();
				backupDataSet.Merge(dataSet);
			}
			try {
				// ---- Prepare for update -----------
				//
				if ((this._aRTEFACT1TableAdapter != null)) {
					// Prepares each assigned adapter in four steps: record its own connection,
					// switch it to the shared connection, give it the shared transaction, and stop
					// the inner DataAdapter from accepting rows as it writes them. The same block
					// repeats for each of the 33 adapters.
					revertConnections.Add(this._aRTEFACT1TableAdapter, this._aRTEFACT1TableAdapter.Connection);
					this._aRTEFACT1TableAdapter.Connection = workConnection;
					this._aRTEFACT1TableAdapter.Transaction = workTransaction;
					// When AcceptChangesDuringUpdate is true, a DataAdapter calls AcceptChanges on
					// each row it writes successfully. Turning it off keeps rows in the Added,
					// Modified or Deleted state until the commit succeeds. If a later table fails
					// and the transaction rolls back, the earlier rows still show as pending and a
					// retry sends them again.
					if (this._aRTEFACT1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._aRTEFACT1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._aRTEFACT1TableAdapter.Adapter);
					}
				}
				if ((this._cATEGORYTableAdapter != null)) {
					revertConnections.Add(this._cATEGORYTableAdapter, this._cATEGORYTableAdapter.Connection);
					this._cATEGORYTableAdapter.Connection = workConnection;
					this._cATEGORYTableAdapter.Transaction = workTransaction;
					if (this._cATEGORYTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._cATEGORYTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._cATEGORYTableAdapter.Adapter);
					}
				}
				if ((this._cATEGORY_SCHEMETableAdapter != null)) {
					revertConnections.Add(this._cATEGORY_SCHEMETableAdapter, this._cATEGORY_SCHEMETableAdapter.Connection);
					this._cATEGORY_SCHEMETableAdapter.Connection = workConnection;
					this._cATEGORY_SCHEMETableAdapter.Transaction = workTransaction;
					if (this._cATEGORY_SCHEMETableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._cATEGORY_SCHEMETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._cATEGORY_SCHEMETableAdapter.Adapter);
					}
				}
				if ((this._cODELISTTableAdapter != null)) {
					revertConnections.Add(this._cODELISTTableAdapter, this._cODELISTTableAdapter.Connection);
					this._cODELISTTableAdapter.Connection = workConnection;
					this._cODELISTTableAdapter.Transaction = workTransaction;
					if (this._cODELISTTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._cODELISTTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._cODELISTTableAdapter.Adapter);
					}
				}
				if ((this._cOM_COL_MAPPING_COLUMNTableAdapter != null)) {
					revertConnections.Add(this._cOM_COL_MAPPING_COLUMNTableAdapter, this._cOM_COL_MAPPING_COLUMNTableAdapter.Connection);
					this._cOM_COL_MAPPING_COLUMNTableAdapter.Connection = workConnection;
					this._cOM_COL_MAPPING_COLUMNTableAdapter.Transaction = workTransaction;
					if (this._cOM_COL_MAPPING_COLUMNTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._cOM_COL_MAPPING_COLUMNTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._cOM_COL_MAPPING_COLUMNTableAdapter.Adapter);
					}
				}
				if ((this._cOM_COL_MAPPING_COMPONENTTableAdapter != null)) {
					revertConnections.Add(this._cOM_COL_MAPPING_COMPONENTTableAdapter, this._cOM_COL_MAPPING_COMPONENTTableAdapter.Connection);
					this._cOM_COL_MAPPING_COMPONENTTableAdapter.Connection = workConnection;
					this._cOM_COL_MAPPING_COMPONENTTableAdapter.Transaction = workTransaction;
					if (this._cOM_COL_MAPPING_COMPONENTTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._cOM_COL_MAPPING_COMPONENTTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._cOM_COL_MAPPING_COMPONENTTableAdapter.Adapter);
					}
				}
				if ((this._cOMPONENTTableAdapter != null)) {
					revertConnections.Add(this._cOMPONENTTableAdapter, this._cOMPONENTTableAdapter.Connection);
					this._cOMPONENTTableAdapter.Connection = workConnection;
					this._cOMPONENTTableAdapter.Transaction = workTransaction;
					if (this._cOMPONENTTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._cOMPONENTTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._cOMPONENTTableAdapter.Adapter);
					}
				}
				if ((this._cOMPONENT_CONSTANT_MAPPINGTableAdapter != null)) {
					revertConnections.Add(this._cOMPONENT_CONSTANT_MAPPINGTableAdapter, this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Connection);
					this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Connection = workConnection;
					this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Transaction = workTransaction;
					if (this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Adapter);
					}
				}
				if ((this._cOMPONENT_MAPPINGTableAdapter != null)) {
					revertConnections.Add(this._cOMPONENT_MAPPINGTableAdapter, this._cOMPONENT_MAPPINGTableAdapter.Connection);
					this._cOMPONENT_MAPPINGTableAdapter.Connection = workConnection;
					this._cOMPONENT_MAPPINGTableAdapter.Transaction = workTransaction;
					if (this._cOMPONENT_MAPPINGTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._cOMPONENT_MAPPINGTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._cOMPONENT_MAPPINGTableAdapter.Adapter);
					}
				}
				if ((this._cONCEPTTableAdapter != null)) {
					revertConnections.Add(this._cONCEPTTableAdapter, this._cONCEPTTableAdapter.Connection);
					this._cONCEPTTableAdapter.Connection = workConnection;
					this._cONCEPTTableAdapter.Transaction = workTransaction;
					if (this._cONCEPTTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._cONCEPTTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._cONCEPTTableAdapter.Adapter);
					}
				}
				if ((this._cONCEPT_SCHEMETableAdapter != null)) {
					revertConnections.Add(this._cONCEPT_SCHEMETableAdapter, this._cONCEPT_SCHEMETableAdapter.Connection);
					this._cONCEPT_SCHEMETableAdapter.Connection = workConnection;
					this._cONCEPT_SCHEMETableAdapter.Transaction = workTransaction;
					if (this._cONCEPT_SCHEMETableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._cONCEPT_SCHEMETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._cONCEPT_SCHEMETableAdapter.Adapter);
					}
				}
				if ((this._cONNECTIONTableAdapter != null)) {
					revertConnections.Add(this._cONNECTIONTableAdapter, this._cONNECTIONTableAdapter.Connection);
					this._cONNECTIONTableAdapter.Connection = workConnection;
					this._cONNECTIONTableAdapter.Transaction = workTransaction;
					if (this._cONNECTIONTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._cONNECTIONTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._cONNECTIONTableAdapter.Adapter);
					}
				}
				if ((this._cONNECTION_CATEGORYTableAdapter != null)) {
					revertConnections.Add(this._cONNECTION_CATEGORYTableAdapter, this._cONNECTION_CATEGORYTableAdapter.Connection);
					this._cONNECTION_CATEGORYTableAdapter.Connection = workConnection;
					this._cONNECTION_CATEGORYTableAdapter.Transaction = workTransaction;
					if (this._cONNECTION_CATEGORYTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._cONNECTION_CATEGORYTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._cONNECTION_CATEGORYTableAdapter.Adapter);
					}
				}
				if ((this._dATAFLOWTableAdapter != null)) {
					revertConnections.Add(this._dATAFLOWTableAdapter, this._dATAFLOWTableAdapter.Connection);
					this._dATAFLOWTableAdapter.Connection = workConnection;
					this._dATAFLOWTableAdapter.Transaction = workTransaction;
					if (this._dATAFLOWTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._dATAFLOWTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._dATAFLOWTableAdapter.Adapter);
					}
				}
				if ((this._dATASETTableAdapter != null)) {
					revertConnections.Add(this._dATASETTableAdapter, this._dATASETTableAdapter.Connection);
					this._dATASETTableAdapter.Connection = workConnection;
					this._dATASETTableAdapter.Transaction = workTransaction;
					if (this._dATASETTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._dATASETTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._dATASETTableAdapter.Adapter);
					}
				}
				if ((this._dATASET_COLUMNTableAdapter != null)) {
					revertConnections.Add(this._dATASET_COLUMNTableAdapter, this._dATASET_COLUMNTableAdapter.Connection);
					this._dATASET_COLUMNTableAdapter.Connection = workConnection;
					this._dATASET_COLUMNTableAdapter.Transaction = workTransaction;
					if (this._dATASET_COLUMNTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._dATASET_COLUMNTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._dATASET_COLUMNTableAdapter.Adapter);
					}
				}
				if ((this._dSDTableAdapter != null)) {
					revertConnections.Add(this._dSDTableAdapter, this._dSDTableAdapter.Connection);
					this._dSDTableAdapter.Connection = workConnection;
					this._dSDTableAdapter.Transaction = workTransaction;
					if (this._dSDTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._dSDTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._dSDTableAdapter.Adapter);
					}
				}
				if ((this._dSD_CODETableAdapter != null)) {
					revertConnections.Add(this._dSD_CODETableAdapter, this._dSD_CODETableAdapter.Connection);
					this._dSD_CODETableAdapter.Connection = workConnection;
					this._dSD_CODETableAdapter.Transaction = workTransaction;
					if (this._dSD_CODETableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._dSD_CODETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._dSD_CODETableAdapter.Adapter);
					}
				}
				if ((this._i18NISED_LOCALISEDTableAdapter != null)) {
					revertConnections.Add(this._i18NISED_LOCALISEDTableAdapter, this._i18NISED_LOCALISEDTableAdapter.Connection);
					this._i18NISED_LOCALISEDTableAdapter.Connection = workConnection;
					this._i18NISED_LOCALISEDTableAdapter.Transaction = workTransaction;
					if (this._i18NISED_LOCALISEDTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._i18NISED_LOCALISEDTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._i18NISED_LOCALISEDTableAdapter.Adapter);
					}
				}
				if ((this._iTEMTableAdapter != null)) {
					revertConnections.Add(this._iTEMTableAdapter, this._iTEMTableAdapter.Connection);
					this._iTEMTableAdapter.Connection = workConnection;
					this._iTEMTableAdapter.Transaction = workTransaction;
					if (this._iTEMTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._iTEMTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._iTEMTableAdapter.Adapter);
					}
				}
				if ((this._iTEM_DESC_MAPTableAdapter != null)) {
					revertConnections.Add(this._iTEM_DESC_MAPTableAdapter, this._iTEM_DESC_MAPTableAdapter.Connection);
					this._iTEM_DESC_MAPTableAdapter.Connection = workConnection;
					this._iTEM_DESC_MAPTableAdapter.Transaction = workTransaction;
					if (this._iTEM_DESC_MAPTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._iTEM_DESC_MAPTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._iTEM_DESC_MAPTableAdapter.Adapter);
					}
				}
				if ((this._lOCAL_CODETableAdapter != null)) {
					revertConnections.Add(this._lOCAL_CODETableAdapter, this._lOCAL_CODETableAdapter.Connection);
					this._lOCAL_CODETableAdapter.Connection = workConnection;
					this._lOCAL_CODETableAdapter.Transaction = workTransaction;
					if (this._lOCAL_CODETableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._lOCAL_CODETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._lOCAL_CODETableAdapter.Adapter);
					}
				}
				if ((this._lOCAL_COLUMNTableAdapter != null)) {
					revertConnections.Add(this._lOCAL_COLUMNTableAdapter, this._lOCAL_COLUMNTableAdapter.Connection);
					this._lOCAL_COLUMNTableAdapter.Connection = workConnection;
					this._lOCAL_COLUMNTableAdapter.Transaction = workTransaction;
					if (this._lOCAL_COLUMNTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._lOCAL_COLUMNTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._lOCAL_COLUMNTableAdapter.Adapter);
					}
				}
				if ((this._lOCAL_TABLETableAdapter != null)) {
					revertConnections.Add(this._lOCAL_TABLETableAdapter, this._lOCAL_TABLETableAdapter.Connection);
					this._lOCAL_TABLETableAdapter.Connection = workConnection;
					this._lOCAL_TABLETableAdapter.Transaction = workTransaction;
					if (this._lOCAL_TABLETableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._lOCAL_TABLETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._lOCAL_TABLETableAdapter.Adapter);
					}
				}
				if ((this._lOCALISED_STRINGTableAdapter != null)) {
					revertConnections.Add(this._lOCALISED_STRINGTableAdapter, this._lOCALISED_STRINGTableAdapter.Connection);
					this._lOCALISED_STRINGTableAdapter.Connection = workConnection;
					this._lOCALISED_STRINGTableAdapter.Transaction = workTransaction;
					if (this._lOCALISED_STRINGTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._lOCALISED_STRINGTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._lOCALISED_STRINGTableAdapter.Adapter);
					}
				}
				if ((this._mAP_SET_DATAFLOWTableAdapter != null)) {
					revertConnections.Add(this._mAP_SET_DATAFLOWTableAdapter, this._mAP_SET_DATAFLOWTableAdapter.Connection);
					this._mAP_SET_DATAFLOWTableAdapter.Connection = workConnection;
					this._mAP_SET_DATAFLOWTableAdapter.Transaction = workTransaction;
					if (this._mAP_SET_DATAFLOWTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._mAP_SET_DATAFLOWTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._mAP_SET_DATAFLOWTableAdapter.Adapter);
					}
				}
				if ((this._mAPPING_SETTableAdapter != null)) {
					revertConnections.Add(this._mAPPING_SETTableAdapter, this._mAPPING_SETTableAdapter.Connection);
					this._mAPPING_SETTableAdapter.Connection = workConnection;
					this._mAPPING_SETTableAdapter.Transaction = workTransaction;
					if (this._mAPPING_SETTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._mAPPING_SETTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._mAPPING_SETTableAdapter.Adapter);
					}
				}
				if ((this._tRANSCODINGTableAdapter != null)) {
					revertConnections.Add(this._tRANSCODINGTableAdapter, this._tRANSCODINGTableAdapter.Connection);
					this._tRANSCODINGTableAdapter.Connection = workConnection;
					this._tRANSCODINGTableAdapter.Transaction = workTransaction;
					if (this._tRANSCODINGTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._tRANSCODINGTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._tRANSCODINGTableAdapter.Adapter);
					}
				}
				if ((this._tRANSCODING_CODELISTTableAdapter != null)) {
					revertConnections.Add(this._tRANSCODING_CODELISTTableAdapter, this._tRANSCODING_CODELISTTableAdapter.Connection);
					this._tRANSCODING_CODELISTTableAdapter.Connection = workConnection;
					this._tRANSCODING_CODELISTTableAdapter.Transaction = workTransaction;
					if (this._tRANSCODING_CODELISTTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._tRANSCODING_CODELISTTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._tRANSCODING_CODELISTTableAdapter.Adapter);
					}
				}
				if ((this._tRANSCODING_RULETableAdapter != null)) {
					revertConnections.Add(this._tRANSCODING_RULETableAdapter, this._tRANSCODING_RULETableAdapter.Connection);
					this._tRANSCODING_RULETableAdapter.Connection = workConnection;
					this._tRANSCODING_RULETableAdapter.Transaction = workTransaction;
					if (this._tRANSCODING_RULETableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._tRANSCODING_RULETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._tRANSCODING_RULETableAdapter.Adapter);
					}
				}
				if ((this._tRANSCODING_RULE_DSD_CODETableAdapter != null)) {
					revertConnections.Add(this._tRANSCODING_RULE_DSD_CODETableAdapter, this._tRANSCODING_RULE_DSD_CODETableAdapter.Connection);
					this._tRANSCODING_RULE_DSD_CODETableAdapter.Connection = workConnection;
					this._tRANSCODING_RULE_DSD_CODETableAdapter.Transaction = workTransaction;
					if (this._tRANSCODING_RULE_DSD_CODETableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._tRANSCODING_RULE_DSD_CODETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._tRANSCODING_RULE_DSD_CODETableAdapter.Adapter);
					}
				}
				if ((this._tRANSCODING_RULE_LOCAL_CODETableAdapter != null)) {
					revertConnections.Add(this._tRANSCODING_RULE_LOCAL_CODETableAdapter, this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Connection);
					this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Connection = workConnection;
					this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Transaction = workTransaction;
					if (this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Adapter);
					}
				}
				if ((this._itemSetTableAdapter != null)) {
					revertConnections.Add(this._itemSetTableAdapter, this._itemSetTableAdapter.Connection);
					this._itemSetTableAdapter.Connection = workConnection;
					this._itemSetTableAdapter.Transaction = workTransaction;
					if (this._itemSetTableAdapter.Adapter.AcceptChangesDuringUpdate) {
						this._itemSetTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
						adaptersWithAcceptChangesDuringUpdate.Add(this._itemSetTableAdapter.Adapter);
					}
				}
				// Only UpdateInsertDelete sends updates first. Any other value, including the
				// default InsertUpdateDelete, sends inserts first. In the insert-first path,
				// allAddedRows is filled before UpdateUpdatedRows runs, so rows inserted in this
				// call are filtered out of the update set.
				if ((this.UpdateOrder == UpdateOrderOption.UpdateInsertDelete)) {
					result = (result + this.UpdateUpdatedRows(dataSet, allChangedRows, allAddedRows));
					result = (result + this.UpdateInsertedRows(dataSet, allAddedRows));
				}
				else {
					result = (result + this.UpdateInsertedRows(dataSet, allAddedRows));
					result = (result + this.UpdateUpdatedRows(dataSet, allChangedRows, allAddedRows));
				}
				// Deletes run after both other passes under either order, and they walk the tables
				// in the reverse of the insert order. The result keeps summing across all three
				// passes.
				result = (result + this.UpdateDeletedRows(dataSet, allChangedRows));
				// ---- Commit updates -----------
				// 
				workTransaction.Commit();
				// Runs only after the commit has succeeded. Calling AcceptChanges on each inserted
				// row marks it Unchanged, so the DataSet no longer reports it as pending. An
				// exception thrown here still reaches the catch block, after the transaction has
				// already been committed.
				if ((0 < allAddedRows.Count)) {
					System.Data.DataRow[] rows = new System.Data.DataRow[allAddedRows.Count];
					allAddedRows.CopyTo(rows);
					for (int i = 0; (i < rows.Length); i = (i + 1)) {
						System.Data.DataRow row = rows[i];
						row.AcceptChanges();
					}
				}
				// These rows came from both the update pass and the delete pass. For a modified
				// row, AcceptChanges makes it Unchanged. For a deleted row, it removes the row
				// from its table. The loop runs over an array copy of the list.
				if ((0 < allChangedRows.Count)) {
					System.Data.DataRow[] rows = new System.Data.DataRow[allChangedRows.Count];
					allChangedRows.CopyTo(rows);
					for (int i = 0; (i < rows.Length); i = (i + 1)) {
						System.Data.DataRow row = rows[i];
						row.AcceptChanges();
					}
				}
			}
			catch (System.Exception ex) {
				// Undoes every statement sent on the shared transaction, across all tables and all
				// three passes.
				workTransaction.Rollback();
				// ---- Restore the dataset -----------
				if (this.BackupDataSetBeforeUpdate) {
					// Debug.Assert is active only in debug builds. It checks that the backup
					// exists whenever the flag is on, which holds because the copy is taken before
					// the try block.
					global::System.Diagnostics.Debug.Assert((backupDataSet != null));
					// The live DataSet is emptied and then refilled from the backup. Merge brings
					// the rows back with their saved row states, so every change the caller made
					// is pending again.
					dataSet.Clear();
					dataSet.Merge(backupDataSet);
				}
				else {
					// Without a backup, only inserted rows are repaired. SetAdded works only on an
					// Unchanged row, so AcceptChanges runs first to make the row Unchanged, and
					// SetAdded then marks it Added again. A later UpdateAll then tries these
					// inserts again. Modified and deleted rows keep whatever state they reached.
					if ((0 < allAddedRows.Count)) {
						System.Data.DataRow[] rows = new System.Data.DataRow[allAddedRows.Count];
						allAddedRows.CopyTo(rows);
						for (int i = 0; (i < rows.Length); i = (i + 1)) {
							System.Data.DataRow row = rows[i];
							row.AcceptChanges();
							row.SetAdded();
						}
					}
				}
				// The same exception object is thrown on to the caller once the rollback and row
				// repair are done. The finally block still runs before it leaves the method.
				throw ex;
			}
			finally {
				// Closes the connection only when this call opened it, so a connection the caller
				// keeps open is not closed here.
				if (workConnOpened) {
					workConnection.Close();
				}
				// Gives each adapter back the connection recorded before the swap and clears its
				// transaction. After any call, success or failure, the adapters therefore no
				// longer point at workTransaction. The lookup uses the adapter itself as the
				// dictionary key.
				if ((this._aRTEFACT1TableAdapter != null)) {
					this._aRTEFACT1TableAdapter.Connection = revertConnections[this._aRTEFACT1TableAdapter];
					this._aRTEFACT1TableAdapter.Transaction = null;
				}
				if ((this._cATEGORYTableAdapter != null)) {
					this._cATEGORYTableAdapter.Connection = revertConnections[this._cATEGORYTableAdapter];
					this._cATEGORYTableAdapter.Transaction = null;
				}
				if ((this._cATEGORY_SCHEMETableAdapter != null)) {
					this._cATEGORY_SCHEMETableAdapter.Connection = revertConnections[this._cATEGORY_SCHEMETableAdapter];
					this._cATEGORY_SCHEMETableAdapter.Transaction = null;
				}
				if ((this._cODELISTTableAdapter != null)) {
					this._cODELISTTableAdapter.Connection = revertConnections[this._cODELISTTableAdapter];
					this._cODELISTTableAdapter.Transaction = null;
				}
				if ((this._cOM_COL_MAPPING_COLUMNTableAdapter != null)) {
					this._cOM_COL_MAPPING_COLUMNTableAdapter.Connection = revertConnections[this._cOM_COL_MAPPING_COLUMNTableAdapter];
					this._cOM_COL_MAPPING_COLUMNTableAdapter.Transaction = null;
				}
				if ((this._cOM_COL_MAPPING_COMPONENTTableAdapter != null)) {
					this._cOM_COL_MAPPING_COMPONENTTableAdapter.Connection = revertConnections[this._cOM_COL_MAPPING_COMPONENTTableAdapter];
					this._cOM_COL_MAPPING_COMPONENTTableAdapter.Transaction = null;
				}
				if ((this._cOMPONENTTableAdapter != null)) {
					this._cOMPONENTTableAdapter.Connection = revertConnections[this._cOMPONENTTableAdapter];
					this._cOMPONENTTableAdapter.Transaction = null;
				}
				if ((this._cOMPONENT_CONSTANT_MAPPINGTableAdapter != null)) {
					this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Connection = revertConnections[this._cOMPONENT_CONSTANT_MAPPINGTableAdapter];
					this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Transaction = null;
				}
				if ((this._cOMPONENT_MAPPINGTableAdapter != null)) {
					this._cOMPONENT_MAPPINGTableAdapter.Connection = revertConnections[this._cOMPONENT_MAPPINGTableAdapter];
					this._cOMPONENT_MAPPINGTableAdapter.Transaction = null;
				}
				if ((this._cONCEPTTableAdapter != null)) {
					this._cONCEPTTableAdapter.Connection = revertConnections[this._cONCEPTTableAdapter];
					this._cONCEPTTableAdapter.Transaction = null;
				}
				if ((this._cONCEPT_SCHEMETableAdapter != null)) {
					this._cONCEPT_SCHEMETableAdapter.Connection = revertConnections[this._cONCEPT_SCHEMETableAdapter];
					this._cONCEPT_SCHEMETableAdapter.Transaction = null;
				}
				if ((this._cONNECTIONTableAdapter != null)) {
					this._cONNECTIONTableAdapter.Connection = revertConnections[this._cONNECTIONTableAdapter];
					this._cONNECTIONTableAdapter.Transaction = null;
				}
				if ((this._cONNECTION_CATEGORYTableAdapter != null)) {
					this._cONNECTION_CATEGORYTableAdapter.Connection = revertConnections[this._cONNECTION_CATEGORYTableAdapter];
					this._cONNECTION_CATEGORYTableAdapter.Transaction = null;
				}
				if ((this._dATAFLOWTableAdapter != null)) {
					this._dATAFLOWTableAdapter.Connection = revertConnections[this._dATAFLOWTableAdapter];
					this._dATAFLOWTableAdapter.Transaction = null;
				}
				if ((this._dATASETTableAdapter != null)) {
					this._dATASETTableAdapter.Connection = revertConnections[this._dATASETTableAdapter];
					this._dATASETTableAdapter.Transaction = null;
				}
				if ((this._dATASET_COLUMNTableAdapter != null)) {
					this._dATASET_COLUMNTableAdapter.Connection = revertConnections[this._dATASET_COLUMNTableAdapter];
					this._dATASET_COLUMNTableAdapter.Transaction = null;
				}
				if ((this._dSDTableAdapter != null)) {
					this._dSDTableAdapter.Connection = revertConnections[this._dSDTableAdapter];
					this._dSDTableAdapter.Transaction = null;
				}
				if ((this._dSD_CODETableAdapter != null)) {
					this._dSD_CODETableAdapter.Connection = revertConnections[this._dSD_CODETableAdapter];
					this._dSD_CODETableAdapter.Transaction = null;
				}
				if ((this._i18NISED_LOCALISEDTableAdapter != null)) {
					this._i18NISED_LOCALISEDTableAdapter.Connection = revertConnections[this._i18NISED_LOCALISEDTableAdapter];
					this._i18NISED_LOCALISEDTableAdapter.Transaction = null;
				}
				if ((this._iTEMTableAdapter != null)) {
					this._iTEMTableAdapter.Connection = revertConnections[this._iTEMTableAdapter];
					this._iTEMTableAdapter.Transaction = null;
				}
				if ((this._iTEM_DESC_MAPTableAdapter != null)) {
					this._iTEM_DESC_MAPTableAdapter.Connection = revertConnections[this._iTEM_DESC_MAPTableAdapter];
					this._iTEM_DESC_MAPTableAdapter.Transaction = null;
				}
				if ((this._lOCAL_CODETableAdapter != null)) {
					this._lOCAL_CODETableAdapter.Connection = revertConnections[this._lOCAL_CODETableAdapter];
					this._lOCAL_CODETableAdapter.Transaction = null;
				}
				if ((this._lOCAL_COLUMNTableAdapter != null)) {
					this._lOCAL_COLUMNTableAdapter.Connection = revertConnections[this._lOCAL_COLUMNTableAdapter];
					this._lOCAL_COLUMNTableAdapter.Transaction = null;
				}
				if ((this._lOCAL_TABLETableAdapter != null)) {
					this._lOCAL_TABLETableAdapter.Connection = revertConnections[this._lOCAL_TABLETableAdapter];
					this._lOCAL_TABLETableAdapter.Transaction = null;
				}
				if ((this._lOCALISED_STRINGTableAdapter != null)) {
					this._lOCALISED_STRINGTableAdapter.Connection = revertConnections[this._lOCALISED_STRINGTableAdapter];
					this._lOCALISED_STRINGTableAdapter.Transaction = null;
				}
				if ((this._mAP_SET_DATAFLOWTableAdapter != null)) {
					this._mAP_SET_DATAFLOWTableAdapter.Connection = revertConnections[this._mAP_SET_DATAFLOWTableAdapter];
					this._mAP_SET_DATAFLOWTableAdapter.Transaction = null;
				}
				if ((this._mAPPING_SETTableAdapter != null)) {
					this._mAPPING_SETTableAdapter.Connection = revertConnections[this._mAPPING_SETTableAdapter];
					this._mAPPING_SETTableAdapter.Transaction = null;
				}
				if ((this._tRANSCODINGTableAdapter != null)) {
					this._tRANSCODINGTableAdapter.Connection = revertConnections[this._tRANSCODINGTableAdapter];
					this._tRANSCODINGTableAdapter.Transaction = null;
				}
				if ((this._tRANSCODING_CODELISTTableAdapter != null)) {
					this._tRANSCODING_CODELISTTableAdapter.Connection = revertConnections[this._tRANSCODING_CODELISTTableAdapter];
					this._tRANSCODING_CODELISTTableAdapter.Transaction = null;
				}
				if ((this._tRANSCODING_RULETableAdapter != null)) {
					this._tRANSCODING_RULETableAdapter.Connection = revertConnections[this._tRANSCODING_RULETableAdapter];
					this._tRANSCODING_RULETableAdapter.Transaction = null;
				}
				if ((this._tRANSCODING_RULE_DSD_CODETableAdapter != null)) {
					this._tRANSCODING_RULE_DSD_CODETableAdapter.Connection = revertConnections[this._tRANSCODING_RULE_DSD_CODETableAdapter];
					this._tRANSCODING_RULE_DSD_CODETableAdapter.Transaction = null;
				}
				if ((this._tRANSCODING_RULE_LOCAL_CODETableAdapter != null)) {
					this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Connection = revertConnections[this._tRANSCODING_RULE_LOCAL_CODETableAdapter];
					this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Transaction = null;
				}
				if ((this._itemSetTableAdapter != null)) {
					this._itemSetTableAdapter.Connection = revertConnections[this._itemSetTableAdapter];
					this._itemSetTableAdapter.Transaction = null;
				}
				// Switches AcceptChangesDuringUpdate back on for the adapters that had it on
				// before this call. Their state is then as it was when the call started.
				if ((0 < adaptersWithAcceptChangesDuringUpdate.Count)) {
					System.Data.Common.DataAdapter[] adapters = new System.Data.Common.DataAdapter[adaptersWithAcceptChangesDuringUpdate.Count];
					adaptersWithAcceptChangesDuringUpdate.CopyTo(adapters);
					for (int i = 0; (i < adapters.Length); i = (i + 1)) {
						System.Data.Common.DataAdapter adapter = adapters[i];
						adapter.AcceptChangesDuringUpdate = true;
					}
				}
			}
			// The sum of what the adapters' Update calls returned across all passes. It is 0 when
			// no table had rows in any pass.
			return result;
		}
		
		///<summary>
		///Update Order Option
		///</summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public enum UpdateOrderOption {
			
			/// <summary>
			/// Default value: inserts are sent, then updates, then deletes. Rows inserted in the
			/// same call are filtered out of the update pass.
			/// </summary>
			InsertUpdateDelete = 0,
			
			/// <summary>
			/// Updates are sent before inserts, and deletes still come last. Because no rows have
			/// been inserted yet during the update pass, the update set is not filtered.
			/// </summary>
			UpdateInsertDelete = 1,
		}
		
		///<summary>
		///Used to sort self-referenced table's rows
		///</summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		private class SelfReferenceComparer : object, global::System.Collections.Generic.IComparer<System.Data.DataRow> {
			
			/// <summary>
			/// Holds the comparison result returned when the first row is a descendant of the
			/// second: -1 puts descendants first, and 1 puts ancestors first. The opposite case
			/// returns the negated value.
			/// </summary>
			private int _childFirst;
			
			/// <summary>
			/// The parent-child relation followed when walking from a row up to its ancestors. In
			/// this class it is always the CATEGORY self-relation.
			/// </summary>
			private System.Data.DataRelation _relation;
			
			/// <summary>
			/// childFirst set to true yields -1, so children sort ahead of their parents. This is
			/// used for deletes, where children must go first. False yields 1, so parents sort
			/// first, as for inserts and updates.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			internal SelfReferenceComparer(System.Data.DataRelation relation, bool childFirst) {
				this._relation = relation;
				if ((childFirst == true)) {
					this._childFirst = -1;
				}
				else {
					this._childFirst = 1;
				}
			}
			
			/// <summary>
			/// Compares two rows of the self-referencing table by ancestry. Take rows A, B and C,
			/// where C's parent is B and B's parent is A, with childFirst set to true. Compare(C,
			/// A) finds that C descends from A and returns -1, so C sorts before A. Compare(A, C)
			/// returns 1. With childFirst set to false, the signs flip, so A sorts first.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int Compare(System.Data.DataRow row1, System.Data.DataRow row2) {
				// ---- Input validation -----------
				//
				if ((row1 == row2)) {
					// Identical references compare equal. A null row sorts before any non-null
					// row, so nulls gather at the front.
					return 0;
				}
				else {
					if ((row1 == null)) {
						return -1;
					}
					else {
						if ((row2 == null)) {
							return 1;
						}
					}
				}
				
				// ---- Special case: table with self-referenced relation -----------
				//
				if (this.IsChildAndParent(row1, row2)) {
					// row1 is a descendant of row2, so the configured sign is returned.
					return this._childFirst;
				}
				else {
					if (this.IsChildAndParent(row2, row1)) {
						// row2 is a descendant of row1, so the opposite sign is returned.
						return (-1 * this._childFirst);
					}
					else {
						// Rows on separate branches, or with no parent link, compare equal. Their
						// relative order is left to Array.Sort.
						return 0;
					}
				}
			}
			
			/// <summary>
			/// Returns true when parent is found somewhere on child's ancestor chain along the
			/// relation, not just as its direct parent. For example, with C, then B, then A, the
			/// call IsChildAndParent(C, A) steps from C to B and then to A, finds parent, and
			/// returns true. If the chain ends without finding parent, it returns false.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			private bool IsChildAndParent(System.Data.DataRow child, System.Data.DataRow parent) {
				// ---- Validate if the row is child of the other row -----------
				//
				System.Data.DataRow tempRow = child.GetParentRow(this._relation, System.Data.DataRowVersion.Default);
				// The walk climbs one parent at a time. It stops when it reaches the top (null),
				// finds the target, or comes back to the starting row, which ends a loop that
				// returns to child.
				while ((tempRow != null)) {
					if (((tempRow == child) 
								|| (tempRow == parent))) {
						break;
					}
					tempRow = tempRow.GetParentRow(this._relation, System.Data.DataRowVersion.Default);
				}
				// Only when the current-values walk reached the top without a match is the walk
				// repeated over each row's Original version. A link that exists only in the row's
				// original values, such as a parent key changed since the last accept, can still
				// order the rows.
				if ((tempRow == null)) {
					tempRow = child.GetParentRow(this._relation, System.Data.DataRowVersion.Original);
					while ((tempRow != null)) {
						if (((tempRow == child) 
									|| (tempRow == parent))) {
							break;
						}
						tempRow = tempRow.GetParentRow(this._relation, System.Data.DataRowVersion.Original);
					}
				}
				// tempRow equals parent only when one of the two walks stopped on it. A stop on
				// child, or a walk that reached the top, gives false.
				if ((tempRow == parent)) {
					return true;
				}
				return false;
			}
		}
		
		/// <summary>
		/// Decides whether an adapter's connection may join the shared transaction. It accepts when
		/// an explicit manager connection is set, or when either connection is null. Otherwise it
		/// compares connection strings with case-sensitive ordinal comparison, so strings that
		/// differ only in letter case are a mismatch. The method is virtual, so a subclass can
		/// loosen or tighten the rule.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected virtual bool MatchTableAdapterConnection(System.Data.Common.DbConnection inputConnection) {
			// With an explicit connection set, every adapter is switched to it anyway, so its own
			// connection string is not checked.
			if ((this._connection != null)) {
				return true;
			}
			// When no shared connection is known, or the adapter has none, the check passes. An
			// unset adapter connection is replaced during preparation.
			if (((this.Connection == null) 
						|| (inputConnection == null))) {
				return true;
			}
			// An exact character-by-character match of the connection strings. Since the shared
			// connection comes from the first adapter in the fallback order, that adapter always
			// matches itself.
			if (string.Equals(this.Connection.ConnectionString, inputConnection.ConnectionString, StringComparison.Ordinal)) {
				return true;
			}
			// Return false if the connection string does not match.
			return false;
		}
		
		///<summary>
		///Sort rows in self-referenced table
		///</summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected virtual void SortSelfReferenceRows(System.Data.DataRow[] rows, System.Data.DataRelation relation, bool childFirst) {
			// Sorts the array in place with the ancestry comparer, so the array handed to the
			// adapter's Update is already in parent or child order. The virtual method lets a
			// subclass change that ordering.
			System.Array.Sort(rows, new SelfReferenceComparer(relation, childFirst));
		}
		
		/// <summary>
		/// Removes from updatedRows every row that is also in allAddedRows, preserving the order of
		/// the rest. For example, if updatedRows holds R1, R2 and R3, and allAddedRows holds R2,
		/// the result is R1 and R3. It returns the input array unchanged when either side is null
		/// or empty.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Data.DataRow[] GetRealUpdatedRows(System.Data.DataRow[] updatedRows, System.Collections.Generic.List<System.Data.DataRow> allAddedRows) {
			// A null or empty input is passed straight through, and the caller's length check then
			// skips the adapter call.
			if (((updatedRows == null) 
						|| (updatedRows.Length < 1))) {
				return updatedRows;
			}
			// The update-first order always takes this path, because nothing has been inserted
			// yet.
			if (((allAddedRows == null) 
						|| (allAddedRows.Count < 1))) {
				return updatedRows;
			}
			// Get real updated rows
			System.Collections.Generic.List<System.Data.DataRow> realUpdatedRows = new System.Collections.Generic.List<System.Data.DataRow>();
			for (int i = 0; (i < updatedRows.Length); i = (i + 1)) {
				System.Data.DataRow row = updatedRows[i];
				// List.Contains scans the whole list for each row and compares by reference, so a
				// row counts as inserted only if it is the same DataRow object.
				if ((allAddedRows.Contains(row) == false)) {
					realUpdatedRows.Add(row);
				}
			}
			return realUpdatedRows.ToArray();
		}
		
		/// <summary>
		/// Sends the deleted rows of each table with an assigned adapter, in the exact reverse of
		/// the insert order: LOCAL_TABLE first, DB_CONNECTION last. Every sent batch is appended to
		/// allChangedRows so that it can be accepted after the commit. It returns the sum of the
		/// adapters' Update results. Tables without an adapter, or without deleted rows, contribute
		/// nothing.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private int UpdateDeletedRows(MaStoreDataSet dataSet, System.Collections.Generic.List<System.Data.DataRow> allChangedRows) {
			int result = 0;
			if ((this._lOCAL_TABLETableAdapter != null)) {
				// DataTable.Select with a null filter and sort returns every row currently marked
				// Deleted. An empty result skips the adapter, so no Update call is made for a
				// table with nothing to delete.
				System.Data.DataRow[] updatedRows = dataSet.LOCAL_TABLE.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._lOCAL_TABLETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._lOCALISED_STRINGTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.LOCALISED_STRING.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._lOCALISED_STRINGTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._iTEM_DESC_MAPTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.ITEM_DESC_MAP.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._iTEM_DESC_MAPTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._tRANSCODING_CODELISTTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_CODELIST.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._tRANSCODING_CODELISTTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._mAP_SET_DATAFLOWTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.MAP_SET_DATAFLOW.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._mAP_SET_DATAFLOWTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cOM_COL_MAPPING_COLUMNTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.COM_COL_MAPPING_COLUMN.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cOM_COL_MAPPING_COLUMNTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cOM_COL_MAPPING_COMPONENTTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.COM_COL_MAPPING_COMPONENT.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cOM_COL_MAPPING_COMPONENTTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._i18NISED_LOCALISEDTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.I18NISED_LOCALISED.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._i18NISED_LOCALISEDTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cOMPONENT_CONSTANT_MAPPINGTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.COMPONENT_CONSTANT_MAPPING.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cONNECTION_CATEGORYTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.CONNECTION_CATEGORY.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cONNECTION_CATEGORYTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._tRANSCODING_RULE_DSD_CODETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_RULE_DSD_CODE.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._tRANSCODING_RULE_DSD_CODETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._tRANSCODING_RULE_LOCAL_CODETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_RULE_LOCAL_CODE.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._dATAFLOWTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.DATAFLOW.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._dATAFLOWTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._lOCAL_CODETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.LOCAL_CODE.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._lOCAL_CODETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cOMPONENTTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.COMPONENT.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cOMPONENTTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cATEGORYTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.CATEGORY.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					// Deleted CATEGORY rows are sorted with children first, so that a row is
					// removed before any category it hangs under. The relation is looked up by
					// name on dataSet.
					this.SortSelfReferenceRows(updatedRows, dataSet.Relations["FK_CATEGORY_CATEGORY"], true);
					result = (result + this._cATEGORYTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._lOCAL_COLUMNTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.LOCAL_COLUMN.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._lOCAL_COLUMNTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._itemSetTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.ItemSet.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._itemSetTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._tRANSCODING_RULETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_RULE.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._tRANSCODING_RULETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._tRANSCODINGTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.TRANSCODING.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._tRANSCODINGTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._dSD_CODETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.DSD_CODE.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._dSD_CODETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cATEGORY_SCHEMETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.CATEGORY_SCHEME.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cATEGORY_SCHEMETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cODELISTTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.CODELIST.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cODELISTTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cONCEPTTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.CONCEPT.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cONCEPTTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._dATASET_COLUMNTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.DATASET_COLUMN.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._dATASET_COLUMNTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cOMPONENT_MAPPINGTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.COMPONENT_MAPPING.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cOMPONENT_MAPPINGTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._dSDTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.DSD.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._dSDTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._iTEMTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.ITEM.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._iTEMTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._dATASETTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.DATASET.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._dATASETTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cONCEPT_SCHEMETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.CONCEPT_SCHEME.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cONCEPT_SCHEMETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._mAPPING_SETTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.MAPPING_SET.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._mAPPING_SETTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._aRTEFACT1TableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.ARTEFACT1.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._aRTEFACT1TableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			// DB_CONNECTION rows are deleted after every other table, mirroring its first place on
			// insert.
			if ((this._cONNECTIONTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.DB_CONNECTION.Select(null, null, DataViewRowState.Deleted);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cONNECTIONTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Sends the Added rows of each table with an assigned adapter, from DB_CONNECTION first to
		/// LOCAL_TABLE last. Each batch is recorded in allAddedRows. The update pass uses that list
		/// to skip these rows, and the commit or failure code accepts or resets them. The order
		/// here must stay the exact reverse of the delete order.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private int UpdateInsertedRows(MaStoreDataSet dataSet, System.Collections.Generic.List<System.Data.DataRow> allAddedRows) {
			int result = 0;
			if ((this._cONNECTIONTableAdapter != null)) {
				// Only rows whose state is Added are picked. The rows keep that state after Update
				// because AcceptChangesDuringUpdate was turned off during preparation.
				System.Data.DataRow[] addedRows = dataSet.DB_CONNECTION.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._cONNECTIONTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._aRTEFACT1TableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.ARTEFACT1.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._aRTEFACT1TableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._mAPPING_SETTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.MAPPING_SET.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._mAPPING_SETTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._cONCEPT_SCHEMETableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.CONCEPT_SCHEME.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._cONCEPT_SCHEMETableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._dATASETTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.DATASET.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._dATASETTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._iTEMTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.ITEM.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._iTEMTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._dSDTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.DSD.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._dSDTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._cOMPONENT_MAPPINGTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.COMPONENT_MAPPING.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._cOMPONENT_MAPPINGTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._dATASET_COLUMNTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.DATASET_COLUMN.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._dATASET_COLUMNTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._cONCEPTTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.CONCEPT.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._cONCEPTTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._cODELISTTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.CODELIST.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._cODELISTTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._cATEGORY_SCHEMETableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.CATEGORY_SCHEME.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._cATEGORY_SCHEMETableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._dSD_CODETableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.DSD_CODE.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._dSD_CODETableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._tRANSCODINGTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.TRANSCODING.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._tRANSCODINGTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._tRANSCODING_RULETableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.TRANSCODING_RULE.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._tRANSCODING_RULETableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._itemSetTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.ItemSet.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._itemSetTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._lOCAL_COLUMNTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.LOCAL_COLUMN.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._lOCAL_COLUMNTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._cATEGORYTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.CATEGORY.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					// New CATEGORY rows are sorted with parents first, so that each category is
					// inserted before any row that refers to it through FK_CATEGORY_CATEGORY.
					this.SortSelfReferenceRows(addedRows, dataSet.Relations["FK_CATEGORY_CATEGORY"], false);
					result = (result + this._cATEGORYTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._cOMPONENTTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.COMPONENT.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._cOMPONENTTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._lOCAL_CODETableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.LOCAL_CODE.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._lOCAL_CODETableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._dATAFLOWTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.DATAFLOW.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._dATAFLOWTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._tRANSCODING_RULE_LOCAL_CODETableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.TRANSCODING_RULE_LOCAL_CODE.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._tRANSCODING_RULE_DSD_CODETableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.TRANSCODING_RULE_DSD_CODE.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._tRANSCODING_RULE_DSD_CODETableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._cONNECTION_CATEGORYTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.CONNECTION_CATEGORY.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._cONNECTION_CATEGORYTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._cOMPONENT_CONSTANT_MAPPINGTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.COMPONENT_CONSTANT_MAPPING.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._i18NISED_LOCALISEDTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.I18NISED_LOCALISED.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._i18NISED_LOCALISEDTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._cOM_COL_MAPPING_COMPONENTTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.COM_COL_MAPPING_COMPONENT.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._cOM_COL_MAPPING_COMPONENTTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._cOM_COL_MAPPING_COLUMNTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.COM_COL_MAPPING_COLUMN.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._cOM_COL_MAPPING_COLUMNTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._mAP_SET_DATAFLOWTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.MAP_SET_DATAFLOW.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._mAP_SET_DATAFLOWTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._tRANSCODING_CODELISTTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.TRANSCODING_CODELIST.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._tRANSCODING_CODELISTTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._iTEM_DESC_MAPTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.ITEM_DESC_MAP.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._iTEM_DESC_MAPTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			if ((this._lOCALISED_STRINGTableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.LOCALISED_STRING.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._lOCALISED_STRINGTableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			// LOCAL_TABLE is inserted last, after every other table, and it is the first table
			// processed by the delete pass.
			if ((this._lOCAL_TABLETableAdapter != null)) {
				System.Data.DataRow[] addedRows = dataSet.LOCAL_TABLE.Select(null, null, DataViewRowState.Added);
				if (((addedRows != null) 
							&& (0 < addedRows.Length))) {
					result = (result + this._lOCAL_TABLETableAdapter.Update(addedRows));
					allAddedRows.AddRange(addedRows);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Sends the modified rows of each table with an assigned adapter, in the same table order
		/// as the insert pass. Before sending, it drops any row already sent by the insert pass in
		/// this call. Sent rows go into allChangedRows for acceptance after the commit. It returns
		/// the sum of the adapters' Update results.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private int UpdateUpdatedRows(MaStoreDataSet dataSet, System.Collections.Generic.List<System.Data.DataRow> allChangedRows, System.Collections.Generic.List<System.Data.DataRow> allAddedRows) {
			int result = 0;
			if ((this._cONNECTIONTableAdapter != null)) {
				// ModifiedCurrent selects rows whose state is Modified, in their current version.
				// The next line removes rows that were inserted earlier in this same call, so a
				// row is not written once as an insert and again as an update.
				System.Data.DataRow[] updatedRows = dataSet.DB_CONNECTION.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cONNECTIONTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._aRTEFACT1TableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.ARTEFACT1.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._aRTEFACT1TableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._mAPPING_SETTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.MAPPING_SET.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._mAPPING_SETTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cONCEPT_SCHEMETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.CONCEPT_SCHEME.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cONCEPT_SCHEMETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._dATASETTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.DATASET.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._dATASETTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._iTEMTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.ITEM.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._iTEMTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._dSDTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.DSD.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._dSDTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cOMPONENT_MAPPINGTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.COMPONENT_MAPPING.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cOMPONENT_MAPPINGTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._dATASET_COLUMNTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.DATASET_COLUMN.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._dATASET_COLUMNTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cONCEPTTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.CONCEPT.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cONCEPTTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cODELISTTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.CODELIST.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cODELISTTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cATEGORY_SCHEMETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.CATEGORY_SCHEME.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cATEGORY_SCHEMETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._dSD_CODETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.DSD_CODE.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._dSD_CODETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._tRANSCODINGTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.TRANSCODING.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._tRANSCODINGTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._tRANSCODING_RULETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_RULE.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._tRANSCODING_RULETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._itemSetTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.ItemSet.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._itemSetTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._lOCAL_COLUMNTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.LOCAL_COLUMN.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._lOCAL_COLUMNTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cATEGORYTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.CATEGORY.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					// Modified CATEGORY rows are sorted parents first with the same comparer as
					// inserts, so that a parent is written before the children that follow it.
					this.SortSelfReferenceRows(updatedRows, dataSet.Relations["FK_CATEGORY_CATEGORY"], false);
					result = (result + this._cATEGORYTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cOMPONENTTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.COMPONENT.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cOMPONENTTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._lOCAL_CODETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.LOCAL_CODE.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._lOCAL_CODETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._dATAFLOWTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.DATAFLOW.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._dATAFLOWTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._tRANSCODING_RULE_LOCAL_CODETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_RULE_LOCAL_CODE.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._tRANSCODING_RULE_LOCAL_CODETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._tRANSCODING_RULE_DSD_CODETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_RULE_DSD_CODE.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._tRANSCODING_RULE_DSD_CODETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cONNECTION_CATEGORYTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.CONNECTION_CATEGORY.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cONNECTION_CATEGORYTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cOMPONENT_CONSTANT_MAPPINGTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.COMPONENT_CONSTANT_MAPPING.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cOMPONENT_CONSTANT_MAPPINGTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._i18NISED_LOCALISEDTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.I18NISED_LOCALISED.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._i18NISED_LOCALISEDTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cOM_COL_MAPPING_COMPONENTTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.COM_COL_MAPPING_COMPONENT.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cOM_COL_MAPPING_COMPONENTTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._cOM_COL_MAPPING_COLUMNTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.COM_COL_MAPPING_COLUMN.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._cOM_COL_MAPPING_COLUMNTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._mAP_SET_DATAFLOWTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.MAP_SET_DATAFLOW.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._mAP_SET_DATAFLOWTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._tRANSCODING_CODELISTTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_CODELIST.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._tRANSCODING_CODELISTTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._iTEM_DESC_MAPTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.ITEM_DESC_MAP.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._iTEM_DESC_MAPTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._lOCALISED_STRINGTableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.LOCALISED_STRING.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._lOCALISED_STRINGTableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			if ((this._lOCAL_TABLETableAdapter != null)) {
				System.Data.DataRow[] updatedRows = dataSet.LOCAL_TABLE.Select(null, null, DataViewRowState.ModifiedCurrent);
				updatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
				if (((updatedRows != null) 
							&& (0 < updatedRows.Length))) {
					result = (result + this._lOCAL_TABLETableAdapter.Update(updatedRows));
					allChangedRows.AddRange(updatedRows);
				}
			}
			// This total is added to the running result in UpdateAll together with the insert and
			// delete totals.
			return result;
		}
	}
}

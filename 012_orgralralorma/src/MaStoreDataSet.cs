/*
 * Builds the mapping store's typed DataSet from compact column specs rather than generated
 * designer code. A generic table base turns a comma-separated spec into typed DataColumns and,
 * when asked, a negative auto-increment primary key. A row base maps each typed property to the
 * column of the same name through CallerMemberName. The dataset constructor adds every table, then
 * links them with DataRelations that create no constraints; the row classes' parent-row properties
 * look these up by relation name, and the table properties find their tables by their own names.
 * Renaming a property, column, table or relation on one side only therefore breaks a lookup at run
 * time, not at compile time. Two empty subclasses expose the same dataset under two more
 * namespaces.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace org.ralralor.ma.store.maTableAdapters
{
    /// <summary>
    /// Typed table base: the table name, its columns from a spec such as "DS_ID long, NAME, LASTRETRIEVAL date"
    /// (no type means string) and, when a key is named, the single-column primary key, numbered -1, -2, ... in
    /// new rows until the store gives them their key.
    /// </summary>
    public abstract class MaStoreTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        /// <summary>
        /// The spec is read left to right, so the table's columns keep the written order. The key,
        /// when given, must be one of the spec's names: Columns[key] returns null for an unknown
        /// name, and setting AutoIncrement on that null throws NullReferenceException.
        /// </summary>
        protected MaStoreTable(string tableName, string columns, string key = null)
        {
            this.TableName = tableName;
            // Trace for "ART_ID long, ID, VALID_FROM date": the split gives three specs. "ART_ID
            // long" becomes an Int64 column. " ID" is trimmed to "ID", has one part and becomes a
            // string column. "VALID_FROM date" becomes a DateTime column.
            foreach (string spec in columns.Split(','))
            {
                string[] parts = spec.Trim().Split(' ');
                // Only the second word is tested: "long" gives Int64 and "int" gives Int32. Every
                // other word gives DateTime, and every spec here uses "date" for that. Any third
                // word is ignored.
                Type type = parts.Length == 1 ? typeof(string)
                    : parts[1] == "long" ? typeof(long) : parts[1] == "int" ? typeof(int) : typeof(DateTime);
                // Columns.Add throws DuplicateNameException for a name already in the table, so a
                // spec, including the shared Artefact part it appends, must name each column only
                // once.
                this.Columns.Add(parts[0], type);
            }

            // Tables built without a key get no primary key. Rows.Find throws on such tables, so
            // only keyed tables offer FindBy methods.
            if (key != null)
            {
                DataColumn keyColumn = this.Columns[key];
                keyColumn.AutoIncrement = true;
                // With seed -1 and step -1, the first row created locally gets -1 and the next -2.
                // Locally created keys stay apart from the non-negative keys loaded from the
                // store.
                keyColumn.AutoIncrementSeed = -1;
                keyColumn.AutoIncrementStep = -1;
                // Making the column the primary key also makes it unique and non-null. A second
                // row with the same key value throws ConstraintException while constraints are
                // enforced, and the key is what lets Rows.Find search by value.
                this.PrimaryKey = new[] { keyColumn };
            }
        }

        /// <summary>
        /// Counts every row in the Rows collection, whatever its RowState.
        /// </summary>
        public int Count => this.Rows.Count;

        /// <summary>
        /// The cast always yields TRow, because NewRowFromBuilder builds every row of the table as
        /// TRow. An index outside 0 to Count-1 throws, as Rows[index] does.
        /// </summary>
        public TRow this[int index] => (TRow)this.Rows[index];

        /// <summary>
        /// Returns null when no row has the key. The FindBy wrappers pass a long, which matches the
        /// Int64 type of every key column.
        /// </summary>
        protected TRow Find(object key) => (TRow)this.Rows.Find(key);

        /// <summary>
        /// Together with NewRowFromBuilder, this makes NewRow and the rows created during a fill
        /// instances of TRow rather than plain DataRow. That is why the typed New…Row methods can
        /// cast the result of NewRow.
        /// </summary>
        protected override Type GetRowType() => typeof(TRow);

        /// <summary>
        /// Activator looks for a public TRow constructor that takes a DataRowBuilder. Every row
        /// class here declares one; a row class without it would make row creation throw
        /// MissingMethodException.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => (DataRow)Activator.CreateInstance(typeof(TRow), builder);

        /// <summary>
        /// DataTable calls this when it needs a fresh table of the same kind, as in Clone or Copy.
        /// GetType gives the concrete derived table, whose parameterless constructor rebuilds its
        /// columns and key from its spec.
        /// </summary>
        protected override DataTable CreateInstance() => (DataTable)Activator.CreateInstance(this.GetType());
    }

    /// <summary>
    /// Typed row base, whose properties read and write the column of their own name; also the row of the
    /// tables whose rows no caller reads by column.
    /// </summary>
    public class MaStoreRow : DataRow
    {
        /// <summary>
        /// Rows come into being only through the table's NewRowFromBuilder, which hands the builder
        /// on to this constructor.
        /// </summary>
        public MaStoreRow(DataRowBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// The column value; DBNull gives null for a string and throws for a number, as in a typed DataSet.
        /// </summary>
        protected T Get<T>([CallerMemberName] string column = null)
        {
            // CallerMemberName supplies the calling property's name, so a getter that passes no
            // argument reads the column spelled exactly like the property. An unknown name makes
            // the DataRow indexer throw ArgumentException.
            object value = this[column];
            // default(T) is null only for reference types, so DBNull throws for long or int and
            // falls through for string. Example: reading COMPONENTRow.CL_ID while CL_ID holds
            // DBNull throws. That is why such properties come with Is…Null checks to call first.
            if (value is DBNull && default(T) != null)
            {
                throw new StrongTypingException(string.Format("The value for column '{0}' in table '{1}' is DBNull.", column, this.Table.TableName), null);
            }

            // The cast unboxes, so T must be the column's exact type. A long property on an Int64
            // column works; an int property on the same column would throw InvalidCastException.
            return value is DBNull ? default(T) : (T)value;
        }

        /// <summary>
        /// Writes the column spelled like the calling setter. The column's DataType governs whether
        /// the value is converted or rejected.
        /// </summary>
        protected void Set(object value, [CallerMemberName] string column = null) => this[column] = value;

        /// <summary>
        /// The relation is looked up by name in ParentRelations, so the name must equal one given
        /// to Relate in the dataset constructor. Setting a parent copies the parent's key value
        /// into this row's related column.
        /// </summary>
        protected void SetParent(DataRow parent, string relation) => this.SetParentRow(parent, this.Table.ParentRelations[relation]);
    }

    /// <summary>
    /// The mapping store typed DataSet. The store adapters name it by this namespace; the program uses
    /// <see cref="org.ralralor.ma.MaStoreDataSet"/>, its subclass, so that one instance serves both.
    /// </summary>
    public class MaStoreDataSet : DataSet
    {
        /// <summary>
        /// The columns shared by every artefact table. Specs append it after their own key column;
        /// for example, "DSD_ID long, " + Artefact gives seven columns, with DSD_ID first and
        /// IS_FINAL last.
        /// </summary>
        private const string Artefact = "ID, VERSION, AGENCY, VALID_FROM date, VALID_TO date, IS_FINAL int";
        /// <summary>
        /// Every table is added before any relation, because Relate reaches its columns through
        /// Tables[name].
        /// </summary>
        public MaStoreDataSet()
        {
            // The name the dataset carries, for example as the root element when it is written as
            // XML.
            this.DataSetName = "MaStoreDataSet";
            // Each table takes its name from its own constructor, and the table properties and
            // Relate calls below find tables by those strings. AddRange throws if two tables carry
            // the same name.
            this.Tables.AddRange(new DataTable[]
            {
                new ARTEFACTDataTable(), new ARTEFACT1DataTable(), new ATT_GROUPDataTable(), new CATEGORYDataTable(),
                new CATEGORY_SCHEMEDataTable(), new CODELISTDataTable(), new COMPONENTDataTable(),
                new COMPONENT_CONSTANT_MAPPINGDataTable(), new COMPONENT_MAPPINGDataTable(),
                new COM_COL_MAPPING_COLUMNDataTable(), new COM_COL_MAPPING_COMPONENTDataTable(),
                new CONCEPTDataTable(), new CONCEPT_SCHEMEDataTable(), new CONNECTION_CATEGORYDataTable(),
                new DATAFLOWDataTable(), new DATASETDataTable(), new DATASET_COLUMNDataTable(),
                new DB_CONNECTIONDataTable(), new DESC_SOURCEDataTable(), new DIM_GROUPDataTable(),
                new DSDDataTable(), new DSD_CODEDataTable(), new DSD_GROUPDataTable(),
                new I18NISED_LOCALISEDDataTable(), new ITEMDataTable(), new ITEM_DESC_MAPDataTable(),
                new LOCALISED_STRINGDataTable(), new LOCAL_CODEDataTable(), new LOCAL_COLUMNDataTable(),
                new LOCAL_TABLEDataTable(), new MAPPING_SETDataTable(), new MAP_SET_DATAFLOWDataTable(),
                new TRANSCODINGDataTable(), new TRANSCODING_CODELISTDataTable(), new TRANSCODING_RULEDataTable(),
                new TRANSCODING_RULE_DSD_CODEDataTable(), new TRANSCODING_RULE_LOCAL_CODEDataTable(),
                new ArtefactNameDescriptionSetDataTable(), new CategorySchemeSetDataTable(),
                new CategorySetDataTable(), new CodeListArtefactSetDataTable(), new CodeSetDataTable(),
                new CodelistSetDataTable(), new ComponentSetDataTable(), new ConceptSchemeSetDataTable(),
                new DSDSetDataTable(), new DataFlowArtefactSetDataTable(), new DataflowSetDataTable(),
                new HCLSetDataTable(), new ItemNameDescriptionDataTable(), new ItemSetDataTable(),
                new LocalDatasetMappingsDataTable(), new NewMappingDatasetComponentsSetDataTable(),
                new NewMappingDsdComponentsSetDataTable(), new NewMappingMappingsOverviewSetDataTable(),
                new MappingSetDataflowDataTableDataTable()
            });

            // Relations only, without constraints: the tables are filled independently of each other.
            this.Relate("FK_CATEGORY_CATEGORY", "CATEGORY", "CAT_ID", "CATEGORY", "PARENT_CAT_ID");
            // Each Relate call passes the parent table and column first, then the child table and
            // column. The relation name is also the string the row classes give GetParentRow and
            // SetParent; COMPONENT_MAPPINGRow.MAPPING_SETRow uses this one.
            this.Relate("FK_COMPONENT_MAPPING_MAPPING_SET", "MAPPING_SET", "MAP_SET_ID", "COMPONENT_MAPPING", "MAP_SET_ID");
            this.Relate("FK_COM_COL_MAPPING_COLUMN_COMPONENT_MAPPING", "COMPONENT_MAPPING", "MAP_ID", "COM_COL_MAPPING_COLUMN", "MAP_ID");
            this.Relate("FK_COM_COL_MAPPING_COMPONENT_COMPONENT_MAPPING", "COMPONENT_MAPPING", "MAP_ID", "COM_COL_MAPPING_COMPONENT", "MAP_ID");
            this.Relate("FK_DATAFLOW_MAPPING_SET", "MAPPING_SET", "MAP_SET_ID", "DATAFLOW", "MAP_SET_ID");
            this.Relate("FK_DATASET_DB_CONNECTION", "DB_CONNECTION", "CONNECTION_ID", "DATASET", "CONNECTION_ID");
            this.Relate("FK_DSDSet_ComponentSet", "DSDSet", "DSD_ID", "ComponentSet", "DSD_ID");
            // CodelistSet is the child here and the parent of CodeSet on the next line, forming
            // the chain DSDSet, CodelistSet, CodeSet. Because no constraint is created,
            // CodelistSet serves as a parent without a unique CL_ID.
            this.Relate("DSDSet_CodelistSet", "DSDSet", "DSD_ID", "CodelistSet", "DSD_ID");
            this.Relate("FK_CodelistSet_CodeSet", "CodelistSet", "CL_ID", "CodeSet", "CL_ID");
            this.Relate("ItemSet_ItemNameDescription", "ItemSet", "ITEM_ID", "ItemNameDescription", "ITEM_ID");
            this.Relate("ARTEFACT_ArtefactNameDescriptionSet", "ARTEFACT", "ART_ID", "ArtefactNameDescriptionSet", "ART_ID");
            // ArtefactNameDescriptionSet has three parent relations: ARTEFACT by ART_ID, DSDSet by
            // DSD_ID and CodelistSet by CL_ID. All three match against the child's ART_ID, so the
            // same text rows can be reached as children of whichever of these tables holds that
            // id.
            this.Relate("DSDSet_ArtefactNameDescriptionSet", "DSDSet", "DSD_ID", "ArtefactNameDescriptionSet", "ART_ID");
            this.Relate("CodelistSet_ArtefactNameDescriptionSet", "CodelistSet", "CL_ID", "ArtefactNameDescriptionSet", "ART_ID");
        }

        /// <summary>
        /// Each property passes its own name to Table through CallerMemberName, so the property
        /// name must equal the table name; ARTEFACT1 reads Tables["ARTEFACT1"].
        /// </summary>
        public ARTEFACT1DataTable ARTEFACT1 => this.Table<ARTEFACT1DataTable>();
        public CATEGORYDataTable CATEGORY => this.Table<CATEGORYDataTable>();
        public CATEGORY_SCHEMEDataTable CATEGORY_SCHEME => this.Table<CATEGORY_SCHEMEDataTable>();
        public CODELISTDataTable CODELIST => this.Table<CODELISTDataTable>();
        public COMPONENTDataTable COMPONENT => this.Table<COMPONENTDataTable>();
        public COMPONENT_CONSTANT_MAPPINGDataTable COMPONENT_CONSTANT_MAPPING => this.Table<COMPONENT_CONSTANT_MAPPINGDataTable>();
        public COMPONENT_MAPPINGDataTable COMPONENT_MAPPING => this.Table<COMPONENT_MAPPINGDataTable>();
        public COM_COL_MAPPING_COLUMNDataTable COM_COL_MAPPING_COLUMN => this.Table<COM_COL_MAPPING_COLUMNDataTable>();
        public COM_COL_MAPPING_COMPONENTDataTable COM_COL_MAPPING_COMPONENT => this.Table<COM_COL_MAPPING_COMPONENTDataTable>();
        public CONCEPTDataTable CONCEPT => this.Table<CONCEPTDataTable>();
        public CONCEPT_SCHEMEDataTable CONCEPT_SCHEME => this.Table<CONCEPT_SCHEMEDataTable>();
        public CONNECTION_CATEGORYDataTable CONNECTION_CATEGORY => this.Table<CONNECTION_CATEGORYDataTable>();
        public DATAFLOWDataTable DATAFLOW => this.Table<DATAFLOWDataTable>();
        public DATASETDataTable DATASET => this.Table<DATASETDataTable>();
        public DATASET_COLUMNDataTable DATASET_COLUMN => this.Table<DATASET_COLUMNDataTable>();
        public DB_CONNECTIONDataTable DB_CONNECTION => this.Table<DB_CONNECTIONDataTable>();
        public DSDDataTable DSD => this.Table<DSDDataTable>();
        public DSD_CODEDataTable DSD_CODE => this.Table<DSD_CODEDataTable>();
        public I18NISED_LOCALISEDDataTable I18NISED_LOCALISED => this.Table<I18NISED_LOCALISEDDataTable>();
        public ITEMDataTable ITEM => this.Table<ITEMDataTable>();
        public ITEM_DESC_MAPDataTable ITEM_DESC_MAP => this.Table<ITEM_DESC_MAPDataTable>();
        public LOCALISED_STRINGDataTable LOCALISED_STRING => this.Table<LOCALISED_STRINGDataTable>();
        public LOCAL_CODEDataTable LOCAL_CODE => this.Table<LOCAL_CODEDataTable>();
        public LOCAL_COLUMNDataTable LOCAL_COLUMN => this.Table<LOCAL_COLUMNDataTable>();
        public LOCAL_TABLEDataTable LOCAL_TABLE => this.Table<LOCAL_TABLEDataTable>();
        public MAPPING_SETDataTable MAPPING_SET => this.Table<MAPPING_SETDataTable>();
        public MAP_SET_DATAFLOWDataTable MAP_SET_DATAFLOW => this.Table<MAP_SET_DATAFLOWDataTable>();
        public TRANSCODINGDataTable TRANSCODING => this.Table<TRANSCODINGDataTable>();
        public TRANSCODING_CODELISTDataTable TRANSCODING_CODELIST => this.Table<TRANSCODING_CODELISTDataTable>();
        public TRANSCODING_RULEDataTable TRANSCODING_RULE => this.Table<TRANSCODING_RULEDataTable>();
        public TRANSCODING_RULE_DSD_CODEDataTable TRANSCODING_RULE_DSD_CODE => this.Table<TRANSCODING_RULE_DSD_CODEDataTable>();
        public TRANSCODING_RULE_LOCAL_CODEDataTable TRANSCODING_RULE_LOCAL_CODE => this.Table<TRANSCODING_RULE_LOCAL_CODEDataTable>();
        public CategorySetDataTable CategorySet => this.Table<CategorySetDataTable>();
        public CodeSetDataTable CodeSet => this.Table<CodeSetDataTable>();
        public CodelistSetDataTable CodelistSet => this.Table<CodelistSetDataTable>();
        public ComponentSetDataTable ComponentSet => this.Table<ComponentSetDataTable>();
        public DSDSetDataTable DSDSet => this.Table<DSDSetDataTable>();
        public DataflowSetDataTable DataflowSet => this.Table<DataflowSetDataTable>();
        public ItemSetDataTable ItemSet => this.Table<ItemSetDataTable>();
        public NewMappingDatasetComponentsSetDataTable NewMappingDatasetComponentsSet => this.Table<NewMappingDatasetComponentsSetDataTable>();
        public NewMappingDsdComponentsSetDataTable NewMappingDsdComponentsSet => this.Table<NewMappingDsdComponentsSetDataTable>();
        public NewMappingMappingsOverviewSetDataTable NewMappingMappingsOverviewSet => this.Table<NewMappingMappingsOverviewSetDataTable>();
        /// <summary>
        /// The property name includes the DataTable suffix because that is the table's name.
        /// </summary>
        public MappingSetDataflowDataTableDataTable MappingSetDataflowDataTable => this.Table<MappingSetDataflowDataTableDataTable>();

        /// <summary>
        /// The name indexer of DataTableCollection returns null for an unknown name, so a property
        /// whose name matches no table yields null instead of throwing.
        /// </summary>
        private T Table<T>([CallerMemberName] string name = null) where T : DataTable => (T)this.Tables[name];

        private void Relate(string name, string parent, string parentColumn, string child, string childColumn)
        {
            // The final false creates neither a UniqueConstraint on the parent column nor a
            // ForeignKeyConstraint on the child. DataRelation still requires both columns to share
            // a DataType, which holds here because every related pair is Int64. Relations.Add
            // throws on a repeated relation name.
            this.Relations.Add(new DataRelation(name, this.Tables[parent].Columns[parentColumn], this.Tables[child].Columns[childColumn], false));
        }

        // Store tables: the columns of SELECT * on the table (see MappingStoreSchema.mysql.sql).

        public class ARTEFACTDataTable : MaStoreTable<MaStoreRow>
        {
            /// <summary>
            /// ARTEFACT appends IS_PARTIAL after the shared artefact columns and is keyed on
            /// ART_ID, so new local rows get negative ART_IDs.
            /// </summary>
            public ARTEFACTDataTable() : base("ARTEFACT", "ART_ID long, " + Artefact + ", IS_PARTIAL int", "ART_ID") { }
        }

        /// <summary>ARTEFACT as the unused ARTEFACT1 adapter names it.</summary>
        public class ARTEFACT1DataTable : MaStoreTable<MaStoreRow>
        {
            /// <summary>
            /// Same columns and key as ARTEFACT under another table name, so the two tables hold
            /// their rows separately.
            /// </summary>
            public ARTEFACT1DataTable() : base("ARTEFACT1", "ART_ID long, " + Artefact + ", IS_PARTIAL int", "ART_ID") { }
        }

        public class ATT_GROUPDataTable : MaStoreTable<MaStoreRow>
        {
            /// <summary>
            /// No key, so a GR_ID may appear in many rows and Find cannot be used on this table.
            /// </summary>
            public ATT_GROUPDataTable() : base("ATT_GROUP", "GR_ID long, COMP_ID long") { }
        }

        public class CATEGORYDataTable : MaStoreTable<MaStoreRow>
        {
            /// <summary>
            /// PARENT_CAT_ID points back into this same table through FK_CATEGORY_CATEGORY, so a
            /// category's parent row is found within CATEGORY.
            /// </summary>
            public CATEGORYDataTable() : base("CATEGORY", "CAT_ID long, CAT_SCH_ID long, PARENT_CAT_ID long", "CAT_ID") { }
        }

        public class CATEGORY_SCHEMEDataTable : MaStoreTable<MaStoreRow>
        {
            public CATEGORY_SCHEMEDataTable() : base("CATEGORY_SCHEME", "CAT_SCH_ID long", "CAT_SCH_ID") { }
        }

        public class CODELISTDataTable : MaStoreTable<CODELISTRow>
        {
            public CODELISTDataTable() : base("CODELIST", "CL_ID long", "CL_ID") { }
        }

        public class CODELISTRow : MaStoreRow
        {
            public CODELISTRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// The only column of CODELIST; it is also the table's key.
            /// </summary>
            public long CL_ID { get => this.Get<long>(); set => this.Set(value); }
        }

        public class COMPONENTDataTable : MaStoreTable<COMPONENTRow>
        {
            /// <summary>
            /// Only some of these twelve columns have typed properties in COMPONENTRow. The others
            /// are read by column name through the DataRow indexer.
            /// </summary>
            public COMPONENTDataTable() : base("COMPONENT", "COMP_ID long, ID, TYPE, DSD_ID long, CON_ID long, CON_SCH_ID long, CL_ID long, IS_FREQ_DIM int, IS_MEASURE_DIM int, ATT_ASS_LEVEL, ATT_STATUS, XS_MEASURE_CODE", "COMP_ID") { }
            /// <summary>
            /// Returns null when no component has this COMP_ID.
            /// </summary>
            public COMPONENTRow FindByCOMP_ID(long COMP_ID) => this.Find(COMP_ID);
        }

        public class COMPONENTRow : MaStoreRow
        {
            public COMPONENTRow(DataRowBuilder builder) : base(builder) { }
            public long COMP_ID { get => this.Get<long>(); set => this.Set(value); }
            public string TYPE { get => this.Get<string>(); set => this.Set(value); }
            /// <summary>
            /// Throws StrongTypingException when CL_ID holds DBNull, so callers test IsCL_IDNull
            /// first.
            /// </summary>
            public long CL_ID { get => this.Get<long>(); set => this.Set(value); }
            /// <summary>
            /// An int column, so DBNull throws here as well; IsIS_MEASURE_DIMNull is the check.
            /// </summary>
            public int IS_MEASURE_DIM { get => this.Get<int>(); set => this.Set(value); }
            public string ATT_STATUS { get => this.Get<string>(); set => this.Set(value); }
            public bool IsCL_IDNull() => this.IsNull("CL_ID");
            public bool IsIS_MEASURE_DIMNull() => this.IsNull("IS_MEASURE_DIM");
            public bool IsATT_STATUSNull() => this.IsNull("ATT_STATUS");
            /// <summary>
            /// Tests a column that has no typed property, without reading its value.
            /// </summary>
            public bool IsXS_MEASURE_CODENull() => this.IsNull("XS_MEASURE_CODE");
        }

        /// <summary>Legacy table, not in the store schema; only the TableAdapterManager names it.</summary>
        public class COMPONENT_CONSTANT_MAPPINGDataTable : MaStoreTable<MaStoreRow>
        {
            /// <summary>
            /// A single column with no key.
            /// </summary>
            public COMPONENT_CONSTANT_MAPPINGDataTable() : base("COMPONENT_CONSTANT_MAPPING", "MAP_ID long") { }
        }

        public class COMPONENT_MAPPINGDataTable : MaStoreTable<COMPONENT_MAPPINGRow>
        {
            public COMPONENT_MAPPINGDataTable() : base("COMPONENT_MAPPING", "MAP_ID long, MAP_SET_ID long, TYPE, CONSTANT, DEFAULT_VALUE", "MAP_ID") { }
            /// <summary>
            /// The cast holds because NewRowFromBuilder builds COMPONENT_MAPPINGRow. The new row
            /// stays detached until it is added to Rows.
            /// </summary>
            public COMPONENT_MAPPINGRow NewCOMPONENT_MAPPINGRow() => (COMPONENT_MAPPINGRow)this.NewRow();
            /// <summary>
            /// Rows.Remove takes the row out of the table at once instead of marking it Deleted, so
            /// no deleted row remains to be sent as a deletion later.
            /// </summary>
            public void RemoveCOMPONENT_MAPPINGRow(COMPONENT_MAPPINGRow row) => this.Rows.Remove(row);
            /// <summary>
            /// Searches by MAP_ID, the table's primary key; returns null when no row matches.
            /// </summary>
            public COMPONENT_MAPPINGRow FindByMAP_ID(long MAP_ID) => this.Find(MAP_ID);
        }

        public class COMPONENT_MAPPINGRow : MaStoreRow
        {
            public COMPONENT_MAPPINGRow(DataRowBuilder builder) : base(builder) { }
            public long MAP_ID { get => this.Get<long>(); set => this.Set(value); }
            public long MAP_SET_ID { get => this.Get<long>(); set => this.Set(value); }
            public string TYPE { get => this.Get<string>(); set => this.Set(value); }
            public string CONSTANT { get => this.Get<string>(); set => this.Set(value); }
            /// <summary>
            /// Returns the MAPPING_SET row whose MAP_SET_ID equals this row's MAP_SET_ID, or null
            /// when none is loaded, since no constraint forces one to exist.
            /// </summary>
            public MAPPING_SETRow MAPPING_SETRow { get => (MAPPING_SETRow)this.GetParentRow("FK_COMPONENT_MAPPING_MAPPING_SET"); set => this.SetParent(value, "FK_COMPONENT_MAPPING_MAPPING_SET"); }
        }

        public class COM_COL_MAPPING_COLUMNDataTable : MaStoreTable<COM_COL_MAPPING_COLUMNRow>
        {
            /// <summary>
            /// No key, so MAP_ID may repeat across rows; each row is reached from its
            /// COMPONENT_MAPPING parent through the relation instead.
            /// </summary>
            public COM_COL_MAPPING_COLUMNDataTable() : base("COM_COL_MAPPING_COLUMN", "MAP_ID long, COL_ID long") { }
            public COM_COL_MAPPING_COLUMNRow NewCOM_COL_MAPPING_COLUMNRow() => (COM_COL_MAPPING_COLUMNRow)this.NewRow();
        }

        public class COM_COL_MAPPING_COLUMNRow : MaStoreRow
        {
            public COM_COL_MAPPING_COLUMNRow(DataRowBuilder builder) : base(builder) { }
            public long MAP_ID { get => this.Get<long>(); set => this.Set(value); }
            public long COL_ID { get => this.Get<long>(); set => this.Set(value); }
            /// <summary>
            /// The parent is the COMPONENT_MAPPING row with the same MAP_ID.
            /// </summary>
            public COMPONENT_MAPPINGRow COMPONENT_MAPPINGRow { get => (COMPONENT_MAPPINGRow)this.GetParentRow("FK_COM_COL_MAPPING_COLUMN_COMPONENT_MAPPING"); set => this.SetParent(value, "FK_COM_COL_MAPPING_COLUMN_COMPONENT_MAPPING"); }
        }

        public class COM_COL_MAPPING_COMPONENTDataTable : MaStoreTable<COM_COL_MAPPING_COMPONENTRow>
        {
            public COM_COL_MAPPING_COMPONENTDataTable() : base("COM_COL_MAPPING_COMPONENT", "MAP_ID long, COMP_ID long") { }
            public COM_COL_MAPPING_COMPONENTRow NewCOM_COL_MAPPING_COMPONENTRow() => (COM_COL_MAPPING_COMPONENTRow)this.NewRow();
        }

        public class COM_COL_MAPPING_COMPONENTRow : MaStoreRow
        {
            public COM_COL_MAPPING_COMPONENTRow(DataRowBuilder builder) : base(builder) { }
            public long MAP_ID { get => this.Get<long>(); set => this.Set(value); }
            public long COMP_ID { get => this.Get<long>(); set => this.Set(value); }
            /// <summary>
            /// The parent is again found by MAP_ID, through the second relation from
            /// COMPONENT_MAPPING.
            /// </summary>
            public COMPONENT_MAPPINGRow COMPONENT_MAPPINGRow { get => (COMPONENT_MAPPINGRow)this.GetParentRow("FK_COM_COL_MAPPING_COMPONENT_COMPONENT_MAPPING"); set => this.SetParent(value, "FK_COM_COL_MAPPING_COMPONENT_COMPONENT_MAPPING"); }
        }

        public class CONCEPTDataTable : MaStoreTable<MaStoreRow>
        {
            public CONCEPTDataTable() : base("CONCEPT", "CON_ID long, CON_SCH_ID long, PARENT_CON_ID long", "CON_ID") { }
        }

        public class CONCEPT_SCHEMEDataTable : MaStoreTable<CONCEPT_SCHEMERow>
        {
            public CONCEPT_SCHEMEDataTable() : base("CONCEPT_SCHEME", "CON_SCH_ID long", "CON_SCH_ID") { }
        }

        public class CONCEPT_SCHEMERow : MaStoreRow
        {
            public CONCEPT_SCHEMERow(DataRowBuilder builder) : base(builder) { }
            public long CON_SCH_ID { get => this.Get<long>(); set => this.Set(value); }
        }

        /// <summary>Legacy table, not in the store schema; only the TableAdapterManager names it.</summary>
        public class CONNECTION_CATEGORYDataTable : MaStoreTable<MaStoreRow>
        {
            public CONNECTION_CATEGORYDataTable() : base("CONNECTION_CATEGORY", "CONNECTION_ID long, CAT_ID long") { }
        }

        public class DATAFLOWDataTable : MaStoreTable<DATAFLOWRow>
        {
            /// <summary>
            /// MAP_SET_ID ties each dataflow to a MAPPING_SET row through FK_DATAFLOW_MAPPING_SET.
            /// </summary>
            public DATAFLOWDataTable() : base("DATAFLOW", "DF_ID long, DSD_ID long, MAP_SET_ID long, PRODUCTION int, EXTERNAL_USAGE int", "DF_ID") { }
            public DATAFLOWRow FindByDF_ID(long DF_ID) => this.Find(DF_ID);
        }

        public class DATAFLOWRow : MaStoreRow
        {
            public DATAFLOWRow(DataRowBuilder builder) : base(builder) { }
            public long DF_ID { get => this.Get<long>(); set => this.Set(value); }
            public long DSD_ID { get => this.Get<long>(); set => this.Set(value); }
            public long MAP_SET_ID { get => this.Get<long>(); set => this.Set(value); }
            /// <summary>
            /// PRODUCTION and EXTERNAL_USAGE are int columns, so reading either while it holds
            /// DBNull throws StrongTypingException.
            /// </summary>
            public int PRODUCTION { get => this.Get<int>(); set => this.Set(value); }
            public int EXTERNAL_USAGE { get => this.Get<int>(); set => this.Set(value); }
            public MAPPING_SETRow MAPPING_SETRow { get => (MAPPING_SETRow)this.GetParentRow("FK_DATAFLOW_MAPPING_SET"); set => this.SetParent(value, "FK_DATAFLOW_MAPPING_SET"); }
        }

        public class DATASETDataTable : MaStoreTable<DATASETRow>
        {
            /// <summary>
            /// Keyed on DS_ID. CONNECTION_ID makes this table the child of DB_CONNECTION.
            /// </summary>
            public DATASETDataTable() : base("DATASET", "DS_ID long, NAME, DESCRIPTION, QUERY, XML_QUERY, EDITOR_TYPE, CONNECTION_ID long, USER_ID long", "DS_ID") { }
            public DATASETRow NewDATASETRow() => (DATASETRow)this.NewRow();
            /// <summary>
            /// Attaches a row made by NewDATASETRow. A DS_ID already in the table makes Rows.Add
            /// throw ConstraintException.
            /// </summary>
            public void AddDATASETRow(DATASETRow row) => this.Rows.Add(row);
            public DATASETRow FindByDS_ID(long DS_ID) => this.Find(DS_ID);
        }

        public class DATASETRow : MaStoreRow
        {
            public DATASETRow(DataRowBuilder builder) : base(builder) { }
            public long DS_ID { get => this.Get<long>(); set => this.Set(value); }
            public string NAME { get => this.Get<string>(); set => this.Set(value); }
            public string DESCRIPTION { get => this.Get<string>(); set => this.Set(value); }
            public string QUERY { get => this.Get<string>(); set => this.Set(value); }
            public string XML_QUERY { get => this.Get<string>(); set => this.Set(value); }
            public string EDITOR_TYPE { get => this.Get<string>(); set => this.Set(value); }
            public long CONNECTION_ID { get => this.Get<long>(); set => this.Set(value); }
            public long USER_ID { get => this.Get<long>(); set => this.Set(value); }
            /// <summary>
            /// Named after the relation rather than a column; it goes through GetParentRow and
            /// SetParent, not Get, so its name need not match a column.
            /// </summary>
            public DB_CONNECTIONRow CONNECTIONRow { get => (DB_CONNECTIONRow)this.GetParentRow("FK_DATASET_DB_CONNECTION"); set => this.SetParent(value, "FK_DATASET_DB_CONNECTION"); }
            /// <summary>
            /// Tests DBNull directly, without reading the value through the QUERY property.
            /// </summary>
            public bool IsQUERYNull() => this.IsNull("QUERY");
            public bool IsXML_QUERYNull() => this.IsNull("XML_QUERY");
        }

        public class DATASET_COLUMNDataTable : MaStoreTable<DATASET_COLUMNRow>
        {
            /// <summary>
            /// LASTRETRIEVAL carries the "date" type word and so becomes a DateTime column,
            /// although DATASET_COLUMNRow has no property for it.
            /// </summary>
            public DATASET_COLUMNDataTable() : base("DATASET_COLUMN", "COL_ID long, NAME, DESCRIPTION, DS_ID long, LASTRETRIEVAL date", "COL_ID") { }
            public DATASET_COLUMNRow NewDATASET_COLUMNRow() => (DATASET_COLUMNRow)this.NewRow();
            public void AddDATASET_COLUMNRow(DATASET_COLUMNRow row) => this.Rows.Add(row);
        }

        public class DATASET_COLUMNRow : MaStoreRow
        {
            public DATASET_COLUMNRow(DataRowBuilder builder) : base(builder) { }
            public long COL_ID { get => this.Get<long>(); set => this.Set(value); }
            public string NAME { get => this.Get<string>(); set => this.Set(value); }
            public string DESCRIPTION { get => this.Get<string>(); set => this.Set(value); }
            public long DS_ID { get => this.Get<long>(); set => this.Set(value); }
        }

        public class DB_CONNECTIONDataTable : MaStoreTable<DB_CONNECTIONRow>
        {
            /// <summary>
            /// Twelve columns: DB_PORT is the only int, CONNECTION_ID and USER_ID are longs, and
            /// the rest are strings.
            /// </summary>
            public DB_CONNECTIONDataTable() : base("DB_CONNECTION", "CONNECTION_ID long, NAME, DB_TYPE, DB_NAME, DB_SERVER, DB_PORT int, DB_USER, DB_PASSWORD, OWNER, ADO_CONNECTION_STRING, JDBC_CONNECTION_STRING, USER_ID long", "CONNECTION_ID") { }
            public DB_CONNECTIONRow NewDB_CONNECTIONRow() => (DB_CONNECTIONRow)this.NewRow();
            public DB_CONNECTIONRow FindByCONNECTION_ID(long CONNECTION_ID) => this.Find(CONNECTION_ID);
        }

        public class DB_CONNECTIONRow : MaStoreRow
        {
            public DB_CONNECTIONRow(DataRowBuilder builder) : base(builder) { }
            public long CONNECTION_ID { get => this.Get<long>(); set => this.Set(value); }
            public string NAME { get => this.Get<string>(); set => this.Set(value); }
            public string DB_TYPE { get => this.Get<string>(); set => this.Set(value); }
            public string DB_NAME { get => this.Get<string>(); set => this.Set(value); }
            public string DB_SERVER { get => this.Get<string>(); set => this.Set(value); }
            /// <summary>
            /// Reading DB_PORT while it holds DBNull throws, so IsDB_PORTNull is the check to make
            /// first.
            /// </summary>
            public int DB_PORT { get => this.Get<int>(); set => this.Set(value); }
            public string DB_USER { get => this.Get<string>(); set => this.Set(value); }
            public string DB_PASSWORD { get => this.Get<string>(); set => this.Set(value); }
            public string OWNER { get => this.Get<string>(); set => this.Set(value); }
            public string ADO_CONNECTION_STRING { get => this.Get<string>(); set => this.Set(value); }
            public string JDBC_CONNECTION_STRING { get => this.Get<string>(); set => this.Set(value); }
            /// <summary>
            /// The string properties return null for DBNull; these tests say so without reading the
            /// value.
            /// </summary>
            public bool IsDB_SERVERNull() => this.IsNull("DB_SERVER");
            public bool IsDB_PORTNull() => this.IsNull("DB_PORT");
            public bool IsDB_USERNull() => this.IsNull("DB_USER");
            public bool IsDB_PASSWORDNull() => this.IsNull("DB_PASSWORD");
            public bool IsADO_CONNECTION_STRINGNull() => this.IsNull("ADO_CONNECTION_STRING");
            public bool IsJDBC_CONNECTION_STRINGNull() => this.IsNull("JDBC_CONNECTION_STRING");
        }

        public class DESC_SOURCEDataTable : MaStoreTable<MaStoreRow>
        {
            /// <summary>
            /// Keyed on DESC_SOURCE_ID. COL_ID has no relation defined in this dataset.
            /// </summary>
            public DESC_SOURCEDataTable() : base("DESC_SOURCE", "DESC_SOURCE_ID long, DESC_TABLE, RELATED_FIELD, DESC_FIELD, COL_ID long", "DESC_SOURCE_ID") { }
        }

        public class DIM_GROUPDataTable : MaStoreTable<MaStoreRow>
        {
            public DIM_GROUPDataTable() : base("DIM_GROUP", "GR_ID long, COMP_ID long") { }
        }

        public class DSDDataTable : MaStoreTable<MaStoreRow>
        {
            public DSDDataTable() : base("DSD", "DSD_ID long", "DSD_ID") { }
        }

        public class DSD_CODEDataTable : MaStoreTable<MaStoreRow>
        {
            /// <summary>
            /// PARENT_CODE_ID is a plain long column; no relation links it to LCD_ID.
            /// </summary>
            public DSD_CODEDataTable() : base("DSD_CODE", "LCD_ID long, CL_ID long, PARENT_CODE_ID long", "LCD_ID") { }
        }

        public class DSD_GROUPDataTable : MaStoreTable<MaStoreRow>
        {
            public DSD_GROUPDataTable() : base("DSD_GROUP", "GR_ID long, ID, DSD_ID long", "GR_ID") { }
        }

        /// <summary>Legacy table, not in the store schema; only the TableAdapterManager names it.</summary>
        public class I18NISED_LOCALISEDDataTable : MaStoreTable<MaStoreRow>
        {
            public I18NISED_LOCALISEDDataTable() : base("I18NISED_LOCALISED", "IL_MAP_ID long, LS_ID long, IS_ID long") { }
        }

        public class ITEMDataTable : MaStoreTable<MaStoreRow>
        {
            public ITEMDataTable() : base("ITEM", "ITEM_ID long, ID", "ITEM_ID") { }
        }

        /// <summary>Legacy table, not in the store schema; only the TableAdapterManager names it.</summary>
        public class ITEM_DESC_MAPDataTable : MaStoreTable<MaStoreRow>
        {
            public ITEM_DESC_MAPDataTable() : base("ITEM_DESC_MAP", "ITEM_ID long") { }
        }

        public class LOCALISED_STRINGDataTable : MaStoreTable<MaStoreRow>
        {
            /// <summary>
            /// ITEM_ID, ART_ID and H_ID are plain long columns here. No relation is defined on this
            /// table.
            /// </summary>
            public LOCALISED_STRINGDataTable() : base("LOCALISED_STRING", "LS_ID long, TYPE, LANGUAGE, TEXT, ITEM_ID long, ART_ID long, H_ID long", "LS_ID") { }
        }

        public class LOCAL_CODEDataTable : MaStoreTable<MaStoreRow>
        {
            public LOCAL_CODEDataTable() : base("LOCAL_CODE", "LCD_ID long, COLUMN_ID long", "LCD_ID") { }
        }

        /// <summary>Legacy table, not in the store schema; only the TableAdapterManager names it.</summary>
        public class LOCAL_COLUMNDataTable : MaStoreTable<MaStoreRow>
        {
            public LOCAL_COLUMNDataTable() : base("LOCAL_COLUMN", "COL_ID long, NAME") { }
        }

        /// <summary>Legacy table, not in the store schema; only the TableAdapterManager names it.</summary>
        public class LOCAL_TABLEDataTable : MaStoreTable<MaStoreRow>
        {
            public LOCAL_TABLEDataTable() : base("LOCAL_TABLE", "TABLE_ID long") { }
        }

        public class MAPPING_SETDataTable : MaStoreTable<MAPPING_SETRow>
        {
            public MAPPING_SETDataTable() : base("MAPPING_SET", "MAP_SET_ID long, ID, DESCRIPTION, DS_ID long, USER_ID long", "MAP_SET_ID") { }
            /// <summary>
            /// A detached MAPPING_SETRow that is not part of the table until it is added to Rows.
            /// </summary>
            public MAPPING_SETRow NewMAPPING_SETRow() => (MAPPING_SETRow)this.NewRow();
        }

        public class MAPPING_SETRow : MaStoreRow
        {
            public MAPPING_SETRow(DataRowBuilder builder) : base(builder) { }
            public long MAP_SET_ID { get => this.Get<long>(); set => this.Set(value); }
            public string ID { get => this.Get<string>(); set => this.Set(value); }
            public string DESCRIPTION { get => this.Get<string>(); set => this.Set(value); }
            /// <summary>
            /// Throws on DBNull, as every long property does; IsDS_IDNull is the check.
            /// </summary>
            public long DS_ID { get => this.Get<long>(); set => this.Set(value); }
            public long USER_ID { get => this.Get<long>(); set => this.Set(value); }
            public bool IsDESCRIPTIONNull() => this.IsNull("DESCRIPTION");
            public bool IsDS_IDNull() => this.IsNull("DS_ID");
        }

        /// <summary>Legacy table, not in the store schema; only the TableAdapterManager names it.</summary>
        public class MAP_SET_DATAFLOWDataTable : MaStoreTable<MaStoreRow>
        {
            public MAP_SET_DATAFLOWDataTable() : base("MAP_SET_DATAFLOW", "MAP_SET_ID long, DF_ID long") { }
        }

        public class TRANSCODINGDataTable : MaStoreTable<MaStoreRow>
        {
            /// <summary>
            /// Keyed on TR_ID. MAP_ID has no relation to COMPONENT_MAPPING in this dataset.
            /// </summary>
            public TRANSCODINGDataTable() : base("TRANSCODING", "TR_ID long, MAP_ID long, EXPRESSION", "TR_ID") { }
        }

        /// <summary>Legacy table, not in the store schema; only the TableAdapterManager names it.</summary>
        public class TRANSCODING_CODELISTDataTable : MaStoreTable<MaStoreRow>
        {
            public TRANSCODING_CODELISTDataTable() : base("TRANSCODING_CODELIST", "TR_ID long, CL_ID long") { }
        }

        public class TRANSCODING_RULEDataTable : MaStoreTable<MaStoreRow>
        {
            public TRANSCODING_RULEDataTable() : base("TRANSCODING_RULE", "TR_RULE_ID long, TR_ID long, UNCODED_VALUE", "TR_RULE_ID") { }
        }

        public class TRANSCODING_RULE_DSD_CODEDataTable : MaStoreTable<MaStoreRow>
        {
            /// <summary>
            /// No key, so either id may repeat across rows.
            /// </summary>
            public TRANSCODING_RULE_DSD_CODEDataTable() : base("TRANSCODING_RULE_DSD_CODE", "TR_RULE_ID long, CD_ID long") { }
        }

        public class TRANSCODING_RULE_LOCAL_CODEDataTable : MaStoreTable<MaStoreRow>
        {
            public TRANSCODING_RULE_LOCAL_CODEDataTable() : base("TRANSCODING_RULE_LOCAL_CODE", "TR_RULE_ID long, LCD_ID long") { }
        }

        // Query tables: the columns of their adapters' SELECT.

        public class ArtefactNameDescriptionSetDataTable : MaStoreTable<MaStoreRow>
        {
            /// <summary>
            /// No key, so many rows may share one ART_ID, as the three relations on that column
            /// allow.
            /// </summary>
            public ArtefactNameDescriptionSetDataTable() : base("ArtefactNameDescriptionSet", "LS_ID long, TYPE, ART_ID long, LANGUAGE, TEXT") { }
        }

        public class CategorySchemeSetDataTable : MaStoreTable<MaStoreRow>
        {
            /// <summary>
            /// The trailing empty string adds nothing, so the columns are CAT_SCH_ID followed by
            /// the shared artefact columns.
            /// </summary>
            public CategorySchemeSetDataTable() : base("CategorySchemeSet", "CAT_SCH_ID long, " + Artefact + "") { }
        }

        public class CategorySetDataTable : MaStoreTable<MaStoreRow>
        {
            public CategorySetDataTable() : base("CategorySet", "CAT_ID long, ID, CAT_SCH_ID long, PARENT_CAT_ID long") { }
        }

        public class CodeListArtefactSetDataTable : MaStoreTable<MaStoreRow>
        {
            public CodeListArtefactSetDataTable() : base("CodeListArtefactSet", "CL_ID long, " + Artefact + "") { }
        }

        public class CodeSetDataTable : MaStoreTable<CodeSetRow>
        {
            /// <summary>
            /// Unlike the other query tables, CodeSet is keyed, on LCD_ID, although LCD_ID is its
            /// second column. Each LCD_ID may therefore appear only once, and FindByLCD_ID can be
            /// used.
            /// </summary>
            public CodeSetDataTable() : base("CodeSet", "ID, LCD_ID long, CL_ID long, LANGUAGE, TEXT, PARENT_CODE", "LCD_ID") { }
            public CodeSetRow FindByLCD_ID(long LCD_ID) => this.Find(LCD_ID);
        }

        public class CodeSetRow : MaStoreRow
        {
            public CodeSetRow(DataRowBuilder builder) : base(builder) { }
            public string ID { get => this.Get<string>(); set => this.Set(value); }
            public long LCD_ID { get => this.Get<long>(); set => this.Set(value); }
            // Empty, not null, without a name (e.g. the blank row of the code combos): the description match compares every text.
            public string TEXT { get => this.Get<string>() ?? string.Empty; set => this.Set(value); }
            /// <summary>
            /// Tests DBNull directly, without reading the value through the ID property.
            /// </summary>
            public bool IsIDNull() => this.IsNull("ID");
        }

        public class CodelistSetDataTable : MaStoreTable<CodelistSetRow>
        {
            /// <summary>
            /// CodelistSet is a child of DSDSet and a parent of CodeSet and
            /// ArtefactNameDescriptionSet, yet it has no key; its CL_ID may repeat.
            /// </summary>
            public CodelistSetDataTable() : base("CodelistSet", "CL_ID long, " + Artefact + ", DSD_ID long") { }
        }

        public class CodelistSetRow : MaStoreRow
        {
            public CodelistSetRow(DataRowBuilder builder) : base(builder) { }
            public string ID { get => this.Get<string>(); set => this.Set(value); }
            public string VERSION { get => this.Get<string>(); set => this.Set(value); }
            public string AGENCY { get => this.Get<string>(); set => this.Set(value); }
        }

        public class ComponentSetDataTable : MaStoreTable<ComponentSetRow>
        {
            /// <summary>
            /// CODELIST_ID is a string column and CL_ID a long one; no key, and DSD_ID ties rows to
            /// DSDSet.
            /// </summary>
            public ComponentSetDataTable() : base("ComponentSet", "ID, TYPE, DSD_ID long, CODELIST_ID, ATT_STATUS, TEXT, CL_ID long, COMP_ID long") { }
        }

        public class ComponentSetRow : MaStoreRow
        {
            public ComponentSetRow(DataRowBuilder builder) : base(builder) { }
            public string ID { get => this.Get<string>(); set => this.Set(value); }
            /// <summary>
            /// The parent is the DSDSet row with the same DSD_ID, or null when none is loaded.
            /// </summary>
            public DSDSetRow DSDSetRow { get => (DSDSetRow)this.GetParentRow("FK_DSDSet_ComponentSet"); set => this.SetParent(value, "FK_DSDSet_ComponentSet"); }
        }

        public class ConceptSchemeSetDataTable : MaStoreTable<MaStoreRow>
        {
            public ConceptSchemeSetDataTable() : base("ConceptSchemeSet", "CON_SCH_ID long, " + Artefact + "") { }
        }

        public class DSDSetDataTable : MaStoreTable<DSDSetRow>
        {
            /// <summary>
            /// No key, yet DSDSet is the parent in three relations, on DSD_ID.
            /// </summary>
            public DSDSetDataTable() : base("DSDSet", "DSD_ID long, " + Artefact + "") { }
        }

        public class DSDSetRow : MaStoreRow
        {
            public DSDSetRow(DataRowBuilder builder) : base(builder) { }
            public long DSD_ID { get => this.Get<long>(); set => this.Set(value); }
            public string ID { get => this.Get<string>(); set => this.Set(value); }
            public string VERSION { get => this.Get<string>(); set => this.Set(value); }
            public string AGENCY { get => this.Get<string>(); set => this.Set(value); }
        }

        public class DataFlowArtefactSetDataTable : MaStoreTable<MaStoreRow>
        {
            public DataFlowArtefactSetDataTable() : base("DataFlowArtefactSet", "DF_ID long, " + Artefact + "") { }
        }

        public class DataflowSetDataTable : MaStoreTable<DataflowSetRow>
        {
            /// <summary>
            /// Lists its columns itself rather than appending Artefact, so it has no VALID_FROM or
            /// VALID_TO columns.
            /// </summary>
            public DataflowSetDataTable() : base("DataflowSet", "DF_ID long, DSD_ID long, ID, VERSION, IS_FINAL int, CAT_ID long, AGENCY, MAP_SET_ID long, TEXT, LANGUAGE, MAPSETIDENT, PRODUCTION int") { }
        }

        public class DataflowSetRow : MaStoreRow
        {
            public DataflowSetRow(DataRowBuilder builder) : base(builder) { }
            public string ID { get => this.Get<string>(); set => this.Set(value); }
            public string VERSION { get => this.Get<string>(); set => this.Set(value); }
            public string AGENCY { get => this.Get<string>(); set => this.Set(value); }
        }

        public class HCLSetDataTable : MaStoreTable<MaStoreRow>
        {
            public HCLSetDataTable() : base("HCLSet", "HCL_ID long, " + Artefact + "") { }
        }

        public class ItemNameDescriptionDataTable : MaStoreTable<MaStoreRow>
        {
            public ItemNameDescriptionDataTable() : base("ItemNameDescription", "LS_ID long, TYPE, LANGUAGE, TEXT, ITEM_ID long") { }
        }

        public class ItemSetDataTable : MaStoreTable<MaStoreRow>
        {
            public ItemSetDataTable() : base("ItemSet", "ITEM_ID long, ID") { }
        }

        public class LocalDatasetMappingsDataTable : MaStoreTable<MaStoreRow>
        {
            public LocalDatasetMappingsDataTable() : base("LocalDatasetMappings", "NAME, COLUMN_NAME, DESCRIPTION, LCOL_ID long, DCOL_ID long, NC2C_ID long") { }
        }

        public class NewMappingDatasetComponentsSetDataTable : MaStoreTable<NewMappingDatasetComponentsSetRow>
        {
            public NewMappingDatasetComponentsSetDataTable() : base("NewMappingDatasetComponentsSet", "COL_ID long, NAME, DESCRIPTION") { }
            /// <summary>
            /// Returns the DataColumn object itself, not a value.
            /// </summary>
            public DataColumn NAMEColumn => this.Columns["NAME"];
        }

        public class NewMappingDatasetComponentsSetRow : MaStoreRow
        {
            public NewMappingDatasetComponentsSetRow(DataRowBuilder builder) : base(builder) { }
            public string NAME { get => this.Get<string>(); set => this.Set(value); }
        }

        public class NewMappingDsdComponentsSetDataTable : MaStoreTable<NewMappingDsdComponentsSetRow>
        {
            /// <summary>
            /// CL_ID is a long here, so the row offers IsCL_IDNull to check before reading it.
            /// </summary>
            public NewMappingDsdComponentsSetDataTable() : base("NewMappingDsdComponentsSet", "COMP_ID long, ID, TYPE, CL_ID long, ATT_STATUS, NAM, DES") { }
            public DataColumn IDColumn => this.Columns["ID"];
        }

        public class NewMappingDsdComponentsSetRow : MaStoreRow
        {
            public NewMappingDsdComponentsSetRow(DataRowBuilder builder) : base(builder) { }
            public long COMP_ID { get => this.Get<long>(); set => this.Set(value); }
            public string ID { get => this.Get<string>(); set => this.Set(value); }
            public string TYPE { get => this.Get<string>(); set => this.Set(value); }
            public long CL_ID { get => this.Get<long>(); set => this.Set(value); }
            public string ATT_STATUS { get => this.Get<string>(); set => this.Set(value); }
            public string NAM { get => this.Get<string>(); set => this.Set(value); }
            public string DES { get => this.Get<string>(); set => this.Set(value); }
            public bool IsCL_IDNull() => this.IsNull("CL_ID");
            public bool IsATT_STATUSNull() => this.IsNull("ATT_STATUS");
            public bool IsNAMNull() => this.IsNull("NAM");
            public bool IsDESNull() => this.IsNull("DES");
            /// <summary>
            /// Writes DBNull, after which IsNAMNull returns true and the NAM property returns null.
            /// </summary>
            public void SetNAMNull() => this["NAM"] = DBNull.Value;
            public void SetDESNull() => this["DES"] = DBNull.Value;
        }

        public class NewMappingMappingsOverviewSetDataTable : MaStoreTable<NewMappingMappingsOverviewSetRow>
        {
            public NewMappingMappingsOverviewSetDataTable() : base("NewMappingMappingsOverviewSet", "MAP_ID long, ID, NAME, CONSTANT") { }
        }

        public class NewMappingMappingsOverviewSetRow : MaStoreRow
        {
            public NewMappingMappingsOverviewSetRow(DataRowBuilder builder) : base(builder) { }
            public long MAP_ID { get => this.Get<long>(); set => this.Set(value); }
            public string ID { get => this.Get<string>(); set => this.Set(value); }
            public string NAME { get => this.Get<string>(); set => this.Set(value); }
            public string CONSTANT { get => this.Get<string>(); set => this.Set(value); }
            /// <summary>
            /// NAME is a string, so this tests DBNull without reading the value.
            /// </summary>
            public bool IsNAMENull() => this.IsNull("NAME");
        }

        public class MappingSetDataflowDataTableDataTable : MaStoreTable<MaStoreRow>
        {
            /// <summary>
            /// Three string columns and no key, so no rows can be looked up with Find.
            /// </summary>
            public MappingSetDataflowDataTableDataTable() : base("MappingSetDataflowDataTable", "ID, DFID, DESCRIPTION") { }
        }
    }
}

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    /// <summary>
    /// The name under which some store adapters reach the dataset's tables.
    /// </summary>
    public class MaStoreDataSet : maTableAdapters.MaStoreDataSet
    {
    }
}

namespace org.ralralor.ma
{
    /// <summary>
    /// The mapping store typed DataSet used by the program's forms and adapters.
    /// </summary>
    public class MaStoreDataSet : store.maTableAdapters.MaStoreDataSetTableAdapters.MaStoreDataSet
    {
    }
}

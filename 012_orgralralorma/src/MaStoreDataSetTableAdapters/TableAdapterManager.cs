/*
 * Inserts the new rows of a MaStoreDataSet into the database by walking its tables in one fixed
 * sequence and handing each table's Added rows to that table's adapter. For every adapter field
 * that is set, it selects only rows in the Added state, calls the adapter's Update on that array,
 * adds the returned count to a running total and appends the same rows to a list the caller
 * supplies. Tables whose adapter field is null, or which have no added rows, are skipped with no
 * database call. For six tables the selected rows first go to SortSelfReferenceRows with a
 * relation looked up by name, so their order is settled before the adapter sees them. The method
 * returns the total and leaves the list holding every row it sent, table by table in the same
 * sequence.
 */
namespace org.ralralor.ma.MaStoreDataSetTableAdapters {
    public partial class TableAdapterManager : global::System.ComponentModel.Component {
        /// <summary>
        /// With the debugger's Just My Code option on, this attribute makes the method count as
        /// non-user code, so stepping passes over it by default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private int UpdateInsertedRows(MaStoreDataSet dataSet, global::System.Collections.Generic.List<global::System.Data.DataRow> allAddedRows) {
            // Running total of adapter-reported counts; it stays 0 when no adapter is set or no
            // table has added rows, and that 0 is what the caller receives.
            int result = 0;
            // A null adapter field skips MA_USER entirely: its added rows are not sent, stay in
            // the Added state and are not put into allAddedRows.
            if ((this._mA_USERTableAdapter != null)) {
                // A null filter and null sort select every row, and DataViewRowState.Added narrows
                // that to rows added to the table and not yet accepted; modified, deleted and
                // unchanged rows are not touched here.
                global::System.Data.DataRow[] updatedRows = dataSet.MA_USER.Select(null, null, global::System.Data.DataViewRowState.Added);
                // Skipping an empty selection avoids calling the adapter with nothing to write; a
                // table with no new rows adds 0 to the total and nothing to the list.
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // Update returns the number of rows the adapter reports as affected; for
                    // example, 2 new users take result from 0 to 2 before the next table is
                    // reached.
                    result = (result + this._mA_USERTableAdapter.Update(updatedRows));
                    // Rows are appended only after Update returns, so if Update throws, this
                    // table's rows are missing from the list while every earlier table's rows are
                    // in it. The list keeps the row objects themselves, so a caller can still find
                    // them even if their RowState no longer reads Added after the update.
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DB_CONNECTION1 follows MA_USER; the sequence of these blocks is the order in which
            // inserts reach the database, so a table whose new rows refer to another table's new
            // rows must stay below it if the database checks such references.
            if ((this._dB_CONNECTION1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DB_CONNECTION1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // Worked total: if MA_USER wrote 2 rows and DB_CONNECTION1 writes 1, result
                    // becomes 3 here.
                    result = (result + this._dB_CONNECTION1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DATASET1 comes after DB_CONNECTION1 and MA_USER, which have already been sent by the
            // time its rows go out.
            if ((this._dATASET1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DATASET1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dATASET1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ARTEFACT2 is sent before DSD1, DATAFLOW1, CONCEPT_SCHEME1, CODELIST1 and the other
            // tables placed below it.
            if ((this._aRTEFACT2TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ARTEFACT2.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aRTEFACT2TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // MAPPING_SET1 precedes DSD1 and DATAFLOW1 here, so its new rows are written first.
            if ((this._mAPPING_SET1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MAPPING_SET1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mAPPING_SET1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DSD1 rows go out after ARTEFACT2 and before DSD_GROUP1, DSD_CODE1 and COMPONENT1,
            // which appear further down.
            if ((this._dSD1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DSD1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dSD1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DATAFLOW1 is sent before DATAFLOW_DATASET, DATAFLOW_USER and DATAFLOW_DB_CONNECTION,
            // all of which are handled much later.
            if ((this._dATAFLOW1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DATAFLOW1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dATAFLOW1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ITEM1 is sent ahead of CONCEPT1, CATEGORY1, DSD_CODE1, ORGANISATION_UNIT and
            // ITEM_ANNOTATION, which all appear later.
            if ((this._iTEM1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ITEM1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._iTEM1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // COMPONENT_MAPPING1 is written before COM_COL_MAPPING_COMPONENT1 and
            // COM_COL_MAPPING_COLUMN1 near the end.
            if ((this._cOMPONENT_MAPPING1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.COMPONENT_MAPPING1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cOMPONENT_MAPPING1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // HCL goes before HIERARCHY, HLEVEL and HCL_CODE, which follow in that order further
            // down.
            if ((this._hCLTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.HCL.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._hCLTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // HEADER rows are sent before PARTY, CONTACT, CONTACT_DETAIL and
            // HEADER_LOCALISED_STRING, all placed later.
            if ((this._hEADERTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.HEADER.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._hEADERTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CONCEPT_SCHEME1 is sent here, ahead of CONCEPT1 further down.
            if ((this._cONCEPT_SCHEME1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CONCEPT_SCHEME1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cONCEPT_SCHEME1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CONTENT_CONSTRAINT precedes CUBE_REGION, CUBE_REGION_KEY_VALUE, CUBE_REGION_VALUE
            // and CONTENT_CONSTRAINT_ATTACHMENT in this sequence.
            if ((this._cONTENT_CONSTRAINTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CONTENT_CONSTRAINT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cONTENT_CONSTRAINTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // NORM_MAPPING goes before NORMTABLE_MAPPING and NORMCOLUMN_TO_COLUMN below.
            if ((this._nORM_MAPPINGTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.NORM_MAPPING.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._nORM_MAPPINGTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // PARTY rows go out after HEADER and before CONTACT.
            if ((this._pARTYTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.PARTY.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._pARTYTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // HIERARCHY is written after HCL and before HLEVEL, whose rows are reordered by a
            // relation before their own insert.
            if ((this._hIERARCHYTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.HIERARCHY.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._hIERARCHYTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // STRUCTURE_SET precedes CODELIST_MAP and STRUCTURE_MAP, and those two precede
            // COMPONENT_MAP and CODE_MAP near the end.
            if ((this._sTRUCTURE_SETTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.STRUCTURE_SET.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._sTRUCTURE_SETTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DATASET_COLUMN1 is sent ahead of LOCAL_COLUMN1, LOCAL_CODE1 and both COM_COL_MAPPING
            // tables.
            if ((this._dATASET_COLUMN1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DATASET_COLUMN1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dATASET_COLUMN1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // TRANSCODING1 rows are written before TRANSCODING_RULE1, TRANSCODING_SCRIPT1,
            // TIME_TRANSCODING and TRANSCODING_CODELIST1.
            if ((this._tRANSCODING1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TRANSCODING1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tRANSCODING1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CUBE_REGION follows CONTENT_CONSTRAINT and precedes CUBE_REGION_KEY_VALUE and
            // CUBE_REGION_VALUE.
            if ((this._cUBE_REGIONTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CUBE_REGION.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cUBE_REGIONTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CATEGORY_SCHEME1 is sent before CATEGORY1 and the CATEGORY_ tables that come later.
            if ((this._cATEGORY_SCHEME1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CATEGORY_SCHEME1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cATEGORY_SCHEME1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CODELIST1 is written before DSD_CODE1 and TRANSCODING_CODELIST1 further down.
            if ((this._cODELIST1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CODELIST1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cODELIST1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CONCEPT1 is the first table in the sequence whose added rows are reordered before
            // the insert.
            if ((this._cONCEPT1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CONCEPT1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // SortSelfReferenceRows receives the selected array and the relation named
                    // FK_CONCEPT_ITEM, and Update then gets that same array, so whatever order the
                    // sort leaves is the order rows are inserted. The relation is found by name
                    // through the DataRelationCollection indexer, which returns null rather than
                    // throwing when no relation has that name, so renaming the relation changes
                    // what reaches the sort.
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["FK_CONCEPT_ITEM"], false);
                    // The count and the list entries for CONCEPT1 come from the reordered array,
                    // so allAddedRows holds these rows in sorted order.
                    result = (result + this._cONCEPT1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CUBE_REGION_KEY_VALUE goes after CUBE_REGION and before CUBE_REGION_VALUE.
            if ((this._cUBE_REGION_KEY_VALUETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CUBE_REGION_KEY_VALUE.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cUBE_REGION_KEY_VALUETableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CONTACT follows PARTY and precedes CONTACT_DETAIL, which is handled much later.
            if ((this._cONTACTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CONTACT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cONTACTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ENUMERATIONS1 rows are inserted in the order Select returned them, with no
            // reordering step.
            if ((this._eNUMERATIONS1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ENUMERATIONS1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eNUMERATIONS1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DATACONSUMER_SCHEME precedes DATACONSUMER; DATAPROVIDER_SCHEME likewise precedes
            // DATAPROVIDER below.
            if ((this._dATACONSUMER_SCHEMETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DATACONSUMER_SCHEME.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dATACONSUMER_SCHEMETableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DSD_GROUP1 goes after DSD1 and before DIM_GROUP1, GROUP_ANNOTATION and ATT_GROUP1,
            // the last table in the pass.
            if ((this._dSD_GROUP1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DSD_GROUP1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dSD_GROUP1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CATEGORY1 is written after CATEGORY_SCHEME1 and before CATEGORY_DB_CONNECTION,
            // CATEGORY_USER, CATEGORY_DATASET and CATEGORISATION.
            if ((this._cATEGORY1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CATEGORY1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // As with CONCEPT1, the array is reordered before Update; here the relation is
                    // FK_CATEGORY_CATEGORY1, and the false third argument is the same value every
                    // sorted table in this method passes.
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["FK_CATEGORY_CATEGORY1"], false);
                    result = (result + this._cATEGORY1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._dSD_CODE1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DSD_CODE1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // DSD_CODE1 uses FK_DSD_CODE_DSD_CODE; with rows A and B where the sort places
                    // B first, the adapter inserts B and then A, and allAddedRows receives them in
                    // that same B, A order.
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["FK_DSD_CODE_DSD_CODE"], false);
                    result = (result + this._dSD_CODE1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // AGENCY_SCHEME is sent here, while AGENCY itself waits until close to the end of the
            // pass.
            if ((this._aGENCY_SCHEMETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.AGENCY_SCHEME.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aGENCY_SCHEMETableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ANNOTATION rows go before ITEM_ANNOTATION, GROUP_ANNOTATION, COMPONENT_ANNOTATION,
            // ARTEFACT_ANNOTATION and ANNOTATION_TEXT, all placed later.
            if ((this._aNNOTATIONTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ANNOTATION.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aNNOTATIONTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CODELIST_MAP precedes STRUCTURE_MAP here and CODE_MAP near the end.
            if ((this._cODELIST_MAPTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CODELIST_MAP.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cODELIST_MAPTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DATAPROVIDER_SCHEME is sent long before DATAPROVIDER.
            if ((this._dATAPROVIDER_SCHEMETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DATAPROVIDER_SCHEME.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dATAPROVIDER_SCHEMETableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // COMPONENT1 goes before TEXT_FORMAT1, COMPONENT_MAP, COMPONENT_ANNOTATION, ATTR_DIMS
            // and ATT_MEASURE.
            if ((this._cOMPONENT1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.COMPONENT1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cOMPONENT1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // LOCAL_COLUMN1 is inserted before LOCAL_TABLE1, LOCAL_CODE1 and both column mapping
            // tables.
            if ((this._lOCAL_COLUMN1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.LOCAL_COLUMN1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._lOCAL_COLUMN1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // TRANSCODING_RULE1 precedes TRANSCODING_RULE_LOCAL_CODE1 and
            // TRANSCODING_RULE_DSD_CODE1.
            if ((this._tRANSCODING_RULE1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_RULE1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tRANSCODING_RULE1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // HLEVEL comes after HCL and HIERARCHY.
            if ((this._hLEVELTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.HLEVEL.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // The LEVEL_LEVEL_FK relation drives the reordering of HLEVEL rows; because no
                    // value is taken back from the call, only changes the sort makes to this array
                    // itself affect the insert order.
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["LEVEL_LEVEL_FK"], false);
                    result = (result + this._hLEVELTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // STRUCTURE_MAP follows STRUCTURE_SET and CODELIST_MAP and precedes COMPONENT_MAP.
            if ((this._sTRUCTURE_MAPTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.STRUCTURE_MAP.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._sTRUCTURE_MAPTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ORGANISATION_UNIT_SCHEME is sent well before ORGANISATION_UNIT.
            if ((this._oRGANISATION_UNIT_SCHEMETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORGANISATION_UNIT_SCHEME.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRGANISATION_UNIT_SCHEMETableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // NORMTABLE_MAPPING comes after NORM_MAPPING and before NORMCOLUMN_TO_COLUMN.
            if ((this._nORMTABLE_MAPPINGTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.NORMTABLE_MAPPING.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._nORMTABLE_MAPPINGTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // LOCAL_TABLE1 is placed after LOCAL_COLUMN1 and before LOCAL_CODE1; moving any of
            // these blocks changes which of them reaches the database first.
            if ((this._lOCAL_TABLE1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.LOCAL_TABLE1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._lOCAL_TABLE1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // LOCAL_CODE1 follows LOCAL_TABLE1 and LOCAL_COLUMN1 and precedes
            // TRANSCODING_RULE_LOCAL_CODE1.
            if ((this._lOCAL_CODE1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.LOCAL_CODE1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._lOCAL_CODE1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // TRANSCODING_SCRIPT1 follows TRANSCODING1 and TRANSCODING_RULE1.
            if ((this._tRANSCODING_SCRIPT1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_SCRIPT1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tRANSCODING_SCRIPT1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DATACONSUMER follows DATACONSUMER_SCHEME.
            if ((this._dATACONSUMERTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DATACONSUMER.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dATACONSUMERTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_RULE_LOCAL_CODE1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CUBE_REGION_VALUE is the last of the cube region tables to be sent.
            if ((this._cUBE_REGION_VALUETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CUBE_REGION_VALUE.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cUBE_REGION_VALUETableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // TRANSCODING_RULE_DSD_CODE1 comes after TRANSCODING_RULE1 and DSD_CODE1.
            if ((this._tRANSCODING_RULE_DSD_CODE1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_RULE_DSD_CODE1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tRANSCODING_RULE_DSD_CODE1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DATAFLOW_DATASET is written after both DATAFLOW1 and DATASET1.
            if ((this._dATAFLOW_DATASETTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DATAFLOW_DATASET.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dATAFLOW_DATASETTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ITEM_ANNOTATION comes after ITEM1 and ANNOTATION.
            if ((this._iTEM_ANNOTATIONTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ITEM_ANNOTATION.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._iTEM_ANNOTATIONTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // TIME_TRANSCODING follows TRANSCODING1.
            if ((this._tIME_TRANSCODINGTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TIME_TRANSCODING.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tIME_TRANSCODINGTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DATAFLOW_USER follows DATAFLOW1 and MA_USER, the very first table.
            if ((this._dATAFLOW_USERTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DATAFLOW_USER.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dATAFLOW_USERTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DATAPROVIDER follows DATAPROVIDER_SCHEME.
            if ((this._dATAPROVIDERTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DATAPROVIDER.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dATAPROVIDERTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // TRANSCODING_CODELIST1 comes after TRANSCODING1 and CODELIST1.
            if ((this._tRANSCODING_CODELIST1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_CODELIST1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tRANSCODING_CODELIST1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // TEXT_FORMAT1 follows COMPONENT1.
            if ((this._tEXT_FORMAT1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TEXT_FORMAT1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tEXT_FORMAT1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DB_VERSION rows are inserted like any other table's, in Select order and with no
            // reordering.
            if ((this._dB_VERSIONTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DB_VERSION.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dB_VERSIONTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DESC_SOURCE1 rows are sent after DB_VERSION, again without reordering.
            if ((this._dESC_SOURCE1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DESC_SOURCE1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dESC_SOURCE1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DIM_GROUP1 follows DSD_GROUP1.
            if ((this._dIM_GROUP1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DIM_GROUP1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dIM_GROUP1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ORGANISATION_UNIT comes after ORGANISATION_UNIT_SCHEME.
            if ((this._oRGANISATION_UNITTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORGANISATION_UNIT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // FK_ORGANISATION_UNIT_ITEM is looked up on each call, so every dataSet passed
                    // in must carry a relation of that name for the sort to get one.
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["FK_ORGANISATION_UNIT_ITEM"], false);
                    result = (result + this._oRGANISATION_UNITTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // NORMCOLUMN_TO_COLUMN follows NORMTABLE_MAPPING and NORM_MAPPING.
            if ((this._nORMCOLUMN_TO_COLUMNTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.NORMCOLUMN_TO_COLUMN.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._nORMCOLUMN_TO_COLUMNTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // GROUP_ANNOTATION follows DSD_GROUP1 and ANNOTATION.
            if ((this._gROUP_ANNOTATIONTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.GROUP_ANNOTATION.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._gROUP_ANNOTATIONTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // LOCALISED_STRING1 is sent after the tables above it, such as ITEM1 and ARTEFACT2.
            if ((this._lOCALISED_STRING1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.LOCALISED_STRING1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._lOCALISED_STRING1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // HCL_CODE follows HCL and HIERARCHY.
            if ((this._hCL_CODETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.HCL_CODE.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // HCL_CODE_HCL_CODE_FK orders the HCL_CODE rows; this is the sixth and last
                    // table in the method reordered before its insert.
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["HCL_CODE_HCL_CODE_FK"], false);
                    result = (result + this._hCL_CODETableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // HEADER_LOCALISED_STRING follows HEADER and LOCALISED_STRING1.
            if ((this._hEADER_LOCALISED_STRINGTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.HEADER_LOCALISED_STRING.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._hEADER_LOCALISED_STRINGTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // DATAFLOW_DB_CONNECTION follows DATAFLOW1 and DB_CONNECTION1.
            if ((this._dATAFLOW_DB_CONNECTIONTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DATAFLOW_DB_CONNECTION.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dATAFLOW_DB_CONNECTIONTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CATEGORY_DB_CONNECTION follows CATEGORY1 and DB_CONNECTION1.
            if ((this._cATEGORY_DB_CONNECTIONTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CATEGORY_DB_CONNECTION.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cATEGORY_DB_CONNECTIONTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CONTACT_DETAIL follows CONTACT.
            if ((this._cONTACT_DETAILTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CONTACT_DETAIL.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cONTACT_DETAILTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CONTENT_CONSTRAINT_ATTACHMENT follows CONTENT_CONSTRAINT.
            if ((this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CONTENT_CONSTRAINT_ATTACHMENT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CONNECTION_CATEGORY1 comes after CATEGORY1 and DB_CONNECTION1.
            if ((this._cONNECTION_CATEGORY1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CONNECTION_CATEGORY1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cONNECTION_CATEGORY1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // COMPONENT_MAP follows STRUCTURE_MAP and COMPONENT1.
            if ((this._cOMPONENT_MAPTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.COMPONENT_MAP.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cOMPONENT_MAPTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // COMPONENT_ANNOTATION follows COMPONENT1 and ANNOTATION.
            if ((this._cOMPONENT_ANNOTATIONTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.COMPONENT_ANNOTATION.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cOMPONENT_ANNOTATIONTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // COM_COL_MAPPING_COMPONENT1 and COM_COL_MAPPING_COLUMN1 come after
            // COMPONENT_MAPPING1, COMPONENT1 and DATASET_COLUMN1.
            if ((this._cOM_COL_MAPPING_COMPONENT1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.COM_COL_MAPPING_COMPONENT1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cOM_COL_MAPPING_COMPONENT1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._cOM_COL_MAPPING_COLUMN1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.COM_COL_MAPPING_COLUMN1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cOM_COL_MAPPING_COLUMN1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CODE_MAP follows CODELIST_MAP.
            if ((this._cODE_MAPTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CODE_MAP.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cODE_MAPTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CATEGORY_USER follows CATEGORY1 and MA_USER.
            if ((this._cATEGORY_USERTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CATEGORY_USER.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cATEGORY_USERTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CATEGORY_DATASET follows CATEGORY1 and DATASET1.
            if ((this._cATEGORY_DATASETTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CATEGORY_DATASET.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cATEGORY_DATASETTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // CATEGORISATION follows CATEGORY1 and ARTEFACT2.
            if ((this._cATEGORISATIONTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CATEGORISATION.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cATEGORISATIONTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ATTR_DIMS and ATT_MEASURE both follow COMPONENT1.
            if ((this._aTTR_DIMSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ATTR_DIMS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aTTR_DIMSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._aTT_MEASURETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ATT_MEASURE.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aTT_MEASURETableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ARTEFACT_ANNOTATION follows ARTEFACT2 and ANNOTATION; ANNOTATION_TEXT comes right
            // after it.
            if ((this._aRTEFACT_ANNOTATIONTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ARTEFACT_ANNOTATION.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aRTEFACT_ANNOTATIONTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._aNNOTATION_TEXTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ANNOTATION_TEXT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aNNOTATION_TEXTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // AGENCY follows AGENCY_SCHEME, which was sent much earlier.
            if ((this._aGENCYTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.AGENCY.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aGENCYTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ATT_GROUP1 is the last table; its rows are inserted after DSD_GROUP1 and everything
            // else.
            if ((this._aTT_GROUP1TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ATT_GROUP1.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aTT_GROUP1TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // For example, 2 MA_USER rows, 3 CONCEPT1 rows and 1 ATT_GROUP1 row with all other
            // tables empty return 6, and allAddedRows gains those rows with the user rows first.
            // The total is what the adapters report, not the list length, so the two can differ if
            // an adapter reports fewer affected rows than it was given.
            return result;
        }
    }
}

/*
 * Sends pending row deletions from a typed dataset to the database one table at a time, using the
 * adapter objects the manager keeps in fields. UpdateDeletedRows walks a fixed sequence of tables.
 * For each table whose adapter field is set, it selects the rows marked Deleted, passes them to
 * that adapter's Update, adds the returned count to a running total and appends the rows to a list
 * the caller owns. Six tables first hand their rows to SortSelfReferenceRows together with a
 * relation looked up by name. The position of each block in the sequence is the order in which
 * deletions reach the database, so the sequence is part of the behaviour.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace org.ralralor.ma.MaStoreDataSetTableAdapters
{
    /// <summary>
    ///TableAdapterManager is used to coordinate TableAdapters in the dataset to enable Hierarchical Update scenarios
    ///</summary>
    public partial class TableAdapterManager : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Returns the sum of the counts reported by each adapter's Update for deleted rows,
        /// visiting tables in the order written below. DebuggerNonUserCode lets a debugger running
        /// with Just My Code step over the whole method. If every adapter field is null, dataSet is
        /// never read and the result is 0. Otherwise a null dataSet fails at the first table
        /// reached. A null allChangedRows fails only once some table actually has deleted rows, and
        /// then only after that table's Update has already run.
        /// </summary>
        [DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private int UpdateDeletedRows(MaStoreDataSet dataSet, global::System.Collections.Generic.List<global::System.Data.DataRow> allChangedRows)
        {
            // Running total, which stays 0 when no table has deleted rows. Example: AGENCY holds 2
            // deleted rows whose Update returns 2, and HCL_CODE holds 3 whose Update returns 3.
            // The method then returns 2 + 3 = 5 and allChangedRows grows by 5 rows.
            int result = 0;
            // A null adapter field skips the table silently. Its deleted rows stay marked in the
            // dataset, are not counted and are not added to allChangedRows. The same test guards
            // every block below.
            if ((this._aTT_GROUP1TableAdapter != null))
            {
                // The null filter and null sort strings select every row, and
                // DataViewRowState.Deleted keeps only rows still held in the table in Deleted
                // state. A row that was added and then deleted before any save is detached rather
                // than marked, so it never appears here and costs no database call.
                global::System.Data.DataRow[] updatedRows = dataSet.ATT_GROUP1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                // An empty array means this table has nothing to delete, so Update is not called
                // and neither the total nor the list changes.
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // Update receives only the deleted rows of this one table, so added or
                    // modified rows in the same table are not sent by this call. Its return value
                    // is what gets summed. If it throws, the method ends here: tables earlier in
                    // the sequence have already been written, and this table's rows are not added
                    // to the list.
                    result = (result + this._aTT_GROUP1TableAdapter.Update(updatedRows));
                    // Rows are appended only after Update returns, so the list holds only rows
                    // whose Update call completed. The list is shared with the caller and is only
                    // appended to, never cleared, so it also keeps whatever it held before this
                    // method ran. While a row is still in Deleted state, its column values can be
                    // read only through DataRowVersion.Original.
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // Each table has its own block rather than a loop, so a block's position fixes when
            // its deletions are sent relative to the others. Where a foreign key ties two of these
            // tables, moving a block can change whether the database accepts the deletes.
            if ((this._aGENCYTableAdapter != null))
            {
                // The array is a snapshot taken at this point. Marking further AGENCY rows deleted
                // after this Select would not add them to this call.
                global::System.Data.DataRow[] updatedRows = dataSet.AGENCY.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // The amount added comes from the adapter, not from updatedRows.Length. If an
                    // adapter reports a count other than the number of rows it was given, the
                    // total and the size of allChangedRows diverge.
                    result = (result + this._aGENCYTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._aNNOTATION_TEXTTableAdapter != null))
            {
                // ANNOTATION_TEXT is visited long before ANNOTATION, which has its own block near
                // the end. Keeping that relative order preserves the current sequence in which
                // their rows are removed.
                global::System.Data.DataRow[] updatedRows = dataSet.ANNOTATION_TEXT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._aNNOTATION_TEXTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._aRTEFACT_ANNOTATIONTableAdapter != null))
            {
                // ARTEFACT_ANNOTATION is sent here, well ahead of both ANNOTATION and ARTEFACT2
                // further down. A new table that refers to either of those belongs at a similarly
                // early position if its deletes must precede theirs.
                global::System.Data.DataRow[] updatedRows = dataSet.ARTEFACT_ANNOTATION.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._aRTEFACT_ANNOTATIONTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._aTT_MEASURETableAdapter != null))
            {
                // ATT_MEASURE and ATTR_DIMS follow the same pattern with no extra ordering step,
                // so the rows go to Update in whatever order Select produced.
                global::System.Data.DataRow[] updatedRows = dataSet.ATT_MEASURE.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._aTT_MEASURETableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._aTTR_DIMSTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.ATTR_DIMS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._aTTR_DIMSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cATEGORISATIONTableAdapter != null))
            {
                // CATEGORISATION, CATEGORY_DATASET and CATEGORY_USER are all sent before
                // CATEGORY1, CATEGORY_SCHEME1, DATASET1 and MA_USER, which appear much later.
                // Inserting a new table between them changes only its own timing, not theirs.
                global::System.Data.DataRow[] updatedRows = dataSet.CATEGORISATION.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cATEGORISATIONTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cATEGORY_DATASETTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CATEGORY_DATASET.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cATEGORY_DATASETTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cATEGORY_USERTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CATEGORY_USER.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cATEGORY_USERTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cODE_MAPTableAdapter != null))
            {
                // CODE_MAP is handled here, while CODELIST_MAP and CODELIST1 come later. A failure
                // in one of the later blocks therefore leaves CODE_MAP deletions already sent to
                // the database.
                global::System.Data.DataRow[] updatedRows = dataSet.CODE_MAP.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cODE_MAPTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cOM_COL_MAPPING_COLUMN1TableAdapter != null))
            {
                // The two COM_COL_MAPPING tables run back to back, ahead of COMPONENT1,
                // COMPONENT_MAPPING1 and MAPPING_SET1. Their deleted rows reach the database
                // before any row of those tables.
                global::System.Data.DataRow[] updatedRows = dataSet.COM_COL_MAPPING_COLUMN1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cOM_COL_MAPPING_COLUMN1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cOM_COL_MAPPING_COMPONENT1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.COM_COL_MAPPING_COMPONENT1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cOM_COL_MAPPING_COMPONENT1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cOMPONENT_ANNOTATIONTableAdapter != null))
            {
                // COMPONENT_ANNOTATION and COMPONENT_MAP keep the same select, call and append
                // steps. For both, an empty or null selection leaves the running total untouched.
                global::System.Data.DataRow[] updatedRows = dataSet.COMPONENT_ANNOTATION.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cOMPONENT_ANNOTATIONTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cOMPONENT_MAPTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.COMPONENT_MAP.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cOMPONENT_MAPTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cONNECTION_CATEGORY1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CONNECTION_CATEGORY1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cONNECTION_CATEGORY1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter != null))
            {
                // CONTENT_CONSTRAINT_ATTACHMENT is sent long before CONTENT_CONSTRAINT. Each
                // table's rows are still sent in a separate Update call, so they are never
                // combined into one batch.
                global::System.Data.DataRow[] updatedRows = dataSet.CONTENT_CONSTRAINT_ATTACHMENT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cONTACT_DETAILTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CONTACT_DETAIL.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cONTACT_DETAILTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cATEGORY_DB_CONNECTIONTableAdapter != null))
            {
                // CATEGORY_DB_CONNECTION and DATAFLOW_DB_CONNECTION both precede DB_CONNECTION1,
                // which is almost the last table visited.
                global::System.Data.DataRow[] updatedRows = dataSet.CATEGORY_DB_CONNECTION.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cATEGORY_DB_CONNECTIONTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dATAFLOW_DB_CONNECTIONTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DATAFLOW_DB_CONNECTION.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._dATAFLOW_DB_CONNECTIONTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._hEADER_LOCALISED_STRINGTableAdapter != null))
            {
                // HEADER_LOCALISED_STRING is sent here, far ahead of HEADER and LOCALISED_STRING1.
                // Rows from all three end up in allChangedRows in this same order of tables.
                global::System.Data.DataRow[] updatedRows = dataSet.HEADER_LOCALISED_STRING.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._hEADER_LOCALISED_STRINGTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._hCL_CODETableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.HCL_CODE.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // HCL_CODE is the first of six tables whose deleted rows pass through
                    // SortSelfReferenceRows before Update, together with a relation fetched by
                    // name and the flag true. Any return value is discarded, so the call can
                    // influence Update only through the contents of updatedRows, which Update then
                    // works through. The relation name is looked up exactly as written, so
                    // renaming the relation in the dataset means changing the string here too.
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["HCL_CODE_HCL_CODE_FK"], true);
                    result = (result + this._hCL_CODETableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._lOCALISED_STRING1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.LOCALISED_STRING1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // LOCALISED_STRING1 is sent after HCL_CODE and before GROUP_ANNOTATION. Its
                    // rows receive no ordering step, unlike the HCL_CODE rows just before it.
                    result = (result + this._lOCALISED_STRING1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._gROUP_ANNOTATIONTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.GROUP_ANNOTATION.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._gROUP_ANNOTATIONTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._nORMCOLUMN_TO_COLUMNTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.NORMCOLUMN_TO_COLUMN.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // NORMCOLUMN_TO_COLUMN is handled well before NORMTABLE_MAPPING and
                    // NORM_MAPPING, which come later in the sequence.
                    result = (result + this._nORMCOLUMN_TO_COLUMNTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRGANISATION_UNITTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.ORGANISATION_UNIT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // ORGANISATION_UNIT gets the same pre-Update step as HCL_CODE, with its own
                    // relation name. ORGANISATION_UNIT_SCHEME is visited separately, much further
                    // down.
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["FK_ORGANISATION_UNIT_ITEM"], true);
                    result = (result + this._oRGANISATION_UNITTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dIM_GROUP1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DIM_GROUP1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // DIM_GROUP1, DESC_SOURCE1, DB_VERSION and TEXT_FORMAT1 follow the plain
                    // pattern. Each one that has a null adapter adds nothing and leaves its rows
                    // marked.
                    result = (result + this._dIM_GROUP1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dESC_SOURCE1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DESC_SOURCE1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._dESC_SOURCE1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dB_VERSIONTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DB_VERSION.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._dB_VERSIONTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._tEXT_FORMAT1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.TEXT_FORMAT1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._tEXT_FORMAT1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._tRANSCODING_CODELIST1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_CODELIST1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // TRANSCODING_CODELIST1 is the first of several transcoding tables.
                    // TRANSCODING_RULE_DSD_CODE1, TRANSCODING_RULE_LOCAL_CODE1,
                    // TRANSCODING_SCRIPT1, TRANSCODING_RULE1 and TRANSCODING1 follow in that
                    // order.
                    result = (result + this._tRANSCODING_CODELIST1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dATAPROVIDERTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DATAPROVIDER.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // DATAPROVIDER is sent before DATAPROVIDER_SCHEME, and DATACONSUMER further on
                    // likewise precedes DATACONSUMER_SCHEME.
                    result = (result + this._dATAPROVIDERTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dATAFLOW_USERTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DATAFLOW_USER.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._dATAFLOW_USERTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._tIME_TRANSCODINGTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.TIME_TRANSCODING.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // TIME_TRANSCODING and ITEM_ANNOTATION are sent here. ITEM1 comes near the
                    // end, so any ITEM1 row deleted in the same save is removed only after these.
                    result = (result + this._tIME_TRANSCODINGTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._iTEM_ANNOTATIONTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.ITEM_ANNOTATION.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._iTEM_ANNOTATIONTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dATAFLOW_DATASETTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DATAFLOW_DATASET.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // DATAFLOW_DATASET precedes both DATAFLOW1 and DATASET1. Rows deleted from all
                    // three in one save go out in that order, each table in its own Update call.
                    result = (result + this._dATAFLOW_DATASETTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._tRANSCODING_RULE_DSD_CODE1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_RULE_DSD_CODE1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._tRANSCODING_RULE_DSD_CODE1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cUBE_REGION_VALUETableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CUBE_REGION_VALUE.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // CUBE_REGION_VALUE is handled first, CUBE_REGION_KEY_VALUE later, and
                    // CUBE_REGION after both.
                    result = (result + this._cUBE_REGION_VALUETableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_RULE_LOCAL_CODE1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dATACONSUMERTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DATACONSUMER.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._dATACONSUMERTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._tRANSCODING_SCRIPT1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_SCRIPT1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._tRANSCODING_SCRIPT1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._lOCAL_CODE1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.LOCAL_CODE1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // LOCAL_CODE1, LOCAL_TABLE1 and NORMTABLE_MAPPING run consecutively, while
                    // LOCAL_COLUMN1 is visited only after HLEVEL and TRANSCODING_RULE1.
                    result = (result + this._lOCAL_CODE1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._lOCAL_TABLE1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.LOCAL_TABLE1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._lOCAL_TABLE1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._nORMTABLE_MAPPINGTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.NORMTABLE_MAPPING.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._nORMTABLE_MAPPINGTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRGANISATION_UNIT_SCHEMETableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.ORGANISATION_UNIT_SCHEME.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // ORGANISATION_UNIT_SCHEME follows ORGANISATION_UNIT, and STRUCTURE_MAP
                    // precedes STRUCTURE_SET further down.
                    result = (result + this._oRGANISATION_UNIT_SCHEMETableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._sTRUCTURE_MAPTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.STRUCTURE_MAP.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._sTRUCTURE_MAPTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._hLEVELTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.HLEVEL.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // HLEVEL rows get the same SortSelfReferenceRows step before Update, with
                    // their own relation name. HIERARCHY, which appears much later, gets no such
                    // step.
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["LEVEL_LEVEL_FK"], true);
                    result = (result + this._hLEVELTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._tRANSCODING_RULE1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.TRANSCODING_RULE1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._tRANSCODING_RULE1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._lOCAL_COLUMN1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.LOCAL_COLUMN1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // LOCAL_COLUMN1 and COMPONENT1 keep the plain pattern. An exception from
                    // either stops the method with every table above already written.
                    result = (result + this._lOCAL_COLUMN1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cOMPONENT1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.COMPONENT1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cOMPONENT1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dATAPROVIDER_SCHEMETableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DATAPROVIDER_SCHEME.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._dATAPROVIDER_SCHEMETableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cODELIST_MAPTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CODELIST_MAP.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // CODELIST_MAP precedes CODELIST1, and ANNOTATION and AGENCY_SCHEME come next,
                    // each sent only after all the annotation link tables above.
                    result = (result + this._cODELIST_MAPTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._aNNOTATIONTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.ANNOTATION.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._aNNOTATIONTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._aGENCY_SCHEMETableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.AGENCY_SCHEME.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._aGENCY_SCHEMETableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dSD_CODE1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DSD_CODE1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // DSD_CODE1 rows go through SortSelfReferenceRows before Update, with their
                    // own relation name. DSD1 is visited near the very end of the sequence.
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["FK_DSD_CODE_DSD_CODE"], true);
                    result = (result + this._dSD_CODE1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cATEGORY1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CATEGORY1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // CATEGORY1 gets the same pre-Update ordering step with its own relation.
                    // CATEGORY_SCHEME1 follows a few blocks later.
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["FK_CATEGORY_CATEGORY1"], true);
                    result = (result + this._cATEGORY1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dSD_GROUP1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DSD_GROUP1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // DSD_GROUP1, DATACONSUMER_SCHEME, ENUMERATIONS1, CONTACT and
                    // CUBE_REGION_KEY_VALUE all use the plain select, update and append steps.
                    result = (result + this._dSD_GROUP1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dATACONSUMER_SCHEMETableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DATACONSUMER_SCHEME.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._dATACONSUMER_SCHEMETableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._eNUMERATIONS1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.ENUMERATIONS1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._eNUMERATIONS1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cONTACTTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CONTACT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cONTACTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cUBE_REGION_KEY_VALUETableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CUBE_REGION_KEY_VALUE.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cUBE_REGION_KEY_VALUETableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cONCEPT1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CONCEPT1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // CONCEPT1 is the last table given the SortSelfReferenceRows step.
                    // CONCEPT_SCHEME1 is visited later.
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["FK_CONCEPT_ITEM"], true);
                    result = (result + this._cONCEPT1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cODELIST1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CODELIST1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cODELIST1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cATEGORY_SCHEME1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CATEGORY_SCHEME1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cATEGORY_SCHEME1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cUBE_REGIONTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CUBE_REGION.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // CUBE_REGION, TRANSCODING1, DATASET_COLUMN1 and STRUCTURE_SET are each sent
                    // after the tables listed above that share their name prefix.
                    result = (result + this._cUBE_REGIONTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._tRANSCODING1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.TRANSCODING1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._tRANSCODING1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dATASET_COLUMN1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DATASET_COLUMN1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._dATASET_COLUMN1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._sTRUCTURE_SETTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.STRUCTURE_SET.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._sTRUCTURE_SETTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._hIERARCHYTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.HIERARCHY.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._hIERARCHYTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._pARTYTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.PARTY.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // PARTY, NORM_MAPPING, CONTENT_CONSTRAINT and CONCEPT_SCHEME1 are sent in that
                    // order. Any one of them that has no deleted rows is skipped without a
                    // database call.
                    result = (result + this._pARTYTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._nORM_MAPPINGTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.NORM_MAPPING.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._nORM_MAPPINGTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cONTENT_CONSTRAINTTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CONTENT_CONSTRAINT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cONTENT_CONSTRAINTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cONCEPT_SCHEME1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.CONCEPT_SCHEME1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cONCEPT_SCHEME1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._hEADERTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.HEADER.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // HEADER and HCL are sent here, after HEADER_LOCALISED_STRING and HCL_CODE,
                    // whose blocks appear earlier.
                    result = (result + this._hEADERTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._hCLTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.HCL.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._hCLTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cOMPONENT_MAPPING1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.COMPONENT_MAPPING1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._cOMPONENT_MAPPING1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._iTEM1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.ITEM1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // ITEM1, DATAFLOW1, DSD1 and MAPPING_SET1 are among the last tables visited.
                    // An exception here leaves almost every other table's deletions already sent.
                    result = (result + this._iTEM1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dATAFLOW1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DATAFLOW1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._dATAFLOW1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dSD1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DSD1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._dSD1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mAPPING_SET1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.MAPPING_SET1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._mAPPING_SET1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._aRTEFACT2TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.ARTEFACT2.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // ARTEFACT2, DATASET1 and DB_CONNECTION1 follow the tables that share their
                    // names' prefixes, near the end of the sequence.
                    result = (result + this._aRTEFACT2TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dATASET1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DATASET1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._dATASET1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dB_CONNECTION1TableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.DB_CONNECTION1.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    result = (result + this._dB_CONNECTION1TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mA_USERTableAdapter != null))
            {
                global::System.Data.DataRow[] updatedRows = dataSet.MA_USER.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null)
                            && (0 < updatedRows.Length)))
                {
                    // MA_USER is the last table visited, so its deleted rows are sent only after
                    // every other table's deletions have completed without an exception.
                    result = (result + this._mA_USERTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // The total covers only tables whose adapter was set and that had deleted rows. Tables
            // skipped for either reason contribute 0, so a return of 0 does not tell the caller
            // which case occurred.
            return result;
        }
    }
}
#pragma warning restore 1591

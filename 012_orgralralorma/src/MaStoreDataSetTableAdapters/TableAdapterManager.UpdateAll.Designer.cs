namespace org.ralralor.ma.MaStoreDataSetTableAdapters {
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerDesigner, Microsoft.VSD" +
        "esigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapterManager")]
    public partial class TableAdapterManager : global::System.ComponentModel.Component {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public virtual int UpdateAll(MaStoreDataSet dataSet) {
            if ((dataSet == null)) {
                throw new global::System.ArgumentNullException("dataSet");
            }
            if ((dataSet.HasChanges() == false)) {
                return 0;
            }
            if (((this._aGENCYTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._aGENCYTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._aGENCY_SCHEMETableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._aGENCY_SCHEMETableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._aNNOTATIONTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._aNNOTATIONTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._aNNOTATION_TEXTTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._aNNOTATION_TEXTTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._aRTEFACT2TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._aRTEFACT2TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._aRTEFACT_ANNOTATIONTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._aRTEFACT_ANNOTATIONTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._aTT_GROUP1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._aTT_GROUP1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._aTT_MEASURETableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._aTT_MEASURETableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._aTTR_DIMSTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._aTTR_DIMSTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cATEGORISATIONTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cATEGORISATIONTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cATEGORY1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cATEGORY1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cATEGORY_DATASETTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cATEGORY_DATASETTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cATEGORY_DB_CONNECTIONTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cATEGORY_DB_CONNECTIONTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cATEGORY_SCHEME1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cATEGORY_SCHEME1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cATEGORY_USERTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cATEGORY_USERTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cODE_MAPTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cODE_MAPTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cODELIST1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cODELIST1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cODELIST_MAPTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cODELIST_MAPTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cOM_COL_MAPPING_COLUMN1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cOM_COL_MAPPING_COLUMN1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cOM_COL_MAPPING_COMPONENT1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cOM_COL_MAPPING_COMPONENT1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cOMPONENT1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cOMPONENT1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cOMPONENT_ANNOTATIONTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cOMPONENT_ANNOTATIONTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cOMPONENT_MAPTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cOMPONENT_MAPTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cOMPONENT_MAPPING1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cOMPONENT_MAPPING1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cONCEPT1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cONCEPT1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cONCEPT_SCHEME1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cONCEPT_SCHEME1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cONNECTION_CATEGORY1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cONNECTION_CATEGORY1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cONTACTTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cONTACTTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cONTACT_DETAILTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cONTACT_DETAILTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cONTENT_CONSTRAINTTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cONTENT_CONSTRAINTTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cUBE_REGIONTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cUBE_REGIONTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cUBE_REGION_KEY_VALUETableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cUBE_REGION_KEY_VALUETableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._cUBE_REGION_VALUETableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._cUBE_REGION_VALUETableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dATACONSUMERTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dATACONSUMERTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dATACONSUMER_SCHEMETableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dATACONSUMER_SCHEMETableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dATAFLOW1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dATAFLOW1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dATAFLOW_DATASETTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dATAFLOW_DATASETTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dATAFLOW_DB_CONNECTIONTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dATAFLOW_DB_CONNECTIONTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dATAFLOW_USERTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dATAFLOW_USERTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dATAPROVIDERTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dATAPROVIDERTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dATAPROVIDER_SCHEMETableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dATAPROVIDER_SCHEMETableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dATASET1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dATASET1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dATASET_COLUMN1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dATASET_COLUMN1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dB_CONNECTION1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dB_CONNECTION1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dB_VERSIONTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dB_VERSIONTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dESC_SOURCE1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dESC_SOURCE1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dIM_GROUP1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dIM_GROUP1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dSD1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dSD1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dSD_CODE1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dSD_CODE1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._dSD_GROUP1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._dSD_GROUP1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._eNUMERATIONS1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._eNUMERATIONS1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._gROUP_ANNOTATIONTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._gROUP_ANNOTATIONTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._hCLTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._hCLTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._hCL_CODETableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._hCL_CODETableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._hEADERTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._hEADERTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._hEADER_LOCALISED_STRINGTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._hEADER_LOCALISED_STRINGTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._hIERARCHYTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._hIERARCHYTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._hLEVELTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._hLEVELTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._iTEM1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._iTEM1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._iTEM_ANNOTATIONTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._iTEM_ANNOTATIONTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._lOCAL_CODE1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._lOCAL_CODE1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._lOCAL_COLUMN1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._lOCAL_COLUMN1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._lOCAL_TABLE1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._lOCAL_TABLE1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._lOCALISED_STRING1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._lOCALISED_STRING1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._mA_USERTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._mA_USERTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._mAPPING_SET1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._mAPPING_SET1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._nORM_MAPPINGTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._nORM_MAPPINGTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._nORMCOLUMN_TO_COLUMNTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._nORMCOLUMN_TO_COLUMNTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._nORMTABLE_MAPPINGTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._nORMTABLE_MAPPINGTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._oRGANISATION_UNITTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._oRGANISATION_UNITTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._oRGANISATION_UNIT_SCHEMETableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._oRGANISATION_UNIT_SCHEMETableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._pARTYTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._pARTYTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._sTRUCTURE_MAPTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._sTRUCTURE_MAPTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._sTRUCTURE_SETTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._sTRUCTURE_SETTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._tEXT_FORMAT1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._tEXT_FORMAT1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._tIME_TRANSCODINGTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._tIME_TRANSCODINGTableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._tRANSCODING1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._tRANSCODING1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._tRANSCODING_CODELIST1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._tRANSCODING_CODELIST1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._tRANSCODING_RULE1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._tRANSCODING_RULE1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._tRANSCODING_RULE_DSD_CODE1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._tRANSCODING_RULE_DSD_CODE1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            if (((this._tRANSCODING_SCRIPT1TableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._tRANSCODING_SCRIPT1TableAdapter.Connection) == false))) {
                throw new global::System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connecti" +
                        "on string.");
            }
            System.Data.IDbConnection workConnection = this.Connection;
            if ((workConnection == null)) {
                throw new global::System.ApplicationException("TableAdapterManager contains no connection information. Set each TableAdapt" +
                        "erManager TableAdapter property to a valid TableAdapter instance.");
            }
            bool workConnOpened = false;
            if (((workConnection.State & System.Data.ConnectionState.Broken) 
                        == System.Data.ConnectionState.Broken)) {
                workConnection.Close();
            }
            if ((workConnection.State == System.Data.ConnectionState.Closed)) {
                workConnection.Open();
                workConnOpened = true;
            }
            System.Data.IDbTransaction workTransaction = workConnection.BeginTransaction();
            if ((workTransaction == null)) {
                throw new global::System.ApplicationException("The transaction cannot begin. The current data connection does not support t" +
                        "ransactions or the current state is not allowing the transaction to begin.");
            }
            global::System.Collections.Generic.List<System.Data.DataRow> allChangedRows = new global::System.Collections.Generic.List<System.Data.DataRow>();
            global::System.Collections.Generic.List<System.Data.DataRow> allAddedRows = new global::System.Collections.Generic.List<System.Data.DataRow>();
            global::System.Collections.Generic.List<System.Data.Common.DataAdapter> adaptersWithAcceptChangesDuringUpdate = new global::System.Collections.Generic.List<System.Data.Common.DataAdapter>();
            global::System.Collections.Generic.Dictionary<object, System.Data.IDbConnection> revertConnections = new global::System.Collections.Generic.Dictionary<object, System.Data.IDbConnection>();
            int result = 0;
            System.Data.DataSet backupDataSet = null;
            if (this.BackupDataSetBeforeUpdate) {
                backupDataSet = new System.Data.DataSet();
                backupDataSet.Merge(dataSet);
            }
            try {
                // ---- Prepare for update -----------
                //
                if ((this._aGENCYTableAdapter != null)) {
                    revertConnections.Add(this._aGENCYTableAdapter, this._aGENCYTableAdapter.Connection);
                    this._aGENCYTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._aGENCYTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._aGENCYTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._aGENCYTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._aGENCYTableAdapter.Adapter);
                    }
                }
                if ((this._aGENCY_SCHEMETableAdapter != null)) {
                    revertConnections.Add(this._aGENCY_SCHEMETableAdapter, this._aGENCY_SCHEMETableAdapter.Connection);
                    this._aGENCY_SCHEMETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._aGENCY_SCHEMETableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._aGENCY_SCHEMETableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._aGENCY_SCHEMETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._aGENCY_SCHEMETableAdapter.Adapter);
                    }
                }
                if ((this._aNNOTATIONTableAdapter != null)) {
                    revertConnections.Add(this._aNNOTATIONTableAdapter, this._aNNOTATIONTableAdapter.Connection);
                    this._aNNOTATIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._aNNOTATIONTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._aNNOTATIONTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._aNNOTATIONTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._aNNOTATIONTableAdapter.Adapter);
                    }
                }
                if ((this._aNNOTATION_TEXTTableAdapter != null)) {
                    revertConnections.Add(this._aNNOTATION_TEXTTableAdapter, this._aNNOTATION_TEXTTableAdapter.Connection);
                    this._aNNOTATION_TEXTTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._aNNOTATION_TEXTTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._aNNOTATION_TEXTTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._aNNOTATION_TEXTTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._aNNOTATION_TEXTTableAdapter.Adapter);
                    }
                }
                if ((this._aRTEFACT2TableAdapter != null)) {
                    revertConnections.Add(this._aRTEFACT2TableAdapter, this._aRTEFACT2TableAdapter.Connection);
                    this._aRTEFACT2TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._aRTEFACT2TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._aRTEFACT2TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._aRTEFACT2TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._aRTEFACT2TableAdapter.Adapter);
                    }
                }
                if ((this._aRTEFACT_ANNOTATIONTableAdapter != null)) {
                    revertConnections.Add(this._aRTEFACT_ANNOTATIONTableAdapter, this._aRTEFACT_ANNOTATIONTableAdapter.Connection);
                    this._aRTEFACT_ANNOTATIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._aRTEFACT_ANNOTATIONTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._aRTEFACT_ANNOTATIONTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._aRTEFACT_ANNOTATIONTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._aRTEFACT_ANNOTATIONTableAdapter.Adapter);
                    }
                }
                if ((this._aTT_GROUP1TableAdapter != null)) {
                    revertConnections.Add(this._aTT_GROUP1TableAdapter, this._aTT_GROUP1TableAdapter.Connection);
                    this._aTT_GROUP1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._aTT_GROUP1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._aTT_GROUP1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._aTT_GROUP1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._aTT_GROUP1TableAdapter.Adapter);
                    }
                }
                if ((this._aTT_MEASURETableAdapter != null)) {
                    revertConnections.Add(this._aTT_MEASURETableAdapter, this._aTT_MEASURETableAdapter.Connection);
                    this._aTT_MEASURETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._aTT_MEASURETableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._aTT_MEASURETableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._aTT_MEASURETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._aTT_MEASURETableAdapter.Adapter);
                    }
                }
                if ((this._aTTR_DIMSTableAdapter != null)) {
                    revertConnections.Add(this._aTTR_DIMSTableAdapter, this._aTTR_DIMSTableAdapter.Connection);
                    this._aTTR_DIMSTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._aTTR_DIMSTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._aTTR_DIMSTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._aTTR_DIMSTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._aTTR_DIMSTableAdapter.Adapter);
                    }
                }
                if ((this._cATEGORISATIONTableAdapter != null)) {
                    revertConnections.Add(this._cATEGORISATIONTableAdapter, this._cATEGORISATIONTableAdapter.Connection);
                    this._cATEGORISATIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cATEGORISATIONTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cATEGORISATIONTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cATEGORISATIONTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cATEGORISATIONTableAdapter.Adapter);
                    }
                }
                if ((this._cATEGORY1TableAdapter != null)) {
                    revertConnections.Add(this._cATEGORY1TableAdapter, this._cATEGORY1TableAdapter.Connection);
                    this._cATEGORY1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cATEGORY1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cATEGORY1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cATEGORY1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cATEGORY1TableAdapter.Adapter);
                    }
                }
                if ((this._cATEGORY_DATASETTableAdapter != null)) {
                    revertConnections.Add(this._cATEGORY_DATASETTableAdapter, this._cATEGORY_DATASETTableAdapter.Connection);
                    this._cATEGORY_DATASETTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cATEGORY_DATASETTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cATEGORY_DATASETTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cATEGORY_DATASETTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cATEGORY_DATASETTableAdapter.Adapter);
                    }
                }
                if ((this._cATEGORY_DB_CONNECTIONTableAdapter != null)) {
                    revertConnections.Add(this._cATEGORY_DB_CONNECTIONTableAdapter, this._cATEGORY_DB_CONNECTIONTableAdapter.Connection);
                    this._cATEGORY_DB_CONNECTIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cATEGORY_DB_CONNECTIONTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cATEGORY_DB_CONNECTIONTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cATEGORY_DB_CONNECTIONTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cATEGORY_DB_CONNECTIONTableAdapter.Adapter);
                    }
                }
                if ((this._cATEGORY_SCHEME1TableAdapter != null)) {
                    revertConnections.Add(this._cATEGORY_SCHEME1TableAdapter, this._cATEGORY_SCHEME1TableAdapter.Connection);
                    this._cATEGORY_SCHEME1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cATEGORY_SCHEME1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cATEGORY_SCHEME1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cATEGORY_SCHEME1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cATEGORY_SCHEME1TableAdapter.Adapter);
                    }
                }
                if ((this._cATEGORY_USERTableAdapter != null)) {
                    revertConnections.Add(this._cATEGORY_USERTableAdapter, this._cATEGORY_USERTableAdapter.Connection);
                    this._cATEGORY_USERTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cATEGORY_USERTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cATEGORY_USERTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cATEGORY_USERTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cATEGORY_USERTableAdapter.Adapter);
                    }
                }
                if ((this._cODE_MAPTableAdapter != null)) {
                    revertConnections.Add(this._cODE_MAPTableAdapter, this._cODE_MAPTableAdapter.Connection);
                    this._cODE_MAPTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cODE_MAPTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cODE_MAPTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cODE_MAPTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cODE_MAPTableAdapter.Adapter);
                    }
                }
                if ((this._cODELIST1TableAdapter != null)) {
                    revertConnections.Add(this._cODELIST1TableAdapter, this._cODELIST1TableAdapter.Connection);
                    this._cODELIST1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cODELIST1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cODELIST1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cODELIST1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cODELIST1TableAdapter.Adapter);
                    }
                }
                if ((this._cODELIST_MAPTableAdapter != null)) {
                    revertConnections.Add(this._cODELIST_MAPTableAdapter, this._cODELIST_MAPTableAdapter.Connection);
                    this._cODELIST_MAPTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cODELIST_MAPTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cODELIST_MAPTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cODELIST_MAPTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cODELIST_MAPTableAdapter.Adapter);
                    }
                }
                if ((this._cOM_COL_MAPPING_COLUMN1TableAdapter != null)) {
                    revertConnections.Add(this._cOM_COL_MAPPING_COLUMN1TableAdapter, this._cOM_COL_MAPPING_COLUMN1TableAdapter.Connection);
                    this._cOM_COL_MAPPING_COLUMN1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cOM_COL_MAPPING_COLUMN1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cOM_COL_MAPPING_COLUMN1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cOM_COL_MAPPING_COLUMN1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cOM_COL_MAPPING_COLUMN1TableAdapter.Adapter);
                    }
                }
                if ((this._cOM_COL_MAPPING_COMPONENT1TableAdapter != null)) {
                    revertConnections.Add(this._cOM_COL_MAPPING_COMPONENT1TableAdapter, this._cOM_COL_MAPPING_COMPONENT1TableAdapter.Connection);
                    this._cOM_COL_MAPPING_COMPONENT1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cOM_COL_MAPPING_COMPONENT1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cOM_COL_MAPPING_COMPONENT1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cOM_COL_MAPPING_COMPONENT1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cOM_COL_MAPPING_COMPONENT1TableAdapter.Adapter);
                    }
                }
                if ((this._cOMPONENT1TableAdapter != null)) {
                    revertConnections.Add(this._cOMPONENT1TableAdapter, this._cOMPONENT1TableAdapter.Connection);
                    this._cOMPONENT1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cOMPONENT1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cOMPONENT1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cOMPONENT1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cOMPONENT1TableAdapter.Adapter);
                    }
                }
                if ((this._cOMPONENT_ANNOTATIONTableAdapter != null)) {
                    revertConnections.Add(this._cOMPONENT_ANNOTATIONTableAdapter, this._cOMPONENT_ANNOTATIONTableAdapter.Connection);
                    this._cOMPONENT_ANNOTATIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cOMPONENT_ANNOTATIONTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cOMPONENT_ANNOTATIONTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cOMPONENT_ANNOTATIONTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cOMPONENT_ANNOTATIONTableAdapter.Adapter);
                    }
                }
                if ((this._cOMPONENT_MAPTableAdapter != null)) {
                    revertConnections.Add(this._cOMPONENT_MAPTableAdapter, this._cOMPONENT_MAPTableAdapter.Connection);
                    this._cOMPONENT_MAPTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cOMPONENT_MAPTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cOMPONENT_MAPTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cOMPONENT_MAPTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cOMPONENT_MAPTableAdapter.Adapter);
                    }
                }
                if ((this._cOMPONENT_MAPPING1TableAdapter != null)) {
                    revertConnections.Add(this._cOMPONENT_MAPPING1TableAdapter, this._cOMPONENT_MAPPING1TableAdapter.Connection);
                    this._cOMPONENT_MAPPING1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cOMPONENT_MAPPING1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cOMPONENT_MAPPING1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cOMPONENT_MAPPING1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cOMPONENT_MAPPING1TableAdapter.Adapter);
                    }
                }
                if ((this._cONCEPT1TableAdapter != null)) {
                    revertConnections.Add(this._cONCEPT1TableAdapter, this._cONCEPT1TableAdapter.Connection);
                    this._cONCEPT1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cONCEPT1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cONCEPT1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cONCEPT1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cONCEPT1TableAdapter.Adapter);
                    }
                }
                if ((this._cONCEPT_SCHEME1TableAdapter != null)) {
                    revertConnections.Add(this._cONCEPT_SCHEME1TableAdapter, this._cONCEPT_SCHEME1TableAdapter.Connection);
                    this._cONCEPT_SCHEME1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cONCEPT_SCHEME1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cONCEPT_SCHEME1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cONCEPT_SCHEME1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cONCEPT_SCHEME1TableAdapter.Adapter);
                    }
                }
                if ((this._cONNECTION_CATEGORY1TableAdapter != null)) {
                    revertConnections.Add(this._cONNECTION_CATEGORY1TableAdapter, this._cONNECTION_CATEGORY1TableAdapter.Connection);
                    this._cONNECTION_CATEGORY1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cONNECTION_CATEGORY1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cONNECTION_CATEGORY1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cONNECTION_CATEGORY1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cONNECTION_CATEGORY1TableAdapter.Adapter);
                    }
                }
                if ((this._cONTACTTableAdapter != null)) {
                    revertConnections.Add(this._cONTACTTableAdapter, this._cONTACTTableAdapter.Connection);
                    this._cONTACTTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cONTACTTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cONTACTTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cONTACTTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cONTACTTableAdapter.Adapter);
                    }
                }
                if ((this._cONTACT_DETAILTableAdapter != null)) {
                    revertConnections.Add(this._cONTACT_DETAILTableAdapter, this._cONTACT_DETAILTableAdapter.Connection);
                    this._cONTACT_DETAILTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cONTACT_DETAILTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cONTACT_DETAILTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cONTACT_DETAILTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cONTACT_DETAILTableAdapter.Adapter);
                    }
                }
                if ((this._cONTENT_CONSTRAINTTableAdapter != null)) {
                    revertConnections.Add(this._cONTENT_CONSTRAINTTableAdapter, this._cONTENT_CONSTRAINTTableAdapter.Connection);
                    this._cONTENT_CONSTRAINTTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cONTENT_CONSTRAINTTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cONTENT_CONSTRAINTTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cONTENT_CONSTRAINTTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cONTENT_CONSTRAINTTableAdapter.Adapter);
                    }
                }
                if ((this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter != null)) {
                    revertConnections.Add(this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter, this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter.Connection);
                    this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter.Adapter);
                    }
                }
                if ((this._cUBE_REGIONTableAdapter != null)) {
                    revertConnections.Add(this._cUBE_REGIONTableAdapter, this._cUBE_REGIONTableAdapter.Connection);
                    this._cUBE_REGIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cUBE_REGIONTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cUBE_REGIONTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cUBE_REGIONTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cUBE_REGIONTableAdapter.Adapter);
                    }
                }
                if ((this._cUBE_REGION_KEY_VALUETableAdapter != null)) {
                    revertConnections.Add(this._cUBE_REGION_KEY_VALUETableAdapter, this._cUBE_REGION_KEY_VALUETableAdapter.Connection);
                    this._cUBE_REGION_KEY_VALUETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cUBE_REGION_KEY_VALUETableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cUBE_REGION_KEY_VALUETableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cUBE_REGION_KEY_VALUETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cUBE_REGION_KEY_VALUETableAdapter.Adapter);
                    }
                }
                if ((this._cUBE_REGION_VALUETableAdapter != null)) {
                    revertConnections.Add(this._cUBE_REGION_VALUETableAdapter, this._cUBE_REGION_VALUETableAdapter.Connection);
                    this._cUBE_REGION_VALUETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._cUBE_REGION_VALUETableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._cUBE_REGION_VALUETableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._cUBE_REGION_VALUETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._cUBE_REGION_VALUETableAdapter.Adapter);
                    }
                }
                if ((this._dATACONSUMERTableAdapter != null)) {
                    revertConnections.Add(this._dATACONSUMERTableAdapter, this._dATACONSUMERTableAdapter.Connection);
                    this._dATACONSUMERTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dATACONSUMERTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dATACONSUMERTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dATACONSUMERTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dATACONSUMERTableAdapter.Adapter);
                    }
                }
                if ((this._dATACONSUMER_SCHEMETableAdapter != null)) {
                    revertConnections.Add(this._dATACONSUMER_SCHEMETableAdapter, this._dATACONSUMER_SCHEMETableAdapter.Connection);
                    this._dATACONSUMER_SCHEMETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dATACONSUMER_SCHEMETableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dATACONSUMER_SCHEMETableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dATACONSUMER_SCHEMETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dATACONSUMER_SCHEMETableAdapter.Adapter);
                    }
                }
                if ((this._dATAFLOW1TableAdapter != null)) {
                    revertConnections.Add(this._dATAFLOW1TableAdapter, this._dATAFLOW1TableAdapter.Connection);
                    this._dATAFLOW1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dATAFLOW1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dATAFLOW1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dATAFLOW1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dATAFLOW1TableAdapter.Adapter);
                    }
                }
                if ((this._dATAFLOW_DATASETTableAdapter != null)) {
                    revertConnections.Add(this._dATAFLOW_DATASETTableAdapter, this._dATAFLOW_DATASETTableAdapter.Connection);
                    this._dATAFLOW_DATASETTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dATAFLOW_DATASETTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dATAFLOW_DATASETTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dATAFLOW_DATASETTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dATAFLOW_DATASETTableAdapter.Adapter);
                    }
                }
                if ((this._dATAFLOW_DB_CONNECTIONTableAdapter != null)) {
                    revertConnections.Add(this._dATAFLOW_DB_CONNECTIONTableAdapter, this._dATAFLOW_DB_CONNECTIONTableAdapter.Connection);
                    this._dATAFLOW_DB_CONNECTIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dATAFLOW_DB_CONNECTIONTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dATAFLOW_DB_CONNECTIONTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dATAFLOW_DB_CONNECTIONTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dATAFLOW_DB_CONNECTIONTableAdapter.Adapter);
                    }
                }
                if ((this._dATAFLOW_USERTableAdapter != null)) {
                    revertConnections.Add(this._dATAFLOW_USERTableAdapter, this._dATAFLOW_USERTableAdapter.Connection);
                    this._dATAFLOW_USERTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dATAFLOW_USERTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dATAFLOW_USERTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dATAFLOW_USERTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dATAFLOW_USERTableAdapter.Adapter);
                    }
                }
                if ((this._dATAPROVIDERTableAdapter != null)) {
                    revertConnections.Add(this._dATAPROVIDERTableAdapter, this._dATAPROVIDERTableAdapter.Connection);
                    this._dATAPROVIDERTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dATAPROVIDERTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dATAPROVIDERTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dATAPROVIDERTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dATAPROVIDERTableAdapter.Adapter);
                    }
                }
                if ((this._dATAPROVIDER_SCHEMETableAdapter != null)) {
                    revertConnections.Add(this._dATAPROVIDER_SCHEMETableAdapter, this._dATAPROVIDER_SCHEMETableAdapter.Connection);
                    this._dATAPROVIDER_SCHEMETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dATAPROVIDER_SCHEMETableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dATAPROVIDER_SCHEMETableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dATAPROVIDER_SCHEMETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dATAPROVIDER_SCHEMETableAdapter.Adapter);
                    }
                }
                if ((this._dATASET1TableAdapter != null)) {
                    revertConnections.Add(this._dATASET1TableAdapter, this._dATASET1TableAdapter.Connection);
                    this._dATASET1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dATASET1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dATASET1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dATASET1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dATASET1TableAdapter.Adapter);
                    }
                }
                if ((this._dATASET_COLUMN1TableAdapter != null)) {
                    revertConnections.Add(this._dATASET_COLUMN1TableAdapter, this._dATASET_COLUMN1TableAdapter.Connection);
                    this._dATASET_COLUMN1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dATASET_COLUMN1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dATASET_COLUMN1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dATASET_COLUMN1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dATASET_COLUMN1TableAdapter.Adapter);
                    }
                }
                if ((this._dB_CONNECTION1TableAdapter != null)) {
                    revertConnections.Add(this._dB_CONNECTION1TableAdapter, this._dB_CONNECTION1TableAdapter.Connection);
                    this._dB_CONNECTION1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dB_CONNECTION1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dB_CONNECTION1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dB_CONNECTION1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dB_CONNECTION1TableAdapter.Adapter);
                    }
                }
                if ((this._dB_VERSIONTableAdapter != null)) {
                    revertConnections.Add(this._dB_VERSIONTableAdapter, this._dB_VERSIONTableAdapter.Connection);
                    this._dB_VERSIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dB_VERSIONTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dB_VERSIONTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dB_VERSIONTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dB_VERSIONTableAdapter.Adapter);
                    }
                }
                if ((this._dESC_SOURCE1TableAdapter != null)) {
                    revertConnections.Add(this._dESC_SOURCE1TableAdapter, this._dESC_SOURCE1TableAdapter.Connection);
                    this._dESC_SOURCE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dESC_SOURCE1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dESC_SOURCE1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dESC_SOURCE1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dESC_SOURCE1TableAdapter.Adapter);
                    }
                }
                if ((this._dIM_GROUP1TableAdapter != null)) {
                    revertConnections.Add(this._dIM_GROUP1TableAdapter, this._dIM_GROUP1TableAdapter.Connection);
                    this._dIM_GROUP1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dIM_GROUP1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dIM_GROUP1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dIM_GROUP1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dIM_GROUP1TableAdapter.Adapter);
                    }
                }
                if ((this._dSD1TableAdapter != null)) {
                    revertConnections.Add(this._dSD1TableAdapter, this._dSD1TableAdapter.Connection);
                    this._dSD1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dSD1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dSD1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dSD1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dSD1TableAdapter.Adapter);
                    }
                }
                if ((this._dSD_CODE1TableAdapter != null)) {
                    revertConnections.Add(this._dSD_CODE1TableAdapter, this._dSD_CODE1TableAdapter.Connection);
                    this._dSD_CODE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dSD_CODE1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dSD_CODE1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dSD_CODE1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dSD_CODE1TableAdapter.Adapter);
                    }
                }
                if ((this._dSD_GROUP1TableAdapter != null)) {
                    revertConnections.Add(this._dSD_GROUP1TableAdapter, this._dSD_GROUP1TableAdapter.Connection);
                    this._dSD_GROUP1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._dSD_GROUP1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._dSD_GROUP1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._dSD_GROUP1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._dSD_GROUP1TableAdapter.Adapter);
                    }
                }
                if ((this._eNUMERATIONS1TableAdapter != null)) {
                    revertConnections.Add(this._eNUMERATIONS1TableAdapter, this._eNUMERATIONS1TableAdapter.Connection);
                    this._eNUMERATIONS1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._eNUMERATIONS1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._eNUMERATIONS1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._eNUMERATIONS1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._eNUMERATIONS1TableAdapter.Adapter);
                    }
                }
                if ((this._gROUP_ANNOTATIONTableAdapter != null)) {
                    revertConnections.Add(this._gROUP_ANNOTATIONTableAdapter, this._gROUP_ANNOTATIONTableAdapter.Connection);
                    this._gROUP_ANNOTATIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._gROUP_ANNOTATIONTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._gROUP_ANNOTATIONTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._gROUP_ANNOTATIONTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._gROUP_ANNOTATIONTableAdapter.Adapter);
                    }
                }
                if ((this._hCLTableAdapter != null)) {
                    revertConnections.Add(this._hCLTableAdapter, this._hCLTableAdapter.Connection);
                    this._hCLTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._hCLTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._hCLTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._hCLTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._hCLTableAdapter.Adapter);
                    }
                }
                if ((this._hCL_CODETableAdapter != null)) {
                    revertConnections.Add(this._hCL_CODETableAdapter, this._hCL_CODETableAdapter.Connection);
                    this._hCL_CODETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._hCL_CODETableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._hCL_CODETableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._hCL_CODETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._hCL_CODETableAdapter.Adapter);
                    }
                }
                if ((this._hEADERTableAdapter != null)) {
                    revertConnections.Add(this._hEADERTableAdapter, this._hEADERTableAdapter.Connection);
                    this._hEADERTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._hEADERTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._hEADERTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._hEADERTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._hEADERTableAdapter.Adapter);
                    }
                }
                if ((this._hEADER_LOCALISED_STRINGTableAdapter != null)) {
                    revertConnections.Add(this._hEADER_LOCALISED_STRINGTableAdapter, this._hEADER_LOCALISED_STRINGTableAdapter.Connection);
                    this._hEADER_LOCALISED_STRINGTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._hEADER_LOCALISED_STRINGTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._hEADER_LOCALISED_STRINGTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._hEADER_LOCALISED_STRINGTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._hEADER_LOCALISED_STRINGTableAdapter.Adapter);
                    }
                }
                if ((this._hIERARCHYTableAdapter != null)) {
                    revertConnections.Add(this._hIERARCHYTableAdapter, this._hIERARCHYTableAdapter.Connection);
                    this._hIERARCHYTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._hIERARCHYTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._hIERARCHYTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._hIERARCHYTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._hIERARCHYTableAdapter.Adapter);
                    }
                }
                if ((this._hLEVELTableAdapter != null)) {
                    revertConnections.Add(this._hLEVELTableAdapter, this._hLEVELTableAdapter.Connection);
                    this._hLEVELTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._hLEVELTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._hLEVELTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._hLEVELTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._hLEVELTableAdapter.Adapter);
                    }
                }
                if ((this._iTEM1TableAdapter != null)) {
                    revertConnections.Add(this._iTEM1TableAdapter, this._iTEM1TableAdapter.Connection);
                    this._iTEM1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._iTEM1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._iTEM1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._iTEM1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._iTEM1TableAdapter.Adapter);
                    }
                }
                if ((this._iTEM_ANNOTATIONTableAdapter != null)) {
                    revertConnections.Add(this._iTEM_ANNOTATIONTableAdapter, this._iTEM_ANNOTATIONTableAdapter.Connection);
                    this._iTEM_ANNOTATIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._iTEM_ANNOTATIONTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._iTEM_ANNOTATIONTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._iTEM_ANNOTATIONTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._iTEM_ANNOTATIONTableAdapter.Adapter);
                    }
                }
                if ((this._lOCAL_CODE1TableAdapter != null)) {
                    revertConnections.Add(this._lOCAL_CODE1TableAdapter, this._lOCAL_CODE1TableAdapter.Connection);
                    this._lOCAL_CODE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._lOCAL_CODE1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._lOCAL_CODE1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._lOCAL_CODE1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._lOCAL_CODE1TableAdapter.Adapter);
                    }
                }
                if ((this._lOCAL_COLUMN1TableAdapter != null)) {
                    revertConnections.Add(this._lOCAL_COLUMN1TableAdapter, this._lOCAL_COLUMN1TableAdapter.Connection);
                    this._lOCAL_COLUMN1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._lOCAL_COLUMN1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._lOCAL_COLUMN1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._lOCAL_COLUMN1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._lOCAL_COLUMN1TableAdapter.Adapter);
                    }
                }
                if ((this._lOCAL_TABLE1TableAdapter != null)) {
                    revertConnections.Add(this._lOCAL_TABLE1TableAdapter, this._lOCAL_TABLE1TableAdapter.Connection);
                    this._lOCAL_TABLE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._lOCAL_TABLE1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._lOCAL_TABLE1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._lOCAL_TABLE1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._lOCAL_TABLE1TableAdapter.Adapter);
                    }
                }
                if ((this._lOCALISED_STRING1TableAdapter != null)) {
                    revertConnections.Add(this._lOCALISED_STRING1TableAdapter, this._lOCALISED_STRING1TableAdapter.Connection);
                    this._lOCALISED_STRING1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._lOCALISED_STRING1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._lOCALISED_STRING1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._lOCALISED_STRING1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._lOCALISED_STRING1TableAdapter.Adapter);
                    }
                }
                if ((this._mA_USERTableAdapter != null)) {
                    revertConnections.Add(this._mA_USERTableAdapter, this._mA_USERTableAdapter.Connection);
                    this._mA_USERTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._mA_USERTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._mA_USERTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._mA_USERTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._mA_USERTableAdapter.Adapter);
                    }
                }
                if ((this._mAPPING_SET1TableAdapter != null)) {
                    revertConnections.Add(this._mAPPING_SET1TableAdapter, this._mAPPING_SET1TableAdapter.Connection);
                    this._mAPPING_SET1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._mAPPING_SET1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._mAPPING_SET1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._mAPPING_SET1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._mAPPING_SET1TableAdapter.Adapter);
                    }
                }
                if ((this._nORM_MAPPINGTableAdapter != null)) {
                    revertConnections.Add(this._nORM_MAPPINGTableAdapter, this._nORM_MAPPINGTableAdapter.Connection);
                    this._nORM_MAPPINGTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._nORM_MAPPINGTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._nORM_MAPPINGTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._nORM_MAPPINGTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._nORM_MAPPINGTableAdapter.Adapter);
                    }
                }
                if ((this._nORMCOLUMN_TO_COLUMNTableAdapter != null)) {
                    revertConnections.Add(this._nORMCOLUMN_TO_COLUMNTableAdapter, this._nORMCOLUMN_TO_COLUMNTableAdapter.Connection);
                    this._nORMCOLUMN_TO_COLUMNTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._nORMCOLUMN_TO_COLUMNTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._nORMCOLUMN_TO_COLUMNTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._nORMCOLUMN_TO_COLUMNTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._nORMCOLUMN_TO_COLUMNTableAdapter.Adapter);
                    }
                }
                if ((this._nORMTABLE_MAPPINGTableAdapter != null)) {
                    revertConnections.Add(this._nORMTABLE_MAPPINGTableAdapter, this._nORMTABLE_MAPPINGTableAdapter.Connection);
                    this._nORMTABLE_MAPPINGTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._nORMTABLE_MAPPINGTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._nORMTABLE_MAPPINGTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._nORMTABLE_MAPPINGTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._nORMTABLE_MAPPINGTableAdapter.Adapter);
                    }
                }
                if ((this._oRGANISATION_UNITTableAdapter != null)) {
                    revertConnections.Add(this._oRGANISATION_UNITTableAdapter, this._oRGANISATION_UNITTableAdapter.Connection);
                    this._oRGANISATION_UNITTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._oRGANISATION_UNITTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._oRGANISATION_UNITTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._oRGANISATION_UNITTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._oRGANISATION_UNITTableAdapter.Adapter);
                    }
                }
                if ((this._oRGANISATION_UNIT_SCHEMETableAdapter != null)) {
                    revertConnections.Add(this._oRGANISATION_UNIT_SCHEMETableAdapter, this._oRGANISATION_UNIT_SCHEMETableAdapter.Connection);
                    this._oRGANISATION_UNIT_SCHEMETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._oRGANISATION_UNIT_SCHEMETableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._oRGANISATION_UNIT_SCHEMETableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._oRGANISATION_UNIT_SCHEMETableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._oRGANISATION_UNIT_SCHEMETableAdapter.Adapter);
                    }
                }
                if ((this._pARTYTableAdapter != null)) {
                    revertConnections.Add(this._pARTYTableAdapter, this._pARTYTableAdapter.Connection);
                    this._pARTYTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._pARTYTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._pARTYTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._pARTYTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._pARTYTableAdapter.Adapter);
                    }
                }
                if ((this._sTRUCTURE_MAPTableAdapter != null)) {
                    revertConnections.Add(this._sTRUCTURE_MAPTableAdapter, this._sTRUCTURE_MAPTableAdapter.Connection);
                    this._sTRUCTURE_MAPTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._sTRUCTURE_MAPTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._sTRUCTURE_MAPTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._sTRUCTURE_MAPTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._sTRUCTURE_MAPTableAdapter.Adapter);
                    }
                }
                if ((this._sTRUCTURE_SETTableAdapter != null)) {
                    revertConnections.Add(this._sTRUCTURE_SETTableAdapter, this._sTRUCTURE_SETTableAdapter.Connection);
                    this._sTRUCTURE_SETTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._sTRUCTURE_SETTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._sTRUCTURE_SETTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._sTRUCTURE_SETTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._sTRUCTURE_SETTableAdapter.Adapter);
                    }
                }
                if ((this._tEXT_FORMAT1TableAdapter != null)) {
                    revertConnections.Add(this._tEXT_FORMAT1TableAdapter, this._tEXT_FORMAT1TableAdapter.Connection);
                    this._tEXT_FORMAT1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._tEXT_FORMAT1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._tEXT_FORMAT1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._tEXT_FORMAT1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._tEXT_FORMAT1TableAdapter.Adapter);
                    }
                }
                if ((this._tIME_TRANSCODINGTableAdapter != null)) {
                    revertConnections.Add(this._tIME_TRANSCODINGTableAdapter, this._tIME_TRANSCODINGTableAdapter.Connection);
                    this._tIME_TRANSCODINGTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._tIME_TRANSCODINGTableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._tIME_TRANSCODINGTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._tIME_TRANSCODINGTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._tIME_TRANSCODINGTableAdapter.Adapter);
                    }
                }
                if ((this._tRANSCODING1TableAdapter != null)) {
                    revertConnections.Add(this._tRANSCODING1TableAdapter, this._tRANSCODING1TableAdapter.Connection);
                    this._tRANSCODING1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._tRANSCODING1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._tRANSCODING1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._tRANSCODING1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._tRANSCODING1TableAdapter.Adapter);
                    }
                }
                if ((this._tRANSCODING_CODELIST1TableAdapter != null)) {
                    revertConnections.Add(this._tRANSCODING_CODELIST1TableAdapter, this._tRANSCODING_CODELIST1TableAdapter.Connection);
                    this._tRANSCODING_CODELIST1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._tRANSCODING_CODELIST1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._tRANSCODING_CODELIST1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._tRANSCODING_CODELIST1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._tRANSCODING_CODELIST1TableAdapter.Adapter);
                    }
                }
                if ((this._tRANSCODING_RULE1TableAdapter != null)) {
                    revertConnections.Add(this._tRANSCODING_RULE1TableAdapter, this._tRANSCODING_RULE1TableAdapter.Connection);
                    this._tRANSCODING_RULE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._tRANSCODING_RULE1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._tRANSCODING_RULE1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._tRANSCODING_RULE1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._tRANSCODING_RULE1TableAdapter.Adapter);
                    }
                }
                if ((this._tRANSCODING_RULE_DSD_CODE1TableAdapter != null)) {
                    revertConnections.Add(this._tRANSCODING_RULE_DSD_CODE1TableAdapter, this._tRANSCODING_RULE_DSD_CODE1TableAdapter.Connection);
                    this._tRANSCODING_RULE_DSD_CODE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._tRANSCODING_RULE_DSD_CODE1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._tRANSCODING_RULE_DSD_CODE1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._tRANSCODING_RULE_DSD_CODE1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._tRANSCODING_RULE_DSD_CODE1TableAdapter.Adapter);
                    }
                }
                if ((this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter != null)) {
                    revertConnections.Add(this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter, this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter.Connection);
                    this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter.Adapter);
                    }
                }
                if ((this._tRANSCODING_SCRIPT1TableAdapter != null)) {
                    revertConnections.Add(this._tRANSCODING_SCRIPT1TableAdapter, this._tRANSCODING_SCRIPT1TableAdapter.Connection);
                    this._tRANSCODING_SCRIPT1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(workConnection));
                    this._tRANSCODING_SCRIPT1TableAdapter.Transaction = ((System.Data.SqlClient.SqlTransaction)(workTransaction));
                    if (this._tRANSCODING_SCRIPT1TableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._tRANSCODING_SCRIPT1TableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._tRANSCODING_SCRIPT1TableAdapter.Adapter);
                    }
                }
                // 
                // ---- Perform actual update in database ------
                //
                if ((this.UpdateOrder == UpdateOrderOption.UpdateInsertDelete)) {
                    result = (result + this.UpdateUpdatedRows(dataSet, allChangedRows, allAddedRows));
                    result = (result + this.UpdateInsertedRows(dataSet, allAddedRows));
                }
                else {
                    result = (result + this.UpdateInsertedRows(dataSet, allAddedRows));
                    result = (result + this.UpdateUpdatedRows(dataSet, allChangedRows, allAddedRows));
                }
                result = (result + this.UpdateDeletedRows(dataSet, allChangedRows));
                // 
                // ---- Commit update in database ------
                //
                workTransaction.Commit();
                //
                // ---- Accept changes in typed adapters ------
                //
                if ((0 < allAddedRows.Count)) {
                    System.Data.DataRow[] rows = new System.Data.DataRow[allAddedRows.Count];
                    allAddedRows.CopyTo(rows);
                    for (int i = 0; (i < rows.Length); i = (i + 1)) {
                        System.Data.DataRow row = rows[i];
                        row.AcceptChanges();
                    }
                }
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
                workTransaction.Rollback();
                // ---- Restore the dataset -----------
                if (this.BackupDataSetBeforeUpdate) {
                    global::System.Diagnostics.Debug.Assert((backupDataSet != null));
                    dataSet.Clear();
                    dataSet.Merge(backupDataSet);
                }
                else {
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
                throw ex;
            }
            finally {
                if (workConnOpened) {
                    workConnection.Close();
                }
                if ((this._aGENCYTableAdapter != null)) {
                    this._aGENCYTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._aGENCYTableAdapter]));
                    this._aGENCYTableAdapter.Transaction = null;
                }
                if ((this._aGENCY_SCHEMETableAdapter != null)) {
                    this._aGENCY_SCHEMETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._aGENCY_SCHEMETableAdapter]));
                    this._aGENCY_SCHEMETableAdapter.Transaction = null;
                }
                if ((this._aNNOTATIONTableAdapter != null)) {
                    this._aNNOTATIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._aNNOTATIONTableAdapter]));
                    this._aNNOTATIONTableAdapter.Transaction = null;
                }
                if ((this._aNNOTATION_TEXTTableAdapter != null)) {
                    this._aNNOTATION_TEXTTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._aNNOTATION_TEXTTableAdapter]));
                    this._aNNOTATION_TEXTTableAdapter.Transaction = null;
                }
                if ((this._aRTEFACT2TableAdapter != null)) {
                    this._aRTEFACT2TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._aRTEFACT2TableAdapter]));
                    this._aRTEFACT2TableAdapter.Transaction = null;
                }
                if ((this._aRTEFACT_ANNOTATIONTableAdapter != null)) {
                    this._aRTEFACT_ANNOTATIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._aRTEFACT_ANNOTATIONTableAdapter]));
                    this._aRTEFACT_ANNOTATIONTableAdapter.Transaction = null;
                }
                if ((this._aTT_GROUP1TableAdapter != null)) {
                    this._aTT_GROUP1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._aTT_GROUP1TableAdapter]));
                    this._aTT_GROUP1TableAdapter.Transaction = null;
                }
                if ((this._aTT_MEASURETableAdapter != null)) {
                    this._aTT_MEASURETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._aTT_MEASURETableAdapter]));
                    this._aTT_MEASURETableAdapter.Transaction = null;
                }
                if ((this._aTTR_DIMSTableAdapter != null)) {
                    this._aTTR_DIMSTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._aTTR_DIMSTableAdapter]));
                    this._aTTR_DIMSTableAdapter.Transaction = null;
                }
                if ((this._cATEGORISATIONTableAdapter != null)) {
                    this._cATEGORISATIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cATEGORISATIONTableAdapter]));
                    this._cATEGORISATIONTableAdapter.Transaction = null;
                }
                if ((this._cATEGORY1TableAdapter != null)) {
                    this._cATEGORY1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cATEGORY1TableAdapter]));
                    this._cATEGORY1TableAdapter.Transaction = null;
                }
                if ((this._cATEGORY_DATASETTableAdapter != null)) {
                    this._cATEGORY_DATASETTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cATEGORY_DATASETTableAdapter]));
                    this._cATEGORY_DATASETTableAdapter.Transaction = null;
                }
                if ((this._cATEGORY_DB_CONNECTIONTableAdapter != null)) {
                    this._cATEGORY_DB_CONNECTIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cATEGORY_DB_CONNECTIONTableAdapter]));
                    this._cATEGORY_DB_CONNECTIONTableAdapter.Transaction = null;
                }
                if ((this._cATEGORY_SCHEME1TableAdapter != null)) {
                    this._cATEGORY_SCHEME1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cATEGORY_SCHEME1TableAdapter]));
                    this._cATEGORY_SCHEME1TableAdapter.Transaction = null;
                }
                if ((this._cATEGORY_USERTableAdapter != null)) {
                    this._cATEGORY_USERTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cATEGORY_USERTableAdapter]));
                    this._cATEGORY_USERTableAdapter.Transaction = null;
                }
                if ((this._cODE_MAPTableAdapter != null)) {
                    this._cODE_MAPTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cODE_MAPTableAdapter]));
                    this._cODE_MAPTableAdapter.Transaction = null;
                }
                if ((this._cODELIST1TableAdapter != null)) {
                    this._cODELIST1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cODELIST1TableAdapter]));
                    this._cODELIST1TableAdapter.Transaction = null;
                }
                if ((this._cODELIST_MAPTableAdapter != null)) {
                    this._cODELIST_MAPTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cODELIST_MAPTableAdapter]));
                    this._cODELIST_MAPTableAdapter.Transaction = null;
                }
                if ((this._cOM_COL_MAPPING_COLUMN1TableAdapter != null)) {
                    this._cOM_COL_MAPPING_COLUMN1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cOM_COL_MAPPING_COLUMN1TableAdapter]));
                    this._cOM_COL_MAPPING_COLUMN1TableAdapter.Transaction = null;
                }
                if ((this._cOM_COL_MAPPING_COMPONENT1TableAdapter != null)) {
                    this._cOM_COL_MAPPING_COMPONENT1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cOM_COL_MAPPING_COMPONENT1TableAdapter]));
                    this._cOM_COL_MAPPING_COMPONENT1TableAdapter.Transaction = null;
                }
                if ((this._cOMPONENT1TableAdapter != null)) {
                    this._cOMPONENT1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cOMPONENT1TableAdapter]));
                    this._cOMPONENT1TableAdapter.Transaction = null;
                }
                if ((this._cOMPONENT_ANNOTATIONTableAdapter != null)) {
                    this._cOMPONENT_ANNOTATIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cOMPONENT_ANNOTATIONTableAdapter]));
                    this._cOMPONENT_ANNOTATIONTableAdapter.Transaction = null;
                }
                if ((this._cOMPONENT_MAPTableAdapter != null)) {
                    this._cOMPONENT_MAPTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cOMPONENT_MAPTableAdapter]));
                    this._cOMPONENT_MAPTableAdapter.Transaction = null;
                }
                if ((this._cOMPONENT_MAPPING1TableAdapter != null)) {
                    this._cOMPONENT_MAPPING1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cOMPONENT_MAPPING1TableAdapter]));
                    this._cOMPONENT_MAPPING1TableAdapter.Transaction = null;
                }
                if ((this._cONCEPT1TableAdapter != null)) {
                    this._cONCEPT1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cONCEPT1TableAdapter]));
                    this._cONCEPT1TableAdapter.Transaction = null;
                }
                if ((this._cONCEPT_SCHEME1TableAdapter != null)) {
                    this._cONCEPT_SCHEME1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cONCEPT_SCHEME1TableAdapter]));
                    this._cONCEPT_SCHEME1TableAdapter.Transaction = null;
                }
                if ((this._cONNECTION_CATEGORY1TableAdapter != null)) {
                    this._cONNECTION_CATEGORY1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cONNECTION_CATEGORY1TableAdapter]));
                    this._cONNECTION_CATEGORY1TableAdapter.Transaction = null;
                }
                if ((this._cONTACTTableAdapter != null)) {
                    this._cONTACTTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cONTACTTableAdapter]));
                    this._cONTACTTableAdapter.Transaction = null;
                }
                if ((this._cONTACT_DETAILTableAdapter != null)) {
                    this._cONTACT_DETAILTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cONTACT_DETAILTableAdapter]));
                    this._cONTACT_DETAILTableAdapter.Transaction = null;
                }
                if ((this._cONTENT_CONSTRAINTTableAdapter != null)) {
                    this._cONTENT_CONSTRAINTTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cONTENT_CONSTRAINTTableAdapter]));
                    this._cONTENT_CONSTRAINTTableAdapter.Transaction = null;
                }
                if ((this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter != null)) {
                    this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter]));
                    this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter.Transaction = null;
                }
                if ((this._cUBE_REGIONTableAdapter != null)) {
                    this._cUBE_REGIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cUBE_REGIONTableAdapter]));
                    this._cUBE_REGIONTableAdapter.Transaction = null;
                }
                if ((this._cUBE_REGION_KEY_VALUETableAdapter != null)) {
                    this._cUBE_REGION_KEY_VALUETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cUBE_REGION_KEY_VALUETableAdapter]));
                    this._cUBE_REGION_KEY_VALUETableAdapter.Transaction = null;
                }
                if ((this._cUBE_REGION_VALUETableAdapter != null)) {
                    this._cUBE_REGION_VALUETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._cUBE_REGION_VALUETableAdapter]));
                    this._cUBE_REGION_VALUETableAdapter.Transaction = null;
                }
                if ((this._dATACONSUMERTableAdapter != null)) {
                    this._dATACONSUMERTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dATACONSUMERTableAdapter]));
                    this._dATACONSUMERTableAdapter.Transaction = null;
                }
                if ((this._dATACONSUMER_SCHEMETableAdapter != null)) {
                    this._dATACONSUMER_SCHEMETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dATACONSUMER_SCHEMETableAdapter]));
                    this._dATACONSUMER_SCHEMETableAdapter.Transaction = null;
                }
                if ((this._dATAFLOW1TableAdapter != null)) {
                    this._dATAFLOW1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dATAFLOW1TableAdapter]));
                    this._dATAFLOW1TableAdapter.Transaction = null;
                }
                if ((this._dATAFLOW_DATASETTableAdapter != null)) {
                    this._dATAFLOW_DATASETTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dATAFLOW_DATASETTableAdapter]));
                    this._dATAFLOW_DATASETTableAdapter.Transaction = null;
                }
                if ((this._dATAFLOW_DB_CONNECTIONTableAdapter != null)) {
                    this._dATAFLOW_DB_CONNECTIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dATAFLOW_DB_CONNECTIONTableAdapter]));
                    this._dATAFLOW_DB_CONNECTIONTableAdapter.Transaction = null;
                }
                if ((this._dATAFLOW_USERTableAdapter != null)) {
                    this._dATAFLOW_USERTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dATAFLOW_USERTableAdapter]));
                    this._dATAFLOW_USERTableAdapter.Transaction = null;
                }
                if ((this._dATAPROVIDERTableAdapter != null)) {
                    this._dATAPROVIDERTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dATAPROVIDERTableAdapter]));
                    this._dATAPROVIDERTableAdapter.Transaction = null;
                }
                if ((this._dATAPROVIDER_SCHEMETableAdapter != null)) {
                    this._dATAPROVIDER_SCHEMETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dATAPROVIDER_SCHEMETableAdapter]));
                    this._dATAPROVIDER_SCHEMETableAdapter.Transaction = null;
                }
                if ((this._dATASET1TableAdapter != null)) {
                    this._dATASET1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dATASET1TableAdapter]));
                    this._dATASET1TableAdapter.Transaction = null;
                }
                if ((this._dATASET_COLUMN1TableAdapter != null)) {
                    this._dATASET_COLUMN1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dATASET_COLUMN1TableAdapter]));
                    this._dATASET_COLUMN1TableAdapter.Transaction = null;
                }
                if ((this._dB_CONNECTION1TableAdapter != null)) {
                    this._dB_CONNECTION1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dB_CONNECTION1TableAdapter]));
                    this._dB_CONNECTION1TableAdapter.Transaction = null;
                }
                if ((this._dB_VERSIONTableAdapter != null)) {
                    this._dB_VERSIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dB_VERSIONTableAdapter]));
                    this._dB_VERSIONTableAdapter.Transaction = null;
                }
                if ((this._dESC_SOURCE1TableAdapter != null)) {
                    this._dESC_SOURCE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dESC_SOURCE1TableAdapter]));
                    this._dESC_SOURCE1TableAdapter.Transaction = null;
                }
                if ((this._dIM_GROUP1TableAdapter != null)) {
                    this._dIM_GROUP1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dIM_GROUP1TableAdapter]));
                    this._dIM_GROUP1TableAdapter.Transaction = null;
                }
                if ((this._dSD1TableAdapter != null)) {
                    this._dSD1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dSD1TableAdapter]));
                    this._dSD1TableAdapter.Transaction = null;
                }
                if ((this._dSD_CODE1TableAdapter != null)) {
                    this._dSD_CODE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dSD_CODE1TableAdapter]));
                    this._dSD_CODE1TableAdapter.Transaction = null;
                }
                if ((this._dSD_GROUP1TableAdapter != null)) {
                    this._dSD_GROUP1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._dSD_GROUP1TableAdapter]));
                    this._dSD_GROUP1TableAdapter.Transaction = null;
                }
                if ((this._eNUMERATIONS1TableAdapter != null)) {
                    this._eNUMERATIONS1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._eNUMERATIONS1TableAdapter]));
                    this._eNUMERATIONS1TableAdapter.Transaction = null;
                }
                if ((this._gROUP_ANNOTATIONTableAdapter != null)) {
                    this._gROUP_ANNOTATIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._gROUP_ANNOTATIONTableAdapter]));
                    this._gROUP_ANNOTATIONTableAdapter.Transaction = null;
                }
                if ((this._hCLTableAdapter != null)) {
                    this._hCLTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._hCLTableAdapter]));
                    this._hCLTableAdapter.Transaction = null;
                }
                if ((this._hCL_CODETableAdapter != null)) {
                    this._hCL_CODETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._hCL_CODETableAdapter]));
                    this._hCL_CODETableAdapter.Transaction = null;
                }
                if ((this._hEADERTableAdapter != null)) {
                    this._hEADERTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._hEADERTableAdapter]));
                    this._hEADERTableAdapter.Transaction = null;
                }
                if ((this._hEADER_LOCALISED_STRINGTableAdapter != null)) {
                    this._hEADER_LOCALISED_STRINGTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._hEADER_LOCALISED_STRINGTableAdapter]));
                    this._hEADER_LOCALISED_STRINGTableAdapter.Transaction = null;
                }
                if ((this._hIERARCHYTableAdapter != null)) {
                    this._hIERARCHYTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._hIERARCHYTableAdapter]));
                    this._hIERARCHYTableAdapter.Transaction = null;
                }
                if ((this._hLEVELTableAdapter != null)) {
                    this._hLEVELTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._hLEVELTableAdapter]));
                    this._hLEVELTableAdapter.Transaction = null;
                }
                if ((this._iTEM1TableAdapter != null)) {
                    this._iTEM1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._iTEM1TableAdapter]));
                    this._iTEM1TableAdapter.Transaction = null;
                }
                if ((this._iTEM_ANNOTATIONTableAdapter != null)) {
                    this._iTEM_ANNOTATIONTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._iTEM_ANNOTATIONTableAdapter]));
                    this._iTEM_ANNOTATIONTableAdapter.Transaction = null;
                }
                if ((this._lOCAL_CODE1TableAdapter != null)) {
                    this._lOCAL_CODE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._lOCAL_CODE1TableAdapter]));
                    this._lOCAL_CODE1TableAdapter.Transaction = null;
                }
                if ((this._lOCAL_COLUMN1TableAdapter != null)) {
                    this._lOCAL_COLUMN1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._lOCAL_COLUMN1TableAdapter]));
                    this._lOCAL_COLUMN1TableAdapter.Transaction = null;
                }
                if ((this._lOCAL_TABLE1TableAdapter != null)) {
                    this._lOCAL_TABLE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._lOCAL_TABLE1TableAdapter]));
                    this._lOCAL_TABLE1TableAdapter.Transaction = null;
                }
                if ((this._lOCALISED_STRING1TableAdapter != null)) {
                    this._lOCALISED_STRING1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._lOCALISED_STRING1TableAdapter]));
                    this._lOCALISED_STRING1TableAdapter.Transaction = null;
                }
                if ((this._mA_USERTableAdapter != null)) {
                    this._mA_USERTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._mA_USERTableAdapter]));
                    this._mA_USERTableAdapter.Transaction = null;
                }
                if ((this._mAPPING_SET1TableAdapter != null)) {
                    this._mAPPING_SET1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._mAPPING_SET1TableAdapter]));
                    this._mAPPING_SET1TableAdapter.Transaction = null;
                }
                if ((this._nORM_MAPPINGTableAdapter != null)) {
                    this._nORM_MAPPINGTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._nORM_MAPPINGTableAdapter]));
                    this._nORM_MAPPINGTableAdapter.Transaction = null;
                }
                if ((this._nORMCOLUMN_TO_COLUMNTableAdapter != null)) {
                    this._nORMCOLUMN_TO_COLUMNTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._nORMCOLUMN_TO_COLUMNTableAdapter]));
                    this._nORMCOLUMN_TO_COLUMNTableAdapter.Transaction = null;
                }
                if ((this._nORMTABLE_MAPPINGTableAdapter != null)) {
                    this._nORMTABLE_MAPPINGTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._nORMTABLE_MAPPINGTableAdapter]));
                    this._nORMTABLE_MAPPINGTableAdapter.Transaction = null;
                }
                if ((this._oRGANISATION_UNITTableAdapter != null)) {
                    this._oRGANISATION_UNITTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._oRGANISATION_UNITTableAdapter]));
                    this._oRGANISATION_UNITTableAdapter.Transaction = null;
                }
                if ((this._oRGANISATION_UNIT_SCHEMETableAdapter != null)) {
                    this._oRGANISATION_UNIT_SCHEMETableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._oRGANISATION_UNIT_SCHEMETableAdapter]));
                    this._oRGANISATION_UNIT_SCHEMETableAdapter.Transaction = null;
                }
                if ((this._pARTYTableAdapter != null)) {
                    this._pARTYTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._pARTYTableAdapter]));
                    this._pARTYTableAdapter.Transaction = null;
                }
                if ((this._sTRUCTURE_MAPTableAdapter != null)) {
                    this._sTRUCTURE_MAPTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._sTRUCTURE_MAPTableAdapter]));
                    this._sTRUCTURE_MAPTableAdapter.Transaction = null;
                }
                if ((this._sTRUCTURE_SETTableAdapter != null)) {
                    this._sTRUCTURE_SETTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._sTRUCTURE_SETTableAdapter]));
                    this._sTRUCTURE_SETTableAdapter.Transaction = null;
                }
                if ((this._tEXT_FORMAT1TableAdapter != null)) {
                    this._tEXT_FORMAT1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._tEXT_FORMAT1TableAdapter]));
                    this._tEXT_FORMAT1TableAdapter.Transaction = null;
                }
                if ((this._tIME_TRANSCODINGTableAdapter != null)) {
                    this._tIME_TRANSCODINGTableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._tIME_TRANSCODINGTableAdapter]));
                    this._tIME_TRANSCODINGTableAdapter.Transaction = null;
                }
                if ((this._tRANSCODING1TableAdapter != null)) {
                    this._tRANSCODING1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._tRANSCODING1TableAdapter]));
                    this._tRANSCODING1TableAdapter.Transaction = null;
                }
                if ((this._tRANSCODING_CODELIST1TableAdapter != null)) {
                    this._tRANSCODING_CODELIST1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._tRANSCODING_CODELIST1TableAdapter]));
                    this._tRANSCODING_CODELIST1TableAdapter.Transaction = null;
                }
                if ((this._tRANSCODING_RULE1TableAdapter != null)) {
                    this._tRANSCODING_RULE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._tRANSCODING_RULE1TableAdapter]));
                    this._tRANSCODING_RULE1TableAdapter.Transaction = null;
                }
                if ((this._tRANSCODING_RULE_DSD_CODE1TableAdapter != null)) {
                    this._tRANSCODING_RULE_DSD_CODE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._tRANSCODING_RULE_DSD_CODE1TableAdapter]));
                    this._tRANSCODING_RULE_DSD_CODE1TableAdapter.Transaction = null;
                }
                if ((this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter != null)) {
                    this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter]));
                    this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter.Transaction = null;
                }
                if ((this._tRANSCODING_SCRIPT1TableAdapter != null)) {
                    this._tRANSCODING_SCRIPT1TableAdapter.Connection = ((System.Data.SqlClient.SqlConnection)(revertConnections[this._tRANSCODING_SCRIPT1TableAdapter]));
                    this._tRANSCODING_SCRIPT1TableAdapter.Transaction = null;
                }
                if ((0 < adaptersWithAcceptChangesDuringUpdate.Count)) {
                    System.Data.Common.DataAdapter[] adapters = new System.Data.Common.DataAdapter[adaptersWithAcceptChangesDuringUpdate.Count];
                    adaptersWithAcceptChangesDuringUpdate.CopyTo(adapters);
                    for (int i = 0; (i < adapters.Length); i = (i + 1)) {
                        System.Data.Common.DataAdapter adapter = adapters[i];
                        adapter.AcceptChangesDuringUpdate = true;
                    }
                }
            }
            return result;
        }
    }
}

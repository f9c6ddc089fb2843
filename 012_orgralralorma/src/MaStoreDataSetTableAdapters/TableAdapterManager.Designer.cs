namespace org.ralralor.ma.MaStoreDataSetTableAdapters {
    public partial class TableAdapterManager : global::System.ComponentModel.Component {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Editor("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Microso" +
            "ft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "", "System.Drawing.Design.UITypeEditor")]
        public STRUCTURE_SETTableAdapter STRUCTURE_SETTableAdapter {
            get {
                return this._sTRUCTURE_SETTableAdapter;
            }
            set {
                this._sTRUCTURE_SETTableAdapter = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Editor("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Microso" +
            "ft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "", "System.Drawing.Design.UITypeEditor")]
        public TEXT_FORMAT1TableAdapter TEXT_FORMAT1TableAdapter {
            get {
                return this._tEXT_FORMAT1TableAdapter;
            }
            set {
                this._tEXT_FORMAT1TableAdapter = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Editor("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Microso" +
            "ft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "", "System.Drawing.Design.UITypeEditor")]
        public TIME_TRANSCODINGTableAdapter TIME_TRANSCODINGTableAdapter {
            get {
                return this._tIME_TRANSCODINGTableAdapter;
            }
            set {
                this._tIME_TRANSCODINGTableAdapter = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Editor("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Microso" +
            "ft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "", "System.Drawing.Design.UITypeEditor")]
        public TRANSCODING1TableAdapter TRANSCODING1TableAdapter {
            get {
                return this._tRANSCODING1TableAdapter;
            }
            set {
                this._tRANSCODING1TableAdapter = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Editor("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Microso" +
            "ft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "", "System.Drawing.Design.UITypeEditor")]
        public TRANSCODING_CODELIST1TableAdapter TRANSCODING_CODELIST1TableAdapter {
            get {
                return this._tRANSCODING_CODELIST1TableAdapter;
            }
            set {
                this._tRANSCODING_CODELIST1TableAdapter = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Editor("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Microso" +
            "ft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "", "System.Drawing.Design.UITypeEditor")]
        public TRANSCODING_RULE1TableAdapter TRANSCODING_RULE1TableAdapter {
            get {
                return this._tRANSCODING_RULE1TableAdapter;
            }
            set {
                this._tRANSCODING_RULE1TableAdapter = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Editor("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Microso" +
            "ft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "", "System.Drawing.Design.UITypeEditor")]
        public TRANSCODING_RULE_DSD_CODE1TableAdapter TRANSCODING_RULE_DSD_CODE1TableAdapter {
            get {
                return this._tRANSCODING_RULE_DSD_CODE1TableAdapter;
            }
            set {
                this._tRANSCODING_RULE_DSD_CODE1TableAdapter = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Editor("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Microso" +
            "ft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "", "System.Drawing.Design.UITypeEditor")]
        public TRANSCODING_RULE_LOCAL_CODE1TableAdapter TRANSCODING_RULE_LOCAL_CODE1TableAdapter {
            get {
                return this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter;
            }
            set {
                this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Editor("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Microso" +
            "ft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "", "System.Drawing.Design.UITypeEditor")]
        public TRANSCODING_SCRIPT1TableAdapter TRANSCODING_SCRIPT1TableAdapter {
            get {
                return this._tRANSCODING_SCRIPT1TableAdapter;
            }
            set {
                this._tRANSCODING_SCRIPT1TableAdapter = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public bool BackupDataSetBeforeUpdate {
            get {
                return this._backupDataSetBeforeUpdate;
            }
            set {
                this._backupDataSetBeforeUpdate = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.IDbConnection Connection {
            get {
                if ((this._connection != null)) {
                    return this._connection;
                }
                if (((this._aGENCYTableAdapter != null) 
                            && (this._aGENCYTableAdapter.Connection != null))) {
                    return this._aGENCYTableAdapter.Connection;
                }
                if (((this._aGENCY_SCHEMETableAdapter != null) 
                            && (this._aGENCY_SCHEMETableAdapter.Connection != null))) {
                    return this._aGENCY_SCHEMETableAdapter.Connection;
                }
                if (((this._aNNOTATIONTableAdapter != null) 
                            && (this._aNNOTATIONTableAdapter.Connection != null))) {
                    return this._aNNOTATIONTableAdapter.Connection;
                }
                if (((this._aNNOTATION_TEXTTableAdapter != null) 
                            && (this._aNNOTATION_TEXTTableAdapter.Connection != null))) {
                    return this._aNNOTATION_TEXTTableAdapter.Connection;
                }
                if (((this._aRTEFACT2TableAdapter != null) 
                            && (this._aRTEFACT2TableAdapter.Connection != null))) {
                    return this._aRTEFACT2TableAdapter.Connection;
                }
                if (((this._aRTEFACT_ANNOTATIONTableAdapter != null) 
                            && (this._aRTEFACT_ANNOTATIONTableAdapter.Connection != null))) {
                    return this._aRTEFACT_ANNOTATIONTableAdapter.Connection;
                }
                if (((this._aTT_GROUP1TableAdapter != null) 
                            && (this._aTT_GROUP1TableAdapter.Connection != null))) {
                    return this._aTT_GROUP1TableAdapter.Connection;
                }
                if (((this._aTT_MEASURETableAdapter != null) 
                            && (this._aTT_MEASURETableAdapter.Connection != null))) {
                    return this._aTT_MEASURETableAdapter.Connection;
                }
                if (((this._aTTR_DIMSTableAdapter != null) 
                            && (this._aTTR_DIMSTableAdapter.Connection != null))) {
                    return this._aTTR_DIMSTableAdapter.Connection;
                }
                if (((this._cATEGORISATIONTableAdapter != null) 
                            && (this._cATEGORISATIONTableAdapter.Connection != null))) {
                    return this._cATEGORISATIONTableAdapter.Connection;
                }
                if (((this._cATEGORY1TableAdapter != null) 
                            && (this._cATEGORY1TableAdapter.Connection != null))) {
                    return this._cATEGORY1TableAdapter.Connection;
                }
                if (((this._cATEGORY_DATASETTableAdapter != null) 
                            && (this._cATEGORY_DATASETTableAdapter.Connection != null))) {
                    return this._cATEGORY_DATASETTableAdapter.Connection;
                }
                if (((this._cATEGORY_DB_CONNECTIONTableAdapter != null) 
                            && (this._cATEGORY_DB_CONNECTIONTableAdapter.Connection != null))) {
                    return this._cATEGORY_DB_CONNECTIONTableAdapter.Connection;
                }
                if (((this._cATEGORY_SCHEME1TableAdapter != null) 
                            && (this._cATEGORY_SCHEME1TableAdapter.Connection != null))) {
                    return this._cATEGORY_SCHEME1TableAdapter.Connection;
                }
                if (((this._cATEGORY_USERTableAdapter != null) 
                            && (this._cATEGORY_USERTableAdapter.Connection != null))) {
                    return this._cATEGORY_USERTableAdapter.Connection;
                }
                if (((this._cODE_MAPTableAdapter != null) 
                            && (this._cODE_MAPTableAdapter.Connection != null))) {
                    return this._cODE_MAPTableAdapter.Connection;
                }
                if (((this._cODELIST1TableAdapter != null) 
                            && (this._cODELIST1TableAdapter.Connection != null))) {
                    return this._cODELIST1TableAdapter.Connection;
                }
                if (((this._cODELIST_MAPTableAdapter != null) 
                            && (this._cODELIST_MAPTableAdapter.Connection != null))) {
                    return this._cODELIST_MAPTableAdapter.Connection;
                }
                if (((this._cOM_COL_MAPPING_COLUMN1TableAdapter != null) 
                            && (this._cOM_COL_MAPPING_COLUMN1TableAdapter.Connection != null))) {
                    return this._cOM_COL_MAPPING_COLUMN1TableAdapter.Connection;
                }
                if (((this._cOM_COL_MAPPING_COMPONENT1TableAdapter != null) 
                            && (this._cOM_COL_MAPPING_COMPONENT1TableAdapter.Connection != null))) {
                    return this._cOM_COL_MAPPING_COMPONENT1TableAdapter.Connection;
                }
                if (((this._cOMPONENT1TableAdapter != null) 
                            && (this._cOMPONENT1TableAdapter.Connection != null))) {
                    return this._cOMPONENT1TableAdapter.Connection;
                }
                if (((this._cOMPONENT_ANNOTATIONTableAdapter != null) 
                            && (this._cOMPONENT_ANNOTATIONTableAdapter.Connection != null))) {
                    return this._cOMPONENT_ANNOTATIONTableAdapter.Connection;
                }
                if (((this._cOMPONENT_MAPTableAdapter != null) 
                            && (this._cOMPONENT_MAPTableAdapter.Connection != null))) {
                    return this._cOMPONENT_MAPTableAdapter.Connection;
                }
                if (((this._cOMPONENT_MAPPING1TableAdapter != null) 
                            && (this._cOMPONENT_MAPPING1TableAdapter.Connection != null))) {
                    return this._cOMPONENT_MAPPING1TableAdapter.Connection;
                }
                if (((this._cONCEPT1TableAdapter != null) 
                            && (this._cONCEPT1TableAdapter.Connection != null))) {
                    return this._cONCEPT1TableAdapter.Connection;
                }
                if (((this._cONCEPT_SCHEME1TableAdapter != null) 
                            && (this._cONCEPT_SCHEME1TableAdapter.Connection != null))) {
                    return this._cONCEPT_SCHEME1TableAdapter.Connection;
                }
                if (((this._cONNECTION_CATEGORY1TableAdapter != null) 
                            && (this._cONNECTION_CATEGORY1TableAdapter.Connection != null))) {
                    return this._cONNECTION_CATEGORY1TableAdapter.Connection;
                }
                if (((this._cONTACTTableAdapter != null) 
                            && (this._cONTACTTableAdapter.Connection != null))) {
                    return this._cONTACTTableAdapter.Connection;
                }
                if (((this._cONTACT_DETAILTableAdapter != null) 
                            && (this._cONTACT_DETAILTableAdapter.Connection != null))) {
                    return this._cONTACT_DETAILTableAdapter.Connection;
                }
                if (((this._cONTENT_CONSTRAINTTableAdapter != null) 
                            && (this._cONTENT_CONSTRAINTTableAdapter.Connection != null))) {
                    return this._cONTENT_CONSTRAINTTableAdapter.Connection;
                }
                if (((this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter != null) 
                            && (this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter.Connection != null))) {
                    return this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter.Connection;
                }
                if (((this._cUBE_REGIONTableAdapter != null) 
                            && (this._cUBE_REGIONTableAdapter.Connection != null))) {
                    return this._cUBE_REGIONTableAdapter.Connection;
                }
                if (((this._cUBE_REGION_KEY_VALUETableAdapter != null) 
                            && (this._cUBE_REGION_KEY_VALUETableAdapter.Connection != null))) {
                    return this._cUBE_REGION_KEY_VALUETableAdapter.Connection;
                }
                if (((this._cUBE_REGION_VALUETableAdapter != null) 
                            && (this._cUBE_REGION_VALUETableAdapter.Connection != null))) {
                    return this._cUBE_REGION_VALUETableAdapter.Connection;
                }
                if (((this._dATACONSUMERTableAdapter != null) 
                            && (this._dATACONSUMERTableAdapter.Connection != null))) {
                    return this._dATACONSUMERTableAdapter.Connection;
                }
                if (((this._dATACONSUMER_SCHEMETableAdapter != null) 
                            && (this._dATACONSUMER_SCHEMETableAdapter.Connection != null))) {
                    return this._dATACONSUMER_SCHEMETableAdapter.Connection;
                }
                if (((this._dATAFLOW1TableAdapter != null) 
                            && (this._dATAFLOW1TableAdapter.Connection != null))) {
                    return this._dATAFLOW1TableAdapter.Connection;
                }
                if (((this._dATAFLOW_DATASETTableAdapter != null) 
                            && (this._dATAFLOW_DATASETTableAdapter.Connection != null))) {
                    return this._dATAFLOW_DATASETTableAdapter.Connection;
                }
                if (((this._dATAFLOW_DB_CONNECTIONTableAdapter != null) 
                            && (this._dATAFLOW_DB_CONNECTIONTableAdapter.Connection != null))) {
                    return this._dATAFLOW_DB_CONNECTIONTableAdapter.Connection;
                }
                if (((this._dATAFLOW_USERTableAdapter != null) 
                            && (this._dATAFLOW_USERTableAdapter.Connection != null))) {
                    return this._dATAFLOW_USERTableAdapter.Connection;
                }
                if (((this._dATAPROVIDERTableAdapter != null) 
                            && (this._dATAPROVIDERTableAdapter.Connection != null))) {
                    return this._dATAPROVIDERTableAdapter.Connection;
                }
                if (((this._dATAPROVIDER_SCHEMETableAdapter != null) 
                            && (this._dATAPROVIDER_SCHEMETableAdapter.Connection != null))) {
                    return this._dATAPROVIDER_SCHEMETableAdapter.Connection;
                }
                if (((this._dATASET1TableAdapter != null) 
                            && (this._dATASET1TableAdapter.Connection != null))) {
                    return this._dATASET1TableAdapter.Connection;
                }
                if (((this._dATASET_COLUMN1TableAdapter != null) 
                            && (this._dATASET_COLUMN1TableAdapter.Connection != null))) {
                    return this._dATASET_COLUMN1TableAdapter.Connection;
                }
                if (((this._dB_CONNECTION1TableAdapter != null) 
                            && (this._dB_CONNECTION1TableAdapter.Connection != null))) {
                    return this._dB_CONNECTION1TableAdapter.Connection;
                }
                if (((this._dB_VERSIONTableAdapter != null) 
                            && (this._dB_VERSIONTableAdapter.Connection != null))) {
                    return this._dB_VERSIONTableAdapter.Connection;
                }
                if (((this._dESC_SOURCE1TableAdapter != null) 
                            && (this._dESC_SOURCE1TableAdapter.Connection != null))) {
                    return this._dESC_SOURCE1TableAdapter.Connection;
                }
                if (((this._dIM_GROUP1TableAdapter != null) 
                            && (this._dIM_GROUP1TableAdapter.Connection != null))) {
                    return this._dIM_GROUP1TableAdapter.Connection;
                }
                if (((this._dSD1TableAdapter != null) 
                            && (this._dSD1TableAdapter.Connection != null))) {
                    return this._dSD1TableAdapter.Connection;
                }
                if (((this._dSD_CODE1TableAdapter != null) 
                            && (this._dSD_CODE1TableAdapter.Connection != null))) {
                    return this._dSD_CODE1TableAdapter.Connection;
                }
                if (((this._dSD_GROUP1TableAdapter != null) 
                            && (this._dSD_GROUP1TableAdapter.Connection != null))) {
                    return this._dSD_GROUP1TableAdapter.Connection;
                }
                if (((this._eNUMERATIONS1TableAdapter != null) 
                            && (this._eNUMERATIONS1TableAdapter.Connection != null))) {
                    return this._eNUMERATIONS1TableAdapter.Connection;
                }
                if (((this._gROUP_ANNOTATIONTableAdapter != null) 
                            && (this._gROUP_ANNOTATIONTableAdapter.Connection != null))) {
                    return this._gROUP_ANNOTATIONTableAdapter.Connection;
                }
                if (((this._hCLTableAdapter != null) 
                            && (this._hCLTableAdapter.Connection != null))) {
                    return this._hCLTableAdapter.Connection;
                }
                if (((this._hCL_CODETableAdapter != null) 
                            && (this._hCL_CODETableAdapter.Connection != null))) {
                    return this._hCL_CODETableAdapter.Connection;
                }
                if (((this._hEADERTableAdapter != null) 
                            && (this._hEADERTableAdapter.Connection != null))) {
                    return this._hEADERTableAdapter.Connection;
                }
                if (((this._hEADER_LOCALISED_STRINGTableAdapter != null) 
                            && (this._hEADER_LOCALISED_STRINGTableAdapter.Connection != null))) {
                    return this._hEADER_LOCALISED_STRINGTableAdapter.Connection;
                }
                if (((this._hIERARCHYTableAdapter != null) 
                            && (this._hIERARCHYTableAdapter.Connection != null))) {
                    return this._hIERARCHYTableAdapter.Connection;
                }
                if (((this._hLEVELTableAdapter != null) 
                            && (this._hLEVELTableAdapter.Connection != null))) {
                    return this._hLEVELTableAdapter.Connection;
                }
                if (((this._iTEM1TableAdapter != null) 
                            && (this._iTEM1TableAdapter.Connection != null))) {
                    return this._iTEM1TableAdapter.Connection;
                }
                if (((this._iTEM_ANNOTATIONTableAdapter != null) 
                            && (this._iTEM_ANNOTATIONTableAdapter.Connection != null))) {
                    return this._iTEM_ANNOTATIONTableAdapter.Connection;
                }
                if (((this._lOCAL_CODE1TableAdapter != null) 
                            && (this._lOCAL_CODE1TableAdapter.Connection != null))) {
                    return this._lOCAL_CODE1TableAdapter.Connection;
                }
                if (((this._lOCAL_COLUMN1TableAdapter != null) 
                            && (this._lOCAL_COLUMN1TableAdapter.Connection != null))) {
                    return this._lOCAL_COLUMN1TableAdapter.Connection;
                }
                if (((this._lOCAL_TABLE1TableAdapter != null) 
                            && (this._lOCAL_TABLE1TableAdapter.Connection != null))) {
                    return this._lOCAL_TABLE1TableAdapter.Connection;
                }
                if (((this._lOCALISED_STRING1TableAdapter != null) 
                            && (this._lOCALISED_STRING1TableAdapter.Connection != null))) {
                    return this._lOCALISED_STRING1TableAdapter.Connection;
                }
                if (((this._mA_USERTableAdapter != null) 
                            && (this._mA_USERTableAdapter.Connection != null))) {
                    return this._mA_USERTableAdapter.Connection;
                }
                if (((this._mAPPING_SET1TableAdapter != null) 
                            && (this._mAPPING_SET1TableAdapter.Connection != null))) {
                    return this._mAPPING_SET1TableAdapter.Connection;
                }
                if (((this._nORM_MAPPINGTableAdapter != null) 
                            && (this._nORM_MAPPINGTableAdapter.Connection != null))) {
                    return this._nORM_MAPPINGTableAdapter.Connection;
                }
                if (((this._nORMCOLUMN_TO_COLUMNTableAdapter != null) 
                            && (this._nORMCOLUMN_TO_COLUMNTableAdapter.Connection != null))) {
                    return this._nORMCOLUMN_TO_COLUMNTableAdapter.Connection;
                }
                if (((this._nORMTABLE_MAPPINGTableAdapter != null) 
                            && (this._nORMTABLE_MAPPINGTableAdapter.Connection != null))) {
                    return this._nORMTABLE_MAPPINGTableAdapter.Connection;
                }
                if (((this._oRGANISATION_UNITTableAdapter != null) 
                            && (this._oRGANISATION_UNITTableAdapter.Connection != null))) {
                    return this._oRGANISATION_UNITTableAdapter.Connection;
                }
                if (((this._oRGANISATION_UNIT_SCHEMETableAdapter != null) 
                            && (this._oRGANISATION_UNIT_SCHEMETableAdapter.Connection != null))) {
                    return this._oRGANISATION_UNIT_SCHEMETableAdapter.Connection;
                }
                if (((this._pARTYTableAdapter != null) 
                            && (this._pARTYTableAdapter.Connection != null))) {
                    return this._pARTYTableAdapter.Connection;
                }
                if (((this._sTRUCTURE_MAPTableAdapter != null) 
                            && (this._sTRUCTURE_MAPTableAdapter.Connection != null))) {
                    return this._sTRUCTURE_MAPTableAdapter.Connection;
                }
                if (((this._sTRUCTURE_SETTableAdapter != null) 
                            && (this._sTRUCTURE_SETTableAdapter.Connection != null))) {
                    return this._sTRUCTURE_SETTableAdapter.Connection;
                }
                if (((this._tEXT_FORMAT1TableAdapter != null) 
                            && (this._tEXT_FORMAT1TableAdapter.Connection != null))) {
                    return this._tEXT_FORMAT1TableAdapter.Connection;
                }
                if (((this._tIME_TRANSCODINGTableAdapter != null) 
                            && (this._tIME_TRANSCODINGTableAdapter.Connection != null))) {
                    return this._tIME_TRANSCODINGTableAdapter.Connection;
                }
                if (((this._tRANSCODING1TableAdapter != null) 
                            && (this._tRANSCODING1TableAdapter.Connection != null))) {
                    return this._tRANSCODING1TableAdapter.Connection;
                }
                if (((this._tRANSCODING_CODELIST1TableAdapter != null) 
                            && (this._tRANSCODING_CODELIST1TableAdapter.Connection != null))) {
                    return this._tRANSCODING_CODELIST1TableAdapter.Connection;
                }
                if (((this._tRANSCODING_RULE1TableAdapter != null) 
                            && (this._tRANSCODING_RULE1TableAdapter.Connection != null))) {
                    return this._tRANSCODING_RULE1TableAdapter.Connection;
                }
                if (((this._tRANSCODING_RULE_DSD_CODE1TableAdapter != null) 
                            && (this._tRANSCODING_RULE_DSD_CODE1TableAdapter.Connection != null))) {
                    return this._tRANSCODING_RULE_DSD_CODE1TableAdapter.Connection;
                }
                if (((this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter != null) 
                            && (this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter.Connection != null))) {
                    return this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter.Connection;
                }
                if (((this._tRANSCODING_SCRIPT1TableAdapter != null) 
                            && (this._tRANSCODING_SCRIPT1TableAdapter.Connection != null))) {
                    return this._tRANSCODING_SCRIPT1TableAdapter.Connection;
                }
                return null;
            }
            set {
                this._connection = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        public int TableAdapterInstanceCount {
            get {
                int count = 0;
                if ((this._aGENCYTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aGENCY_SCHEMETableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aNNOTATIONTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aNNOTATION_TEXTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aRTEFACT2TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aRTEFACT_ANNOTATIONTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aTT_GROUP1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aTT_MEASURETableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aTTR_DIMSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cATEGORISATIONTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cATEGORY1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cATEGORY_DATASETTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cATEGORY_DB_CONNECTIONTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cATEGORY_SCHEME1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cATEGORY_USERTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cODE_MAPTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cODELIST1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cODELIST_MAPTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cOM_COL_MAPPING_COLUMN1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cOM_COL_MAPPING_COMPONENT1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cOMPONENT1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cOMPONENT_ANNOTATIONTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cOMPONENT_MAPTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cOMPONENT_MAPPING1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cONCEPT1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cONCEPT_SCHEME1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cONNECTION_CATEGORY1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cONTACTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cONTACT_DETAILTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cONTENT_CONSTRAINTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cONTENT_CONSTRAINT_ATTACHMENTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cUBE_REGIONTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cUBE_REGION_KEY_VALUETableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cUBE_REGION_VALUETableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dATACONSUMERTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dATACONSUMER_SCHEMETableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dATAFLOW1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dATAFLOW_DATASETTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dATAFLOW_DB_CONNECTIONTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dATAFLOW_USERTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dATAPROVIDERTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dATAPROVIDER_SCHEMETableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dATASET1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dATASET_COLUMN1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dB_CONNECTION1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dB_VERSIONTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dESC_SOURCE1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dIM_GROUP1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dSD1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dSD_CODE1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dSD_GROUP1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._eNUMERATIONS1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._gROUP_ANNOTATIONTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._hCLTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._hCL_CODETableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._hEADERTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._hEADER_LOCALISED_STRINGTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._hIERARCHYTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._hLEVELTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._iTEM1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._iTEM_ANNOTATIONTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._lOCAL_CODE1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._lOCAL_COLUMN1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._lOCAL_TABLE1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._lOCALISED_STRING1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mA_USERTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mAPPING_SET1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._nORM_MAPPINGTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._nORMCOLUMN_TO_COLUMNTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._nORMTABLE_MAPPINGTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oRGANISATION_UNITTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oRGANISATION_UNIT_SCHEMETableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._pARTYTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._sTRUCTURE_MAPTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._sTRUCTURE_SETTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._tEXT_FORMAT1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._tIME_TRANSCODINGTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._tRANSCODING1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._tRANSCODING_CODELIST1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._tRANSCODING_RULE1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._tRANSCODING_RULE_DSD_CODE1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._tRANSCODING_RULE_LOCAL_CODE1TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._tRANSCODING_SCRIPT1TableAdapter != null)) {
                    count = (count + 1);
                }
                return count;
            }
        }
        
    }
}

#pragma warning restore 1591

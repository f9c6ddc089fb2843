namespace org.ralralor.ma.MaStoreDataSetTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class QueriesTableAdapter : global::System.ComponentModel.Component {
        
        protected global::System.Data.IDbCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int INSERT_COMPONENT(string p_type, string p_id, global::System.Nullable<long> p_dsd_id, global::System.Nullable<long> p_con_id, global::System.Nullable<long> p_cl_id, global::System.Nullable<long> p_con_sch_id, global::System.Nullable<int> p_is_freq_dim, global::System.Nullable<int> p_is_measure_dim, string p_att_ass_level, string p_att_status, global::System.Nullable<int> p_att_is_time_format, global::System.Nullable<int> p_xs_attlevel_ds, global::System.Nullable<int> p_xs_attlevel_group, global::System.Nullable<int> p_xs_attlevel_section, global::System.Nullable<int> p_xs_attlevel_obs, string p_xs_measure_code, ref global::System.Nullable<long> p_pk) {
            global::System.Data.SqlClient.SqlCommand command = ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[31]));
            if ((p_type == null)) {
                command.Parameters[1].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[1].Value = ((object)(p_type));
            }
            if ((p_id == null)) {
                command.Parameters[2].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[2].Value = ((object)(p_id));
            }
            if ((p_dsd_id.HasValue == true)) {
                command.Parameters[3].Value = ((object)(p_dsd_id.Value));
            }
            else {
                command.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((p_con_id.HasValue == true)) {
                command.Parameters[4].Value = ((object)(p_con_id.Value));
            }
            else {
                command.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((p_cl_id.HasValue == true)) {
                command.Parameters[5].Value = ((object)(p_cl_id.Value));
            }
            else {
                command.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((p_con_sch_id.HasValue == true)) {
                command.Parameters[6].Value = ((object)(p_con_sch_id.Value));
            }
            else {
                command.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((p_is_freq_dim.HasValue == true)) {
                command.Parameters[7].Value = ((object)(p_is_freq_dim.Value));
            }
            else {
                command.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((p_is_measure_dim.HasValue == true)) {
                command.Parameters[8].Value = ((object)(p_is_measure_dim.Value));
            }
            else {
                command.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((p_att_ass_level == null)) {
                command.Parameters[9].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[9].Value = ((object)(p_att_ass_level));
            }
            if ((p_att_status == null)) {
                command.Parameters[10].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[10].Value = ((object)(p_att_status));
            }
            if ((p_att_is_time_format.HasValue == true)) {
                command.Parameters[11].Value = ((object)(p_att_is_time_format.Value));
            }
            else {
                command.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((p_xs_attlevel_ds.HasValue == true)) {
                command.Parameters[12].Value = ((object)(p_xs_attlevel_ds.Value));
            }
            else {
                command.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((p_xs_attlevel_group.HasValue == true)) {
                command.Parameters[13].Value = ((object)(p_xs_attlevel_group.Value));
            }
            else {
                command.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((p_xs_attlevel_section.HasValue == true)) {
                command.Parameters[14].Value = ((object)(p_xs_attlevel_section.Value));
            }
            else {
                command.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((p_xs_attlevel_obs.HasValue == true)) {
                command.Parameters[15].Value = ((object)(p_xs_attlevel_obs.Value));
            }
            else {
                command.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((p_xs_measure_code == null)) {
                command.Parameters[16].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[16].Value = ((object)(p_xs_measure_code));
            }
            if ((p_pk.HasValue == true)) {
                command.Parameters[17].Value = ((object)(p_pk.Value));
            }
            else {
                command.Parameters[17].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            if (((command.Parameters[17].Value == null) 
                        || (command.Parameters[17].Value.GetType() == typeof(global::System.DBNull)))) {
                p_pk = new global::System.Nullable<long>();
            }
            else {
                p_pk = new global::System.Nullable<long>(((long)(command.Parameters[17].Value)));
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int INSERT_COMPONENT_ANNOTATION(global::System.Nullable<long> p_comp_id, string p_id, string p_title, string p_type, string p_url, ref global::System.Nullable<long> p_pk) {
            global::System.Data.SqlClient.SqlCommand command = ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[32]));
            if ((p_comp_id.HasValue == true)) {
                command.Parameters[1].Value = ((object)(p_comp_id.Value));
            }
            else {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((p_id == null)) {
                command.Parameters[2].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[2].Value = ((object)(p_id));
            }
            if ((p_title == null)) {
                command.Parameters[3].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[3].Value = ((object)(p_title));
            }
            if ((p_type == null)) {
                command.Parameters[4].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[4].Value = ((object)(p_type));
            }
            if ((p_url == null)) {
                command.Parameters[5].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[5].Value = ((object)(p_url));
            }
            if ((p_pk.HasValue == true)) {
                command.Parameters[6].Value = ((object)(p_pk.Value));
            }
            else {
                command.Parameters[6].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            if (((command.Parameters[6].Value == null) 
                        || (command.Parameters[6].Value.GetType() == typeof(global::System.DBNull)))) {
                p_pk = new global::System.Nullable<long>();
            }
            else {
                p_pk = new global::System.Nullable<long>(((long)(command.Parameters[6].Value)));
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int INSERT_COMPONENT_MAP(global::System.Nullable<long> p_sm_id, global::System.Nullable<long> p_source_comp_id, global::System.Nullable<long> p_target_comp_id, ref global::System.Nullable<long> p_pk) {
            global::System.Data.SqlClient.SqlCommand command = ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[33]));
            if ((p_sm_id.HasValue == true)) {
                command.Parameters[1].Value = ((object)(p_sm_id.Value));
            }
            else {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((p_source_comp_id.HasValue == true)) {
                command.Parameters[2].Value = ((object)(p_source_comp_id.Value));
            }
            else {
                command.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((p_target_comp_id.HasValue == true)) {
                command.Parameters[3].Value = ((object)(p_target_comp_id.Value));
            }
            else {
                command.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((p_pk.HasValue == true)) {
                command.Parameters[4].Value = ((object)(p_pk.Value));
            }
            else {
                command.Parameters[4].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            if (((command.Parameters[4].Value == null) 
                        || (command.Parameters[4].Value.GetType() == typeof(global::System.DBNull)))) {
                p_pk = new global::System.Nullable<long>();
            }
            else {
                p_pk = new global::System.Nullable<long>(((long)(command.Parameters[4].Value)));
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int INSERT_CONCEPT(string p_id, global::System.Nullable<long> p_con_sch_id, global::System.Nullable<long> p_parent_con_id, ref global::System.Nullable<long> p_pk) {
            global::System.Data.SqlClient.SqlCommand command = ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[34]));
            if ((p_id == null)) {
                command.Parameters[1].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[1].Value = ((object)(p_id));
            }
            if ((p_con_sch_id.HasValue == true)) {
                command.Parameters[2].Value = ((object)(p_con_sch_id.Value));
            }
            else {
                command.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((p_parent_con_id.HasValue == true)) {
                command.Parameters[3].Value = ((object)(p_parent_con_id.Value));
            }
            else {
                command.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((p_pk.HasValue == true)) {
                command.Parameters[4].Value = ((object)(p_pk.Value));
            }
            else {
                command.Parameters[4].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            if (((command.Parameters[4].Value == null) 
                        || (command.Parameters[4].Value.GetType() == typeof(global::System.DBNull)))) {
                p_pk = new global::System.Nullable<long>();
            }
            else {
                p_pk = new global::System.Nullable<long>(((long)(command.Parameters[4].Value)));
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int INSERT_CONCEPT_I(string p_id, global::System.Nullable<long> p_con_sch_id, global::System.Nullable<long> p_parent_id, ref global::System.Nullable<long> p_pk) {
            global::System.Data.SqlClient.SqlCommand command = ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[35]));
            if ((p_id == null)) {
                command.Parameters[1].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[1].Value = ((object)(p_id));
            }
            if ((p_con_sch_id.HasValue == true)) {
                command.Parameters[2].Value = ((object)(p_con_sch_id.Value));
            }
            else {
                command.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((p_parent_id.HasValue == true)) {
                command.Parameters[3].Value = ((object)(p_parent_id.Value));
            }
            else {
                command.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((p_pk.HasValue == true)) {
                command.Parameters[4].Value = ((object)(p_pk.Value));
            }
            else {
                command.Parameters[4].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            if (((command.Parameters[4].Value == null) 
                        || (command.Parameters[4].Value.GetType() == typeof(global::System.DBNull)))) {
                p_pk = new global::System.Nullable<long>();
            }
            else {
                p_pk = new global::System.Nullable<long>(((long)(command.Parameters[4].Value)));
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int INSERT_CONCEPT_SCHEME(string p_id, string p_version, string p_agency, global::System.Nullable<global::System.DateTime> p_valid_from, global::System.Nullable<global::System.DateTime> p_valid_to, global::System.Nullable<int> p_is_final, string p_uri, global::System.Nullable<global::System.DateTime> p_last_modified, global::System.Nullable<bool> p_is_partial, ref global::System.Nullable<long> p_pk) {
            global::System.Data.SqlClient.SqlCommand command = ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[36]));
            if ((p_id == null)) {
                command.Parameters[1].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[1].Value = ((object)(p_id));
            }
            if ((p_version == null)) {
                command.Parameters[2].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[2].Value = ((object)(p_version));
            }
            if ((p_agency == null)) {
                command.Parameters[3].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[3].Value = ((object)(p_agency));
            }
            if ((p_valid_from.HasValue == true)) {
                command.Parameters[4].Value = ((object)(p_valid_from.Value));
            }
            else {
                command.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((p_valid_to.HasValue == true)) {
                command.Parameters[5].Value = ((object)(p_valid_to.Value));
            }
            else {
                command.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((p_is_final.HasValue == true)) {
                command.Parameters[6].Value = ((object)(p_is_final.Value));
            }
            else {
                command.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((p_uri == null)) {
                command.Parameters[7].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[7].Value = ((object)(p_uri));
            }
            if ((p_last_modified.HasValue == true)) {
                command.Parameters[8].Value = ((object)(p_last_modified.Value));
            }
            else {
                command.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((p_is_partial.HasValue == true)) {
                command.Parameters[9].Value = ((object)(p_is_partial.Value));
            }
            else {
                command.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((p_pk.HasValue == true)) {
                command.Parameters[10].Value = ((object)(p_pk.Value));
            }
            else {
                command.Parameters[10].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            if (((command.Parameters[10].Value == null) 
                        || (command.Parameters[10].Value.GetType() == typeof(global::System.DBNull)))) {
                p_pk = new global::System.Nullable<long>();
            }
            else {
                p_pk = new global::System.Nullable<long>(((long)(command.Parameters[10].Value)));
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int INSERT_CONCEPT_SCHEME_I(string p_id, string p_version, string p_agency, global::System.Nullable<global::System.DateTime> p_valid_from, global::System.Nullable<global::System.DateTime> p_valid_to, global::System.Nullable<int> p_is_final, string p_uri, global::System.Nullable<global::System.DateTime> p_last_modified, global::System.Nullable<bool> p_is_partial, ref global::System.Nullable<long> p_pk) {
            global::System.Data.SqlClient.SqlCommand command = ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[37]));
            if ((p_id == null)) {
                command.Parameters[1].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[1].Value = ((object)(p_id));
            }
            if ((p_version == null)) {
                command.Parameters[2].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[2].Value = ((object)(p_version));
            }
            if ((p_agency == null)) {
                command.Parameters[3].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[3].Value = ((object)(p_agency));
            }
            if ((p_valid_from.HasValue == true)) {
                command.Parameters[4].Value = ((object)(p_valid_from.Value));
            }
            else {
                command.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((p_valid_to.HasValue == true)) {
                command.Parameters[5].Value = ((object)(p_valid_to.Value));
            }
            else {
                command.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((p_is_final.HasValue == true)) {
                command.Parameters[6].Value = ((object)(p_is_final.Value));
            }
            else {
                command.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((p_uri == null)) {
                command.Parameters[7].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[7].Value = ((object)(p_uri));
            }
            if ((p_last_modified.HasValue == true)) {
                command.Parameters[8].Value = ((object)(p_last_modified.Value));
            }
            else {
                command.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((p_is_partial.HasValue == true)) {
                command.Parameters[9].Value = ((object)(p_is_partial.Value));
            }
            else {
                command.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((p_pk.HasValue == true)) {
                command.Parameters[10].Value = ((object)(p_pk.Value));
            }
            else {
                command.Parameters[10].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            if (((command.Parameters[10].Value == null) 
                        || (command.Parameters[10].Value.GetType() == typeof(global::System.DBNull)))) {
                p_pk = new global::System.Nullable<long>();
            }
            else {
                p_pk = new global::System.Nullable<long>(((long)(command.Parameters[10].Value)));
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int INSERT_CONSTRAINT_ATTACHMENT(global::System.Nullable<long> p_art_id, global::System.Nullable<long> p_cont_cons_id) {
            global::System.Data.SqlClient.SqlCommand command = ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[38]));
            if ((p_art_id.HasValue == true)) {
                command.Parameters[1].Value = ((object)(p_art_id.Value));
            }
            else {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((p_cont_cons_id.HasValue == true)) {
                command.Parameters[2].Value = ((object)(p_cont_cons_id.Value));
            }
            else {
                command.Parameters[2].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int INSERT_CONTENT_CONSTRAINT(string p_id, string p_version, string p_agency, global::System.Nullable<global::System.DateTime> p_valid_from, global::System.Nullable<global::System.DateTime> p_valid_to, global::System.Nullable<long> p_is_final, string p_uri, global::System.Nullable<global::System.DateTime> p_last_modified, 
                    global::System.Nullable<long> p_actual_data, string p_periodicity, string p_offset, string p_tolerance, ref global::System.Nullable<long> p_pk) {
            global::System.Data.SqlClient.SqlCommand command = ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[39]));
            if ((p_id == null)) {
                command.Parameters[1].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[1].Value = ((object)(p_id));
            }
            if ((p_version == null)) {
                command.Parameters[2].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[2].Value = ((object)(p_version));
            }
            if ((p_agency == null)) {
                command.Parameters[3].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[3].Value = ((object)(p_agency));
            }
            if ((p_valid_from.HasValue == true)) {
                command.Parameters[4].Value = ((object)(p_valid_from.Value));
            }
            else {
                command.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((p_valid_to.HasValue == true)) {
                command.Parameters[5].Value = ((object)(p_valid_to.Value));
            }
            else {
                command.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((p_is_final.HasValue == true)) {
                command.Parameters[6].Value = ((object)(p_is_final.Value));
            }
            else {
                command.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((p_uri == null)) {
                command.Parameters[7].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[7].Value = ((object)(p_uri));
            }
            if ((p_last_modified.HasValue == true)) {
                command.Parameters[8].Value = ((object)(p_last_modified.Value));
            }
            else {
                command.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((p_actual_data.HasValue == true)) {
                command.Parameters[9].Value = ((object)(p_actual_data.Value));
            }
            else {
                command.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((p_periodicity == null)) {
                command.Parameters[10].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[10].Value = ((object)(p_periodicity));
            }
            if ((p_offset == null)) {
                command.Parameters[11].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[11].Value = ((object)(p_offset));
            }
            if ((p_tolerance == null)) {
                command.Parameters[12].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[12].Value = ((object)(p_tolerance));
            }
            if ((p_pk.HasValue == true)) {
                command.Parameters[13].Value = ((object)(p_pk.Value));
            }
            else {
                command.Parameters[13].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            if (((command.Parameters[13].Value == null) 
                        || (command.Parameters[13].Value.GetType() == typeof(global::System.DBNull)))) {
                p_pk = new global::System.Nullable<long>();
            }
            else {
                p_pk = new global::System.Nullable<long>(((long)(command.Parameters[13].Value)));
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int INSERT_CUBE_REGION(global::System.Nullable<long> p_cont_cons_id, global::System.Nullable<long> p_include, ref global::System.Nullable<long> p_pk) {
            global::System.Data.SqlClient.SqlCommand command = ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[40]));
            if ((p_cont_cons_id.HasValue == true)) {
                command.Parameters[1].Value = ((object)(p_cont_cons_id.Value));
            }
            else {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((p_include.HasValue == true)) {
                command.Parameters[2].Value = ((object)(p_include.Value));
            }
            else {
                command.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((p_pk.HasValue == true)) {
                command.Parameters[3].Value = ((object)(p_pk.Value));
            }
            else {
                command.Parameters[3].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            if (((command.Parameters[3].Value == null) 
                        || (command.Parameters[3].Value.GetType() == typeof(global::System.DBNull)))) {
                p_pk = new global::System.Nullable<long>();
            }
            else {
                p_pk = new global::System.Nullable<long>(((long)(command.Parameters[3].Value)));
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int INSERT_CUBE_REGION_KEY_VALUE(global::System.Nullable<long> p_cube_region_id, string p_member_id, string p_component_type, global::System.Nullable<long> p_include, ref global::System.Nullable<long> p_pk) {
            global::System.Data.SqlClient.SqlCommand command = ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[41]));
            if ((p_cube_region_id.HasValue == true)) {
                command.Parameters[1].Value = ((object)(p_cube_region_id.Value));
            }
            else {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((p_member_id == null)) {
                command.Parameters[2].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[2].Value = ((object)(p_member_id));
            }
            if ((p_component_type == null)) {
                command.Parameters[3].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[3].Value = ((object)(p_component_type));
            }
            if ((p_include.HasValue == true)) {
                command.Parameters[4].Value = ((object)(p_include.Value));
            }
            else {
                command.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((p_pk.HasValue == true)) {
                command.Parameters[5].Value = ((object)(p_pk.Value));
            }
            else {
                command.Parameters[5].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            if (((command.Parameters[5].Value == null) 
                        || (command.Parameters[5].Value.GetType() == typeof(global::System.DBNull)))) {
                p_pk = new global::System.Nullable<long>();
            }
            else {
                p_pk = new global::System.Nullable<long>(((long)(command.Parameters[5].Value)));
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int INSERT_CUBE_REGION_VALUE(global::System.Nullable<long> p_cube_region_key_value_id, string p_member_value, global::System.Nullable<long> p_include) {
            global::System.Data.SqlClient.SqlCommand command = ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[42]));
            if ((p_cube_region_key_value_id.HasValue == true)) {
                command.Parameters[1].Value = ((object)(p_cube_region_key_value_id.Value));
            }
            else {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((p_member_value == null)) {
                command.Parameters[2].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                command.Parameters[2].Value = ((object)(p_member_value));
            }
            if ((p_include.HasValue == true)) {
                command.Parameters[3].Value = ((object)(p_include.Value));
            }
            else {
                command.Parameters[3].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

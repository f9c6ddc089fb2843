namespace org.ralralor.ma.MaStoreDataSetTableAdapters {
public partial class QueriesTableAdapter : global::System.ComponentModel.Component {
    protected System.Data.IDbCommand[] CommandCollection {
        get;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public virtual long? getVersion(string p_version, int? particle) {
        System.Data.SqlClient.SqlCommand command = ((System.Data.SqlClient.SqlCommand)(this.CommandCollection[78]));
        if ((p_version == null)) {
            command.Parameters[1].Value = global::System.DBNull.Value;
        }
        else {
            command.Parameters[1].Value = ((string)(p_version));
        }
        if ((particle.HasValue == true)) {
            command.Parameters[2].Value = ((int)(particle.Value));
        }
        else {
            command.Parameters[2].Value = global::System.DBNull.Value;
        }
        System.Data.ConnectionState previousConnectionState = command.Connection.State;
        if (((command.Connection.State & System.Data.ConnectionState.Open) 
                    != System.Data.ConnectionState.Open)) {
            command.Connection.Open();
        }
        try {
            command.ExecuteNonQuery();
        }
        finally {
            if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                command.Connection.Close();
            }
        }
        if (((command.Parameters[0].Value == null) 
                    || (command.Parameters[0].Value.GetType() == typeof(global::System.DBNull)))) {
            return new System.Nullable<long>();
        }
        else {
            return ((long?)(command.Parameters[0].Value));
        }
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public virtual bool? isEqualVersion(long? x1, long? y1, long? z1, long? x2, long? y2, long? z2) {
        System.Data.SqlClient.SqlCommand command = ((System.Data.SqlClient.SqlCommand)(this.CommandCollection[79]));
        if ((x1.HasValue == true)) {
            command.Parameters[1].Value = ((long)(x1.Value));
        }
        else {
            command.Parameters[1].Value = global::System.DBNull.Value;
        }
        if ((y1.HasValue == true)) {
            command.Parameters[2].Value = ((long)(y1.Value));
        }
        else {
            command.Parameters[2].Value = global::System.DBNull.Value;
        }
        if ((z1.HasValue == true)) {
            command.Parameters[3].Value = ((long)(z1.Value));
        }
        else {
            command.Parameters[3].Value = global::System.DBNull.Value;
        }
        if ((x2.HasValue == true)) {
            command.Parameters[4].Value = ((long)(x2.Value));
        }
        else {
            command.Parameters[4].Value = global::System.DBNull.Value;
        }
        if ((y2.HasValue == true)) {
            command.Parameters[5].Value = ((long)(y2.Value));
        }
        else {
            command.Parameters[5].Value = global::System.DBNull.Value;
        }
        if ((z2.HasValue == true)) {
            command.Parameters[6].Value = ((long)(z2.Value));
        }
        else {
            command.Parameters[6].Value = global::System.DBNull.Value;
        }
        System.Data.ConnectionState previousConnectionState = command.Connection.State;
        if (((command.Connection.State & System.Data.ConnectionState.Open) 
                    != System.Data.ConnectionState.Open)) {
            command.Connection.Open();
        }
        try {
            command.ExecuteNonQuery();
        }
        finally {
            if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                command.Connection.Close();
            }
        }
        if (((command.Parameters[0].Value == null) 
                    || (command.Parameters[0].Value.GetType() == typeof(global::System.DBNull)))) {
            return new System.Nullable<bool>();
        }
        else {
            return ((bool?)(command.Parameters[0].Value));
        }
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public virtual bool? isGreaterVersion(long? x1, long? y1, long? z1, long? x2, long? y2, long? z2) {
        System.Data.SqlClient.SqlCommand command = ((System.Data.SqlClient.SqlCommand)(this.CommandCollection[80]));
        if ((x1.HasValue == true)) {
            command.Parameters[1].Value = ((long)(x1.Value));
        }
        else {
            command.Parameters[1].Value = global::System.DBNull.Value;
        }
        if ((y1.HasValue == true)) {
            command.Parameters[2].Value = ((long)(y1.Value));
        }
        else {
            command.Parameters[2].Value = global::System.DBNull.Value;
        }
        if ((z1.HasValue == true)) {
            command.Parameters[3].Value = ((long)(z1.Value));
        }
        else {
            command.Parameters[3].Value = global::System.DBNull.Value;
        }
        if ((x2.HasValue == true)) {
            command.Parameters[4].Value = ((long)(x2.Value));
        }
        else {
            command.Parameters[4].Value = global::System.DBNull.Value;
        }
        if ((y2.HasValue == true)) {
            command.Parameters[5].Value = ((long)(y2.Value));
        }
        else {
            command.Parameters[5].Value = global::System.DBNull.Value;
        }
        if ((z2.HasValue == true)) {
            command.Parameters[6].Value = ((long)(z2.Value));
        }
        else {
            command.Parameters[6].Value = global::System.DBNull.Value;
        }
        System.Data.ConnectionState previousConnectionState = command.Connection.State;
        if (((command.Connection.State & System.Data.ConnectionState.Open) 
                    != System.Data.ConnectionState.Open)) {
            command.Connection.Open();
        }
        try {
            command.ExecuteNonQuery();
        }
        finally {
            if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                command.Connection.Close();
            }
        }
        if (((command.Parameters[0].Value == null) 
                    || (command.Parameters[0].Value.GetType() == typeof(global::System.DBNull)))) {
            return new System.Nullable<bool>();
        }
        else {
            return ((bool?)(command.Parameters[0].Value));
        }
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public virtual string versionToString(long? particle1, long? particle2, long? particle3) {
        System.Data.SqlClient.SqlCommand command = ((System.Data.SqlClient.SqlCommand)(this.CommandCollection[81]));
        if ((particle1.HasValue == true)) {
            command.Parameters[1].Value = ((long)(particle1.Value));
        }
        else {
            command.Parameters[1].Value = global::System.DBNull.Value;
        }
        if ((particle2.HasValue == true)) {
            command.Parameters[2].Value = ((long)(particle2.Value));
        }
        else {
            command.Parameters[2].Value = global::System.DBNull.Value;
        }
        if ((particle3.HasValue == true)) {
            command.Parameters[3].Value = ((long)(particle3.Value));
        }
        else {
            command.Parameters[3].Value = global::System.DBNull.Value;
        }
        System.Data.ConnectionState previousConnectionState = command.Connection.State;
        if (((command.Connection.State & System.Data.ConnectionState.Open) 
                    != System.Data.ConnectionState.Open)) {
            command.Connection.Open();
        }
        try {
            command.ExecuteNonQuery();
        }
        finally {
            if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                command.Connection.Close();
            }
        }
        if (((command.Parameters[0].Value == null) 
                    || (command.Parameters[0].Value.GetType() == typeof(global::System.DBNull)))) {
            return null;
        }
        else {
            return ((string)(command.Parameters[0].Value));
        }
    }
}
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;

namespace org.ralralor.ma.store.maTableAdapters
{
    using System.Reflection;

    /// <summary>
    /// Base class for all other classes. It has the necessary functionality
    /// in order to use any kind of provider in C#
    /// </summary>
    public class MaGuiDataAdapter : IDisposable
    {
        /// <summary>
        /// The column names whose values identify a dependent record.
        /// </summary>
        private static readonly string[] IdentifierColumns = { "NAME", "ID", "VERSION", "AGENCY", "USERNAME" };

        /// <summary>
        /// Named adapters are keyed by method name, such as "FillByPK". Subclasses add to them with
        /// Add, so a duplicate name throws.
        /// </summary>
        private readonly Dictionary<string, DbDataAdapter> _adapterCollection = new Dictionary<string, DbDataAdapter>();
        /// <summary>
        /// Filled by AddDependencies overrides once InitialiseDependencies runs.
        /// </summary>
        private readonly Dictionary<string, Dependency> _blockingDependenciesCollection = new Dictionary<string, Dependency>();
        /// <summary>
        /// Holds "GetCount", "GetMaxId", "GetIdentifiers_&lt;column&gt;" and any commands added by
        /// subclasses.
        /// </summary>
        private readonly Dictionary<string, DbCommand> _commandCollection = new Dictionary<string, DbCommand>();
        private readonly static log4net.ILog _log = log4net.LogManager.GetLogger(typeof(MaGuiDataAdapter));

        /// <summary>
        /// When not set, this falls back to the factory's shared connection, which all adapters
        /// then use.
        /// </summary>
        private DbConnection _connection;
        private DbTransaction _transaction;

        /// <summary>
        /// Initializes a new instance of the <see cref="MaGuiDataAdapter" /> class.
        /// </summary>
        /// <param name="dataTableType">Type of the data table.</param>
        /// <param name="tableExistsInDB">if set to <c>true</c> [table exists in DB].</param>
        public MaGuiDataAdapter(
            bool tableExistsInDB,
            Type dataTableType
            )
        {
            // Inside a process whose name contains "devenv" or "vcsexpress", nothing is
            // initialised: no adapter, no commands, and no table name or primary key. Any later
            // fill, update or count on such an instance fails.
            if (Process.GetCurrentProcess().ProcessName.ToLowerInvariant().IndexOf("devenv", StringComparison.Ordinal) == -1
                && Process.GetCurrentProcess().ProcessName.ToLowerInvariant().IndexOf("vcsexpress", StringComparison.Ordinal) == -1)
            {

                // The typed table is created only to read its TableName and PrimaryKey. It must
                // have a public parameterless constructor, or GetConstructor returns null.
                DataTable table = (DataTable)dataTableType.GetConstructor(new Type[] { }).Invoke(new object[] { });
                this.TableExistsInDB = tableExistsInDB;
                this.TableName = table.TableName;
                if (this.TableExistsInDB)
                {
                    _log.DebugFormat("Created strong typed adapter for mapping store table '{0}' ", this.TableName);
                }
                // Only a single-column key is used. With a composite key or no key, PrimaryKey
                // stays null, which turns off FillByPK, "GetMaxId", the insert handler and
                // GetDependencies.
                if (table.PrimaryKey.Length == 1)
                {
                    this.PrimaryKey = table.PrimaryKey[0].ColumnName;
                    _log.DebugFormat("Found Primary key '{1}' for mapping store table '{0}' ", this.TableName, PrimaryKey);
                }
                else if (this.TableExistsInDB)
                {
                    _log.WarnFormat("Created adapter for mapping store table '{0}' but not primary key found.", this.TableName);
                }
                // Must come after TableName and PrimaryKey are set, because the SQL built here
                // embeds both.
                InitializeAdapters();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MaGuiDataAdapter" /> class.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="tableExistsInDB">if set to <c>true</c> [table exists in DB].</param>
        public MaGuiDataAdapter(
            bool tableExistsInDB,
            string tableName)
        {
            if (Process.GetCurrentProcess().ProcessName.IndexOf("devenv") == -1
                && Process.GetCurrentProcess().ProcessName.ToLower().IndexOf("vcsexpress") == -1)
            {

                this.TableExistsInDB = tableExistsInDB;
                this.TableName = tableName;
                if (this.TableExistsInDB)
                {
                    _log.DebugFormat("Created adapter for mapping store table '{0}' ", this.TableName);
                }
                InitializeAdapters();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MaGuiDataAdapter"/> class.
        /// </summary>
        /// <param name="tableExistsInDB">
        /// The table exists in DB.
        /// </param>
        /// <param name="tableName">
        /// Name of the table.
        /// </param>
        /// <param name="primaryKey">
        /// The primary key.
        /// </param>
        public MaGuiDataAdapter(
            bool tableExistsInDB,
            string tableName,
            string primaryKey)
        {
            if (Process.GetCurrentProcess().ProcessName.IndexOf("devenv") == -1
                && Process.GetCurrentProcess().ProcessName.ToLower().IndexOf("vcsexpress") == -1)
            {

                this.TableExistsInDB = tableExistsInDB;
                this.TableName = tableName;
                this.PrimaryKey = primaryKey;
                if (this.TableExistsInDB)
                {
                    _log.DebugFormat("Created adapter for mapping store table '{0}' ", this.TableName);
                    // A key of only whitespace triggers this warning, but the later IsNullOrEmpty
                    // checks still treat it as set.
                    if (string.IsNullOrWhiteSpace(this.PrimaryKey))
                    {
                        _log.WarnFormat("Created adapter for mapping store table '{0}' but not primary key found.", this.TableName);
                    }

                }
                InitializeAdapters();
            }
        }
        #region Properties

        /// <summary>
        /// The main adapter which is used for filling and updating
        /// </summary>
        /// <value>The adapter.</value>
        public DbDataAdapter Adapter { get; set; }

        /// <summary>
        /// Clears the data table or data set before filling it
        /// </summary>
        public bool ClearBeforeFill { get; set; }

        /// <summary>
        /// Gets or sets the connection.
        /// </summary>
        /// <value>The connection.</value>
        public DbConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    _connection = MaGuiDataAdapterFactory.Connection;
                }
                return _connection;
            }
            set
            {
                // Re-points every owned command to the new connection. The main adapter is skipped
                // when it is null.
                _connection = value;
                if (this.Adapter != null && this.Adapter.SelectCommand != null)
                {
                    this.Adapter.SelectCommand.Connection = value;
                }
                if (this.Adapter != null && this.Adapter.InsertCommand != null)
                {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if (this.Adapter != null && this.Adapter.DeleteCommand != null)
                {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if (this.Adapter != null && this.Adapter.UpdateCommand != null)
                {
                    this.Adapter.UpdateCommand.Connection = value;
                }

                // Named adapters have only a select command; they are built without insert, update
                // or delete.
                foreach (DbDataAdapter adapter in this.AdapterCollection.Values)
                {
                    adapter.SelectCommand.Connection = value;
                }

                foreach (DbCommand command in this.CommandCollection.Values)
                {
                    command.Connection = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the transaction.
        /// </summary>
        /// <value>The transaction.</value>
        public DbTransaction Transaction
        {
            get
            {
                return _transaction;
            }
            set
            {
                // null clears the transaction from every owned command.
                _transaction = value;
                foreach (DbDataAdapter adapter in this.AdapterCollection.Values)
                {
                    adapter.SelectCommand.Transaction = this._transaction;
                }

                foreach (DbCommand command in this.CommandCollection.Values)
                {
                    command.Transaction = this._transaction;
                }

                // Here the main adapter is null-checked, since it is null when the table is not in
                // the DB.
                if (this.Adapter != null && this.Adapter.SelectCommand != null)
                {
                    this.Adapter.SelectCommand.Transaction = this._transaction;
                }

                if (this.Adapter != null && this.Adapter.DeleteCommand != null)
                {
                    this.Adapter.DeleteCommand.Transaction = this._transaction;
                }

                if (this.Adapter != null && this.Adapter.InsertCommand != null)
                {
                    this.Adapter.InsertCommand.Transaction = this._transaction;
                }

                if (this.Adapter != null && this.Adapter.UpdateCommand != null)
                {
                    this.Adapter.UpdateCommand.Transaction = this._transaction;
                }

            }
        }
        /// <summary>
        /// Provider Name
        /// </summary>
        /// <value>The name of the provider.</value>
        protected static string ProviderName
        {
            get
            {
                return MaGuiDataAdapterFactory.ProviderName;
            }
        }
        /// <summary>
        /// Gets all the adapters
        /// </summary>
        /// <value>All the adapters.</value>
        protected Dictionary<string, DbDataAdapter> AdapterCollection
        {
            get
            {
                return this._adapterCollection;
            }
        }
        /// <summary>
        /// Gets the blocking dependencies collection.
        /// </summary>
        /// <value>The blocking dependencies collection.</value>
        protected Dictionary<string, Dependency> BlockingDependenciesCollection
        {
            get
            {
                return this._blockingDependenciesCollection;
            }
        }

        
        /// <summary>
        /// Gets all the commands
        /// </summary>
        /// <value>The command collection.</value>
        protected Dictionary<string, DbCommand> CommandCollection
        {
            get
            {
                return this._commandCollection;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [dependencies initialised].
        /// </summary>
        /// <value><c>true</c> if [dependencies initialised]; otherwise, <c>false</c>.</value>
        protected bool DependenciesInitialised
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the primary key.
        /// </summary>
        /// <value>The primary key.</value>
        protected string PrimaryKey
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets a value indicating whether [table exists in DB].
        /// </summary>
        /// <value><c>true</c> if [table exists in DB]; otherwise, <c>false</c>.</value>
        protected bool TableExistsInDB
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        protected string TableName
        {
            get;
            set;
        }
        #endregion

        #region FillMethods
        /// <summary>
        /// Fills the specified data set.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <returns>The number of rows added to or refreshed in the DataSet.</returns>
        public virtual int Fill(DataSet dataSet)
        {
            if (this.TableExistsInDB)
            {
                if (ClearBeforeFill)
                {
                    // Clears every table in the data set, not only this adapter's table.
                    dataSet.Clear();
                }
                // Fails if the data set has no table with this adapter's name.
                return this.Adapter.Fill(dataSet.Tables[this.TableName]);
            }
            else
            {
                throw new Exception(string.Format("Cannot fill because table {0} does not exist in DB.", this.TableName));
            }

        }

        /// <summary>
        /// Fills the specified data table.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <returns>The number of rows added to or refreshed in the DataTable.</returns>
        public virtual int Fill(DataTable dataTable)
        {
            if (this.TableExistsInDB)
            {
                if (ClearBeforeFill)
                {
                    dataTable.Clear();
                }
                return this.Adapter.Fill(dataTable);
            }
            else
            {
                throw new Exception(string.Format("Cannot fill because table {0} does not exist in DB.", this.TableName));
            }
        }

        /// <summary>
        /// Fills the by PK.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="id">The id.</param>
        /// <returns>
        /// The number of rows added to or refreshed in the DataSet.
        /// </returns>
        public int FillByPK(DataSet dataSet, long id)
        {
            // Binds the id as Int64. Use the DbType overload for keys of other types.
            return this.FillByPK(dataSet, DbType.Int64, id);
        }

        /// <summary>
        /// Fills the by PK.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="id">The id.</param>
        /// <returns>
        /// The number of rows added to or refreshed in the DataSet.
        /// </returns>
        public int FillByPK(DataSet dataSet, DbType dbtype, object id)
        {
            if (string.IsNullOrEmpty(this.PrimaryKey))
            {
                throw new Exception("No primary key has been set to the Adapter");
            }
            if (!this.TableExistsInDB)
            {
                throw new Exception(string.Format("Cannot fill because table {0} does not exist in DB.", this.TableName));
            }
            // "FillByPK" runs SELECT * WHERE key = @param and exists only when TableExistsInDB is
            // true.
            DbDataAdapter adapter = AdapterCollection["FillByPK"];

            List<MaGuiParameter> parameters = new List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("param", dbtype, id));
            AddParametersToAdapter(parameters, adapter);

            if (ClearBeforeFill)
            {
                dataSet.Clear();
            }
            return adapter.Fill(dataSet.Tables[this.TableName]);
        }

       

        /// <summary>
        /// Fills the by PK.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <param name="id">The id.</param>
        /// <returns>
        /// The number of rows added to or refreshed in the DataTable.
        /// </returns>
        public int FillByPK(DataTable dataTable, long id)
        {
            return this.FillByPK(dataTable, DbType.Int64, id);
        }

        /// <summary>
        /// Fills the by PK.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <param name="id">The id.</param>
        /// <returns>
        /// The number of rows added to or refreshed in the DataTable.
        /// </returns>
        public int FillByPK(DataTable dataTable, DbType dbtype, object id)
        {
            if (string.IsNullOrEmpty(this.PrimaryKey))
            {
                throw new Exception("No primary key has been set to the Adapter");
            }
            if (!this.TableExistsInDB)
            {
                throw new Exception(string.Format("Cannot fill because table {0} does not exist in DB.", this.TableName));
            }
            DbDataAdapter adapter = AdapterCollection["FillByPK"];

            List<MaGuiParameter> parameters = new List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("param", dbtype, id));
            AddParametersToAdapter(parameters, adapter);

            if (ClearBeforeFill)
            {
                dataTable.Clear();
            }
            return adapter.Fill(dataTable);
        }
        #endregion

        #region CustomMethods
        /// <summary>
        /// Executes a custom query
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>Number of affected rows</returns>
        public static int CustomExecute(string query, List<MaGuiParameter> parameters)
        {
            // The command is used once and disposed. The query must write its parameters in @name
            // form.
            using (DbCommand cmd = GetCommandForCustomMethod(query, parameters))
            {
                return CommandExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Executes the scalar.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>Value of first column of first row</returns>
        public static object CustomExecuteScalar(string query, List<MaGuiParameter> parameters)
        {
            using (DbCommand cmd = GetCommandForCustomMethod(query, parameters))
            {
                return CommandExecuteScalar(cmd);
            }
        }

        /// <summary>
        /// Customs the fill.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="query">The query.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The number of rows added to or refreshed in the DataSet.</returns>
        public int CustomFill(DataSet dataSet, string query, List<MaGuiParameter> parameters)
        {
            // A new adapter is built per call. ClearBeforeFill is not applied, so fetched rows are
            // merged into the table.
            return GetDataAdapterForCustomFillMethod(query, parameters).Fill(dataSet.Tables[this.TableName]);
        }

        /// <summary>
        /// Customs the fill.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <param name="query">The query.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>
        /// The number of rows added to or refreshed in the DataTable.
        /// </returns>
        public int CustomFill(DataTable dataTable, string query, List<MaGuiParameter> parameters)
        {
            return GetDataAdapterForCustomFillMethod(query, parameters).Fill(dataTable);
        }

        /// <summary>
        /// Gets the number of rows in the table.
        /// </summary>
        /// <returns>The number of rows, or -1 if it could not be read</returns>
        public int GetCount()
        {
            // Stays -1 only when the scalar is null.
            int count = -1;
            if (this.TableExistsInDB)
            {
                object result = CommandExecuteScalar(this.CommandCollection["GetCount"]);
                if (result != null)
                {
                    count = Convert.ToInt32(result);
                }
            }
            else
            {
                throw new Exception(string.Format("Cannot fill because table {0} does not exist in DB.", this.TableName));
            }
            return count;
        }

        #endregion

        #region Dependency Methods

        /// <summary>
        /// Gets the records of other tables that depend on the record with the given primary key.
        /// </summary>
        /// <param name="primaryKey">The primary key value.</param>
        /// <returns>The identifiers of the dependent records per dependency name</returns>
        public virtual Dictionary<string, List<string>> GetDependencies(long primaryKey)
        {
            Dictionary<string, List<string>> dependencies = new Dictionary<string, List<string>>();
            // Returns an empty dictionary, never null, when the table is missing, there is no key,
            // or InitialiseDependencies has not run.
            if (this.TableExistsInDB && !string.IsNullOrEmpty(this.PrimaryKey) && this.DependenciesInitialised)
            {
                foreach (KeyValuePair<string, Dependency> dependency in this._blockingDependenciesCollection)
                {
                    // Each dependency's own adapter queries its table by the foreign key column.
                    // Dependencies with no referencing rows are left out.
                    List<string> identifiers = dependency.Value.maGuiAdapter.GetIdentifiers(dependency.Value.foreignKey, primaryKey);
                    if (identifiers.Count > 0)
                    {
                        dependencies.Add(dependency.Key, identifiers);
                    }
                }
            }
            return dependencies;
        }

        /// <summary>
        /// Gets the identifying values of the records that reference the given foreign key value.
        /// </summary>
        /// <param name="foreignKey">The foreign key column.</param>
        /// <param name="foreignKeyValue">The foreign key value.</param>
        /// <returns>The identifying values, with an empty entry between records</returns>
        public virtual List<string> GetIdentifiers(string foreignKey, long foreignKeyValue)
        {
            List<string> identifiers = new List<string>();
            // One command is cached per foreign key column, created on first use and kept until
            // Dispose.
            string commandName = string.Format("GetIdentifiers_{0}", foreignKey);
            DbCommand command;
            if (!this.CommandCollection.TryGetValue(commandName, out command))
            {
                // The table and column names go straight into the SQL text; only the value is a
                // parameter.
                command = this.CreateCommandForCustomMethod(string.Format("SELECT * FROM {0} WHERE {1} = @param", this.TableName, foreignKey));
                this.CommandCollection.Add(commandName, command);
            }

            List<MaGuiParameter> parameters = new List<MaGuiParameter>();
            parameters.Add(new MaGuiParameter("param", DbType.Int64, foreignKeyValue));
            AddParametersToCommand(parameters, command);

            // ExecuteReader does not open the connection. As in CommandExecuteNonQuery, a closed one
            // is opened here and closed in finally, also when the command throws.
            bool mustCloseWhenFinished = false;
            if (command.Connection.State == ConnectionState.Closed)
            {
                command.Connection.Open();
                mustCloseWhenFinished = true;
            }
            try
            {
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            // Only string values count. Numbers and DBNull give null through "as" and
                            // are skipped.
                            string value = reader[i] as string;
                            // The name is matched in upper case against IdentifierColumns, but the
                            // output keeps the column's own spelling.
                            string columnName = reader.GetName(i).ToUpperInvariant();
                            if (!string.IsNullOrEmpty(value) && IdentifierColumns.Contains(columnName))
                            {
                                identifiers.Add(string.Format("{0} : {1}", reader.GetName(i), reader[i]));
                            }
                        }
                        // An empty entry separates records. Two rows with ID and VERSION give "ID :
                        // A", "VERSION : 1", "", "ID : B", "VERSION : 2", with the trailing empty
                        // entry removed below.
                        identifiers.Add(string.Empty);
                    }

                    if (identifiers.Count > 0)
                    {
                        // One row with no identifier values yields an empty list. Two such rows yield
                        // a single empty entry, which still counts as a dependency.
                        identifiers.RemoveAt(identifiers.Count - 1);
                    }
                }
            }
            finally
            {
                if (mustCloseWhenFinished && command.Connection.State != ConnectionState.Closed)
                {
                    command.Connection.Close();
                }
            }

            return identifiers;
        }

        /// <summary>
        /// Initialises the dependencies once.
        /// </summary>
        public void InitialiseDependencies()
        {
            if (!this.DependenciesInitialised)
            {
                // The flag is set before AddDependencies runs, so entries are never added twice,
                // even if the first run threw part-way.
                this.DependenciesInitialised = true;
                this.AddDependencies();
            }
        }

        #endregion

        #region UpdateMethods
        /// <summary>
        /// Updates the DataSet.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <returns>Number of affected rows</returns>
        public int Update(DataSet dataSet)
        {
            if (this.TableExistsInDB)
            {
                return this.Adapter.Update(dataSet.Tables[this.TableName]);
            }
            else
            {
                throw new Exception(string.Format("Cannot update because table {0} does not exist in DB.", this.TableName));
            }
        }

        /// <summary>
        /// Updates the DataTable.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <returns>Number of affected rows</returns>
        public int Update(DataTable dataTable)
        {
            if (this.TableExistsInDB)
            {
                return this.Adapter.Update(dataTable);
            }
            else
            {
                throw new Exception(string.Format("Cannot update because table {0} does not exist in DB.", this.TableName));
            }
        }

        /// <summary>
        /// Updates the DataRow.
        /// </summary>
        /// <param name="dataRow">The data row.</param>
        /// <returns>Number of affected rows</returns>
        public int Update(DataRow dataRow)
        {
            if (this.TableExistsInDB)
            {
                return this.Adapter.Update(new DataRow[] { dataRow });
            }
            else
            {
                throw new Exception(string.Format("Cannot update because table {0} does not exist in DB.", this.TableName));
            }
        }

        /// <summary>
        /// Updates an array of DataRow objects.
        /// </summary>
        /// <param name="dataRows">An array of DataRow objects.</param>
        /// <returns>
        /// Number of affected rows
        /// </returns>
        public int Update(DataRow[] dataRows)
        {
            if (this.TableExistsInDB)
            {
                return this.Adapter.Update(dataRows);
            }
            else
            {
                throw new Exception(string.Format("Cannot update because table {0} does not exist in DB.", this.TableName));
            }
        }
        #endregion

        /// <summary>
        /// Releases the resources
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region Static methods

        /// <summary>
        /// Gets the command for custom method.
        /// </summary>
        /// <param name="selectQuery">The select query.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The <see cref="DbCommand"/>.</returns>
        internal static DbCommand GetCommandForCustomMethod(string selectQuery, List<MaGuiParameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                // Each @name in the text becomes the provider's placeholder. Example for OleDb: "A
                // = @p1 AND B = @p2" becomes "A = ? AND B = ?". OleDb binds by position, so list
                // order must follow the order in which the parameters appear in the query. A name
                // that is a prefix of another, such as @id and @idx, rewrites part of the longer
                // one.
                selectQuery = selectQuery.Replace(string.Format("@{0}", parameter.ParameterName), GetParameterNameForQuery(parameter.ParameterName));
            }
            var cmd = MaGuiDataAdapterFactory.CreateCommand(selectQuery);
            foreach (MaGuiParameter param in parameters)
            {
                var dbParam = MaGuiDataAdapterFactory.Factory.CreateParameter();
                dbParam.ParameterName = GetParameterName(param.ParameterName);
                dbParam.DbType = param.DBType;
                dbParam.Value = param.Value;
                cmd.Parameters.Add(dbParam);
            }
            return cmd;
        }

        /// <summary>
        /// Gets the data adapter for custom fill method.
        /// </summary>
        /// <param name="selectQuery">The select query.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The <see cref="DbDataAdapter"/>.</returns>
        internal static DbDataAdapter GetDataAdapterForCustomFillMethod(string selectQuery, List<MaGuiParameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                selectQuery = selectQuery.Replace(string.Format("@{0}", parameter.ParameterName), GetParameterNameForQuery(parameter.ParameterName));
            }
            // false builds a select-only adapter; no command builder is used.
            var adapter = MaGuiDataAdapterFactory.CreateDataAdapter(false, selectQuery, null);
            foreach (MaGuiParameter param in parameters)
            {
                var dbParam = MaGuiDataAdapterFactory.Factory.CreateParameter();
                dbParam.ParameterName = GetParameterName(param.ParameterName);
                dbParam.Value = param.Value;
                dbParam.DbType = param.DBType;
                adapter.SelectCommand.Parameters.Add(dbParam);
            }
            return adapter;

        }

        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The Name of the Parameter based on the provider</returns>
        internal static string GetParameterName(string name)
        {
            string paramName = string.Empty;
            // Sets the name given to the DbParameter. For "itemid": SqlClient gives "@itemid",
            // OleDb "itemid", Oracle ":itemid" and MySQL "?itemid". Unknown providers get the "@"
            // form.
            switch (ProviderName.ToLower())
            {
                case "system.data.sqlclient":
                    paramName = string.Format("@{0}", name);
                    break;
                case "system.data.oledb":
                    paramName = name;
                    break;
                case "oracle.dataaccess.client":
                case "oracle.manageddataaccess.client":
                    paramName = string.Format(":{0}", name);
                    break;
                case "mysql.data.mysqlclient":
                    paramName = string.Format("?{0}", name);
                    break;
                default:
                    paramName = string.Format("@{0}", name);
                    break;
            }
            return paramName;
        }

        

        /// <summary>
        /// Gets the name of the parameter for query.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The name parameter name to use for query based on the provider</returns>
        internal static string GetParameterNameForQuery(string name)
        {
            string paramName = string.Empty;
            // Differs from GetParameterName only for OleDb, where every parameter becomes a
            // positional "?".
            switch (ProviderName.ToLower())
            {
                case "system.data.sqlclient":
                    paramName = string.Format("@{0}", name);
                    break;
                case "system.data.oledb":
                    paramName = "?";
                    break;
                case "oracle.dataaccess.client":
                case "oracle.manageddataaccess.client":
                    paramName = string.Format(":{0}", name);
                    break;
                case "mysql.data.mysqlclient":
                    paramName = string.Format("?{0}", name);
                    break;
                default:
                    paramName = string.Format("@{0}", name);
                    break;
            }
            return paramName;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Executes the non query.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>The number of affected rows</returns>
        protected static int CommandExecuteNonQuery(DbCommand command)
        {
            int returnValue = -1;
            bool mustCloseWhenFinished = false;
            // Opens only a closed connection and closes only what it opened. Inside
            // BeginTransaction the connection is already open, so it stays open for the
            // transaction.
            if (command.Connection.State == System.Data.ConnectionState.Closed)
            {
                command.Connection.Open();
                mustCloseWhenFinished = true;
            }
            try
            {
                returnValue = command.ExecuteNonQuery();
            }
            finally
            {
                // Closes in finally, so the connection is released even when the command throws.
                if (mustCloseWhenFinished && command.Connection.State != System.Data.ConnectionState.Closed)
                {
                    command.Connection.Close();
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Executes the scalar.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>Value of first column of first row</returns>
        protected static object CommandExecuteScalar(DbCommand command)
        {
            object returnValue = null;
            bool mustCloseWhenFinished = false;
            if (command.Connection.State == System.Data.ConnectionState.Closed)
            {
                command.Connection.Open();
                mustCloseWhenFinished = true;
            }
            try
            {
                returnValue = command.ExecuteScalar();
            }
            finally
            {
                if (mustCloseWhenFinished && command.Connection.State != System.Data.ConnectionState.Closed)
                {
                    command.Connection.Close();
                }

            }

            return returnValue;
        }

        /// <summary>
        /// Adds the dependencies.
        /// </summary>
        protected virtual void AddDependencies()
        {

        }

        /// <summary>
        /// Adds the parameters to adapter.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="adapter">The adapter.</param>
        protected void AddParametersToAdapter(List<MaGuiParameter> parameters, DbDataAdapter adapter)
        {
            // Clearing first lets a cached adapter or command be reused, with new values replacing
            // old ones instead of piling up.
            adapter.SelectCommand.Parameters.Clear();
            // Oracle commands bind by position by default. BindByName makes the named parameters
            // match whatever order they were added in.
            this.SetupDbCommand(adapter.SelectCommand);
            foreach (MaGuiParameter param in parameters)
            {
                // The cached command's text is rewritten in place. For providers other than
                // SqlClient, the @name form is gone after the first call, so later Replace calls
                // change nothing and only the parameter values are refreshed.
                adapter.SelectCommand.CommandText = adapter.SelectCommand.CommandText.Replace(string.Format("@{0}", param.ParameterName), GetParameterNameForQuery(param.ParameterName));
                var dbparam = MaGuiDataAdapterFactory.Factory.CreateParameter();
                dbparam.ParameterName = GetParameterName(param.ParameterName);
                dbparam.Value = param.Value;
                dbparam.DbType = param.DBType;
                adapter.SelectCommand.Parameters.Add(dbparam);
            }
        }

        /// <summary>
        /// Adds the parameters to command.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="command">The command.</param>
        protected void AddParametersToCommand(List<MaGuiParameter> parameters, DbCommand command)
        {
            command.Parameters.Clear();
            this.SetupDbCommand(command);
            foreach (MaGuiParameter param in parameters)
            {
                command.CommandText = command.CommandText.Replace(string.Format("@{0}", param.ParameterName), GetParameterNameForQuery(param.ParameterName));
                var dbParam = MaGuiDataAdapterFactory.Factory.CreateParameter();
                dbParam.ParameterName = GetParameterName(param.ParameterName);
                dbParam.Value = param.Value;
                dbParam.DbType = param.DBType;
                command.Parameters.Add(dbParam);
            }
        }

        /// <summary>
        /// Creates the command for custom method.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns>The <see cref="DbCommand"/>.</returns>
        protected DbCommand CreateCommandForCustomMethod(string query)
        {
            return MaGuiDataAdapterFactory.CreateCommand(query);
        }

        /// <summary>
        /// Creates the data adapter for custom fill method.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns>The <see cref="DbDataAdapter"/>.</returns>
        protected DbDataAdapter CreateDataAdapterForCustomFillMethod(string query)
        {
            return (MaGuiDataAdapterFactory.CreateDataAdapter(false, query, null));
        }

        /// <summary>
        /// Creates the extra commands.
        /// </summary>
        protected virtual void CreateExtraCommands()
        {
            if (this.TableExistsInDB)
            {
                // "GetMaxId" is needed by the insert handler, so it is only created together with
                // a key.
                DbCommand command = this.CreateCommandForCustomMethod(string.Format("SELECT count(*) FROM {0}", this.TableName));
                this.CommandCollection.Add("GetCount", command);
                if (!string.IsNullOrEmpty(this.PrimaryKey))
                {
                    command = this.CreateCommandForCustomMethod(string.Format("SELECT max({0}) FROM {1}", this.PrimaryKey, this.TableName));
                    this.CommandCollection.Add("GetMaxId", command);
                }
            }
            
        }
        /// <summary>
        /// Creates the extra data adapters.
        /// </summary>
        protected virtual void CreateExtraDataAdapters()
        {
            if (this.TableExistsInDB)
            {
                // With no primary key, the text ends "WHERE =@param". FillByPK refuses to run
                // before it would use that text.
                DbDataAdapter adapter = this.CreateDataAdapterForCustomFillMethod(string.Format("SELECT * FROM {0} WHERE {1}=@param", this.TableName,this.PrimaryKey));
                AdapterCollection.Add("FillByPK", adapter);
            }

        }

        /// <summary>
        /// Releases the resources
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The shared connection is not disposed here, because other adapters use it.
                List<DbCommand> allCommands = new List<DbCommand>(this._commandCollection.Values);
                List<DbDataAdapter> allAdapters = new List<DbDataAdapter>(this._adapterCollection.Values);
                if (this.Adapter != null)
                {
                    // Commands the builder did not create are null and skipped below.
                    allCommands.Add(this.Adapter.SelectCommand);
                    allCommands.Add(this.Adapter.UpdateCommand);
                    allCommands.Add(this.Adapter.DeleteCommand);
                    allCommands.Add(this.Adapter.InsertCommand);
                    allAdapters.Add(this.Adapter);
                }
                foreach (DbCommand command in allCommands)
                {
                    if (command != null)
                    {
                        foreach (DbParameter param in command.Parameters)
                        {
                            // Only provider parameters that implement IDisposable are disposed.
                            IDisposable disposable = param as IDisposable;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                            
                        }
                        command.Dispose();
                    }
                }

                foreach (DbDataAdapter adapter in allAdapters)
                {
                    adapter.Dispose();
                }
            }
        }

        /// <summary>
        /// Setups the database command.
        /// </summary>
        /// <param name="cmd">The command.</param>
        protected void SetupDbCommand(DbCommand cmd)
        {
            if (ProviderName.Equals("oracle.dataaccess.client", StringComparison.OrdinalIgnoreCase)
                || ProviderName.Equals("oracle.manageddataaccess.client", StringComparison.OrdinalIgnoreCase))
            {
                // Set by reflection because the property exists only on the Oracle command types,
                // not on DbCommand.
                cmd.GetType().GetProperty("BindByName").SetValue(cmd, true, null);
            }
        }


        #endregion

        #region Private Methods
        /// <summary>
        /// Runs after each row that Update sends. After a successful insert, the new key is read
        /// back as the table's largest key value. Example: with keys 1 to 41 already stored, the
        /// insert gives 42, and 42 is written into the row.
        /// </summary>
        private void DBDataAdapterFactory_RowUpdated(object sender, RowUpdatedEventArgs e)
        {
            RowUpdatedEventArgs args = e as RowUpdatedEventArgs;
            // If an error was reported, it is logged and printed, and the row is marked as failed.
            if (args.Errors == null)
            {
                if (args.StatementType == StatementType.Insert)
                {
                    // The "GetMaxId" query uses the same shared connection and transaction as the
                    // insert that just ran. It exists only when a primary key is set, which is
                    // also the only case in which this handler is attached.
                    object maxId = CommandExecuteScalar(this.CommandCollection["GetMaxId"]);
                    if (!Convert.IsDBNull(maxId) && maxId != null)
                    {
                        args.Row[this.PrimaryKey] = Convert.ToInt64(maxId);
                        args.Status = UpdateStatus.SkipCurrentRow;
                    }
                    else
                    {
                        args.Status = UpdateStatus.ErrorsOccurred;
                    }
                }
            }
            else
            {
                _log.Error(args.Errors.Message, args.Errors);
                Console.WriteLine(args.Errors.Message);
                Console.WriteLine(args.Errors.StackTrace);
                args.Status = UpdateStatus.ErrorsOccurred;
            }
        }

        /// <summary>
        /// Initializes the adapters.
        /// </summary>
        private void InitializeAdapters()
        {
            if (this.TableExistsInDB)
            {
                // true means the command builder derives insert, update and delete from SELECT *
                // on this table.
                this.Adapter = MaGuiDataAdapterFactory.CreateDataAdapter(true, null, this.TableName);
                if (!string.IsNullOrEmpty(this.PrimaryKey))
                {
                    // The event is looked up by reflection because RowUpdated is declared on each
                    // provider's adapter type, not on DbDataAdapter. A provider whose adapter has
                    // no such event is rejected, but only for tables with a primary key.
                    var dp = Adapter.GetType().GetEvent("RowUpdated");
                    if (dp != null)
                    {
                        MethodInfo mi = typeof(MaGuiDataAdapter).GetMethod("DBDataAdapterFactory_RowUpdated", BindingFlags.NonPublic | BindingFlags.Instance);
                        // The handler takes the base RowUpdatedEventArgs, so one method can bind
                        // to each provider's own handler type, which passes a subclass of it.
                        Delegate del = Delegate.CreateDelegate(dp.EventHandlerType, this, mi);
                        dp.AddEventHandler(this.Adapter, del);
                    }
                    else
                    {
                        throw new Exception("invalid Provider");
                    }
                }
            }
            // Runs even when the table is not in the DB. The base versions then add nothing, but
            // overrides may still add their own commands.
            this.CreateExtraCommands();
            this.CreateExtraDataAdapters();

            foreach (DbDataAdapter adapter in this.AdapterCollection.Values)
            {
                // Attaches the factory's transaction only if one is open now. A transaction begun
                // later must be set through the Transaction property.
                MaGuiDataAdapterFactory.SetCommandTransactionContext(adapter.SelectCommand);
            }

            foreach (DbCommand command in this.CommandCollection.Values)
            {
                MaGuiDataAdapterFactory.SetCommandTransactionContext(command);
            }

        }
        #endregion
    }

}

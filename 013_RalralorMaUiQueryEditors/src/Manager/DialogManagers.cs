namespace Ralralor.Ma.Ui.QueryEditors.Manager
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using Ralralor.Ma.Model.Interface;
    using Ralralor.Ma.Model.QueryEditor;
    using Ralralor.Ma.PluginAPI.Controller;

    /// <summary>
    /// The data side of the constraints dialog.
    /// </summary>
    public interface IAddConstraintManager
    {
        IQueryMetadata QueryMetadata { get; }

        ITableInstance TableInstance { get; }

        IList<IAllowedValues> Constraints { get; }

        IEnumerable<IColumnInstance> ShowColumns { get; }

        IAllowedValues AddNewConstraint();

        IColumnInstance GetColumnInstanceById(string id);

        IList<object> GetAvailableCodes(IColumnInstance columnInstance);

        void RemoveConstraint(IAllowedValues allowedValues);

        void ClearConstraints();
    }

    /// <summary>
    /// The data side of the table picker.
    /// </summary>
    public interface ISelectTableDialogManager
    {
        DataTable RetrieveTables();

        ITableInstance AddTable(string tableName);
    }

    /// <summary>
    /// The data side of a table form.
    /// </summary>
    public interface ISubFormManager
    {
        ITableInstance TableInstance { get; }

        IEnumerable<IColumnInstance> ColumnInstances { get; }

        bool CanBeMerged(IColumnInstance[] columns);
    }

    /// <summary>
    /// Edits the constraints of a table, or of the whole query when no table is given.
    /// </summary>
    public class AddConstraintManager : ConstraintManagerBase, IAddConstraintManager
    {
        public AddConstraintManager(ILocalDatabaseController localDatabaseController, IQueryMetadata queryMetadata, ITableInstance tableInstance)
            : base(localDatabaseController)
        {
            this.QueryMetadata = queryMetadata;
            this.TableInstance = tableInstance;
        }

        public IQueryMetadata QueryMetadata { get; }

        public ITableInstance TableInstance { get; }

        public IList<IAllowedValues> Constraints
        {
            get { return this.TableInstance != null ? this.TableInstance.Constraints : this.QueryMetadata.Constraints; }
        }

        /// <summary>
        /// The columns a constraint can name: database columns of the table; for the query all but fixed
        /// values, or after a union the returned columns of its first table.
        /// </summary>
        public IEnumerable<IColumnInstance> ShowColumns
        {
            get
            {
                if (this.TableInstance != null)
                {
                    return this.TableInstance.ColumnInstances.Where(c => !c.IsFixedValue && !c.IsMerged());
                }

                return this.QueryMetadata.UnionRelations.Count > 0
                    ? this.QueryMetadata.UnionRelations.GetFirstTableOfUnion().ColumnInstances.Where(c => c.IsReturned)
                    : this.QueryMetadata.ColumnInstances.Where(c => !c.IsFixedValue);
            }
        }

        public IAllowedValues AddNewConstraint()
        {
            if (this.TableInstance == null)
            {
                return this.QueryMetadata.AddConstraints();
            }

            var constraint = new AllowedValues();
            this.TableInstance.Constraints.Add(constraint);
            return constraint;
        }

        public IColumnInstance GetColumnInstanceById(string id)
        {
            return this.ShowColumns.FirstOrDefault(c => c.ID == id);
        }

        IList<object> IAddConstraintManager.GetAvailableCodes(IColumnInstance columnInstance)
        {
            return this.GetAvailableCodes(columnInstance).ToList();
        }

        public void RemoveConstraint(IAllowedValues allowedValues)
        {
            this.Constraints.Remove(allowedValues);
        }

        public void ClearConstraints()
        {
            this.Constraints.Clear();
        }
    }

    /// <summary>
    /// Lists the DDB tables and adds the chosen ones, with their columns, to the query.
    /// </summary>
    public class SelectTableDialogManager : ISelectTableDialogManager
    {
        private readonly IQueryMetadata _queryMetadata;

        private readonly ILocalDatabaseController _controller;

        public SelectTableDialogManager(IQueryMetadata queryMetadata, ILocalDatabaseController controller)
        {
            this._queryMetadata = queryMetadata;
            this._controller = controller;
        }

        public DataTable RetrieveTables()
        {
            return this._controller.RetrieveTables();
        }

        /// <summary>
        /// Adds an instance of the table with all its columns returned, in database order.
        /// </summary>
        public ITableInstance AddTable(string tableName)
        {
            DataTable schema = this._controller.GetSchema(tableName);
            // SqlClient and MySql name the type DATA_TYPE and the position ORDINAL_POSITION, Oracle DATATYPE and ID.
            string typeColumn = schema.Columns.Contains("DATA_TYPE") ? "DATA_TYPE" : "DATATYPE";
            schema.DefaultView.Sort = schema.Columns.Contains("ORDINAL_POSITION") ? "ORDINAL_POSITION" : "ID";
            ITableInstance table = this._queryMetadata.AddTableInstance();
            table.Name = tableName;
            table.ID = DataSetColumnUtils.GetNewTableName(tableName, this._queryMetadata);
            var ids = new List<string>();
            DataSetColumnUtils.FillExistingColumnList(this._queryMetadata, ids);
            foreach (DataRowView row in schema.DefaultView)
            {
                string name = row["COLUMN_NAME"].ToString();
                if (table.ColumnInstances.Exists(c => c.Name == name))
                {
                    // the same table name in another schema
                    continue;
                }

                IColumnInstance column = table.AddColumnInstance();
                column.Name = name;
                column.Type = row[typeColumn].ToString();
                column.ID = DataSetColumnUtils.TruncateColumnId(table.ID, name, ids);
                column.IsReturned = true;
            }

            return table;
        }
    }

    /// <summary>
    /// The data side of a table form.
    /// </summary>
    public class SubFormManager : ISubFormManager
    {
        public SubFormManager(ITableInstance tableInstance)
        {
            this.TableInstance = tableInstance;
        }

        public ITableInstance TableInstance { get; }

        public IEnumerable<IColumnInstance> ColumnInstances
        {
            get { return this.TableInstance.ColumnInstances; }
        }

        /// <summary>
        /// Two or more plain columns of one type, in no join, of a table without union or cross join, when nothing is merged yet.
        /// </summary>
        public bool CanBeMerged(IColumnInstance[] columns)
        {
            IQueryMetadata query = this.TableInstance.QueryMetadata;
            return columns.Length > 1 && query.ColumnsMerging.Count == 0
                   && !this.TableInstance.HasUnionRelation() && !this.TableInstance.HasCrossJoinRelation()
                   && columns.All(c => c.Type == columns[0].Type && !query.Relations.ContainsColumnInstance(c));
        }
    }

    /// <summary>
    /// The generator with the default (ANSI) quoting.
    /// </summary>
    internal class QueryGenerator : QueryGeneratorBase
    {
    }
}

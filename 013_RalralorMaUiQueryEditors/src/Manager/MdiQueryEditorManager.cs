/*
 * Implements the editor services in two ways: it constructs the concrete dialogs, forms,
 * validators and render engines around the given model, and it edits the query model directly for
 * relations, constraints, column order and column merging. The create methods add the new relation
 * or reference to the query's collections before returning it, so callers get an object already
 * attached to the model. MergeColumns and UnMergeColumns work as a pair on the query's
 * ColumnsMerging collection. Merging hides the chosen columns and adds two generated columns;
 * unmerging shows the merged columns again and clears the collection and its generated-column
 * links.
 */
namespace Ralralor.Ma.Ui.QueryEditors.Manager
{
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Windows.Forms;

    using Ralralor.Ma.Model.Interface;
    using Ralralor.Ma.Model.QueryEditor;
    using Ralralor.Ma.PluginAPI.Controller;
    using Ralralor.Sri.MappingStoreRetrieval.Manager;

    /// <summary>
    /// The services of the MDI query editor.
    /// </summary>
    public class MdiQueryEditorManager : IMdiQueryEditorManager
    {
        public IQueryMetadata CreateQueryMetadata()
        {
            return new QueryMetadata();
        }

        /// <summary>
        /// Reads the XML kept in DATASET.XML_QUERY.
        /// </summary>
        public IQueryMetadata ReadQueryMetadata(string editorMetadata, ILocalDatabaseController controller)
        {
            return QueryMetadataXml.Read(editorMetadata);
        }

        public string WriteQueryMetadata(IQueryMetadata queryMetadata)
        {
            return QueryMetadataXml.Write(queryMetadata);
        }

        /// <summary>
        /// Generates the SQL from a copy, since the generator rewrites the model it is given.
        /// </summary>
        public string GetSqlQuery(Database ddbDatabase, IQueryMetadata queryMetadata)
        {
            // The connection exists only for the generator and is disposed when the using block
            // ends, even if generation throws.
            using (DbConnection connection = ddbDatabase.CreateConnection())
            {
                return new QueryGenerator().GenerateQuery(queryMetadata.Clone(), connection);
            }
        }

        public ISubForm GetSubForm(ITableInstance tableInstance)
        {
            return new SubForm(new SubFormManager(tableInstance));
        }

        public ISelectTablesDialog GetSelectTablesDialog(IQueryMetadata queryMetadata, ILocalDatabaseController controller)
        {
            return new SelectTablesForm(new SelectTableDialogManager(queryMetadata, controller));
        }

        public IConstraintsDialog GetConstraintsDialog(IQueryMetadata queryMetadata, ILocalDatabaseController controller)
        {
            // A null table makes AddConstraintManager work on the query-level constraints and
            // columns.
            return new AddConstraints(new AddConstraintManager(controller, queryMetadata, null));
        }

        public IConstraintsDialog GetConstraintsDialog(ITableInstance tableInstance, ILocalDatabaseController controller)
        {
            // The query is taken from the table itself, so the dialog edits this table's
            // constraints within the table's own query.
            return new AddConstraints(new AddConstraintManager(controller, tableInstance.QueryMetadata, tableInstance));
        }

        public ITableColumnsOrderingDialog GetTableColumnsOrderingDialog(IQueryMetadata queryMetadata, string tableInstanceId)
        {
            return new TableColumnsOrdering { QueryMetadata = queryMetadata, TableInstanceID = tableInstanceId };
        }

        public IFixedValueColumnDialog GetFixedValueColumnDialog(IQueryMetadata queryMetadata, ITableInstance tableInstance)
        {
            return new FixedValueColumnDialog(queryMetadata, tableInstance);
        }

        public IRelationValidator GetRelationValidator(IQueryMetadata queryMetadata)
        {
            return new RelationValidator(queryMetadata);
        }

        public IRelationRenderEngine GetRelationRenderEngine(ListViewItem sourceItem, ListViewItem destItem, IColumnMapping mapping)
        {
            return new RelationRenderEngine(sourceItem, destItem, mapping);
        }

        public IRelationRenderEngine GetRelationRenderEngine(ISubForm sourceForm, ISubForm destForm, IUnionRelation relation)
        {
            return new RelationRenderEngine(sourceForm, destForm, relation);
        }

        public IRelationRenderEngine GetRelationRenderEngine(ListViewItem sourceItem, ISubForm destForm, IColumnTableReference reference)
        {
            return new RelationRenderEngine(sourceItem, destForm, reference);
        }

        public IRelationRenderEngine GetRelationRenderEngine(ISubForm sourceForm, ISubForm destForm, ICrossJoinRelation relation)
        {
            return new RelationRenderEngine(sourceForm, destForm, relation);
        }

        /// <summary>
        /// Creates a new inner join from the source column's table to the destination table, with one column pair.
        /// </summary>
        public IColumnMapping CreateColumnMapping(IColumnInstance sourceColumnInstance, IQueryMetadata queryMetadata, ITableInstance destTableInstance, IColumnInstance destColumnInstance)
        {
            // The relation runs from the table that owns the source column to the destination
            // table. It is added to the query before the column pair is put on it. Each call
            // creates a new Relation, even when the two tables are already related.
            var relation = new Relation(sourceColumnInstance.TableInstance, destTableInstance);
            queryMetadata.Relations.Add(relation);
            IColumnMapping mapping = relation.AddColumnMapping();
            mapping.ColumnInstanceFrom = sourceColumnInstance;
            mapping.ColumnInstanceTo = destColumnInstance;
            return mapping;
        }

        public IColumnTableReference CreateColumnTableReference(IColumnInstance sourceColumnInstance, ITableInstance destTableInstance, IQueryMetadata queryMetadata)
        {
            var reference = new ColumnTableReference(sourceColumnInstance, destTableInstance);
            queryMetadata.ColumnTableReferences.Add(reference);
            return reference;
        }

        /// <summary>
        /// Unions the source table's rows before the destination's; only the constraints on returned columns of <paramref name="destinationTable"/> stay.
        /// </summary>
        public IUnionRelation CreateNewUnionRelation(ITableInstance destTableInstance, ITableInstance sourceTableInstance, IList<IAllowedValues> constraints, ITableInstance destinationTable)
        {
            // Filtering runs first and edits the caller's list in place. For example, take
            // constraints on T1.A (returned), T1.B (not returned) and T2.C, with destinationTable
            // T1. Only the T1.A constraint remains.
            KeepConstraintsOn(constraints, destinationTable);
            var union = new UnionRelation(sourceTableInstance, destTableInstance);
            // The union goes into the collection of the source table's query; no query is passed
            // in.
            sourceTableInstance.QueryMetadata.UnionRelations.Add(union);
            return union;
        }

        public ICrossJoinRelation CreateNewCrossJoinRelation(ITableInstance destTableInstance, ITableInstance sourceTableInstance, IList<IAllowedValues> constraints, ITableInstance destinationTable)
        {
            KeepConstraintsOn(constraints, destinationTable);
            var crossJoin = new CrossJoinRelation(sourceTableInstance, destTableInstance);
            sourceTableInstance.QueryMetadata.CrossJoinRelations.Add(crossJoin);
            return crossJoin;
        }

        /// <summary>
        /// Replaces the table's constraints with copies of the given ones that have values, bound to the table's own columns.
        /// </summary>
        public void AddTableConstraints(ITableInstance tableInstance, IQueryMetadata queryMetadata, IList<IAllowedValues> constraints)
        {
            tableInstance.Constraints.Clear();
            // Constraints with no values are dropped. Clear runs first, so an empty list, or one
            // whose constraints all lack values, leaves the table with none.
            foreach (IAllowedValues constraint in constraints.Where(c => c.Values.Count > 0))
            {
                var copy = new AllowedValues
                {
                    ColumnInstance = tableInstance.ColumnInstances.Find(c => c.ID == constraint.ColumnInstance.ID),
                    LogicalOperator = constraint.LogicalOperator
                };
                foreach (Value value in constraint.Values)
                {
                    copy.Values.Add(value);
                }

                tableInstance.Constraints.Add(copy);
            }
        }

        /// <summary>
        /// Takes the column order of the edited copy.
        /// </summary>
        public void ChangeTableColumnOrder(ITableInstance tableInstance, ITableInstance orderedInstance)
        {
            foreach (IColumnInstance column in tableInstance.ColumnInstances)
            {
                // Columns not found in the edited copy keep their old Index and sort among the
                // others by that number.
                IColumnInstance ordered = orderedInstance.ColumnInstances.Find(c => c.ID == column.ID);
                if (ordered != null)
                {
                    column.Index = ordered.Index;
                }
            }

            // The list is sorted only after every Index has been copied, so the loop above never
            // walks a list that is changing order.
            tableInstance.ColumnInstances.Sort();
        }

        /// <summary>
        /// Merges the selected columns into a key column (the column name) and a value column, one row per merged column.
        /// </summary>
        public bool MergeColumns(ISubForm activeForm, IQueryMetadata queryMetadata)
        {
            // A missing active form, or one whose CanBeMerged is false, returns false before
            // anything in the model changes.
            if (activeForm == null || !activeForm.CanBeMerged)
            {
                return false;
            }

            ITableInstance table = activeForm.TableInstance;
            List<IColumnInstance> columns = activeForm.SelectedItems.Cast<ListViewItem>().Select(activeForm.GetColumnByItem).ToList();
            // The list of taken names starts with this table's column names and is then passed
            // with the query to FillExistingColumnList, so TruncateColumnId can check the
            // generated ids against it.
            var ids = new List<string>(table.ColumnInstances.Select(c => c.Name));
            DataSetColumnUtils.FillExistingColumnList(queryMetadata, ids);
            ColumnsMergingCollection merging = queryMetadata.ColumnsMerging;
            // Two columns are generated: a varchar key column and a value column typed like the
            // first selected column. For example, merging POP_M and POP_F of type int gives a
            // KEY_TAG column of type varchar and a TAG_VALUE column of type int. Their ids come
            // from TruncateColumnId with the table ID and these names.
            merging.GeneratedDimensionColumnInstance = AddGeneratedColumn(table, "KEY_TAG", "varchar", ids);
            merging.GeneratedMeasureColumnInstance = AddGeneratedColumn(table, "TAG_VALUE", columns[0].Type, ids);
            foreach (IColumnInstance column in columns)
            {
                // Merged columns are hidden from the output and recorded in the merging
                // collection; UnMergeColumns undoes both.
                column.IsReturned = false;
                merging.Add(column);
            }

            return true;
        }

        public void UnMergeColumns(IQueryMetadata queryMetadata)
        {
            ColumnsMergingCollection merging = queryMetadata.ColumnsMerging;
            queryMetadata.RemoveMergedColumn(null);
            // The merged columns are shown again before Clear, because afterwards the collection
            // no longer lists them.
            merging.ForEach(c => c.IsReturned = true);
            merging.Clear();
            merging.GeneratedDimensionColumnInstance = null;
            merging.GeneratedMeasureColumnInstance = null;
        }

        private static IColumnInstance AddGeneratedColumn(ITableInstance table, string name, string type, IList<string> ids)
        {
            IColumnInstance column = table.AddColumnInstance();
            column.ID = column.Name = DataSetColumnUtils.TruncateColumnId(table.ID, name, ids);
            column.Type = type;
            column.IsReturned = true;
            return column;
        }

        private static void KeepConstraintsOn(IList<IAllowedValues> constraints, ITableInstance table)
        {
            // ToList takes a snapshot, so removing items does not disturb the enumeration. A
            // constraint is removed when its column belongs to another table, compared by table
            // ID, or when the column is not returned.
            foreach (IAllowedValues constraint in constraints.Where(c => c.ColumnInstance.TableInstance.ID != table.ID || !c.ColumnInstance.IsReturned).ToList())
            {
                constraints.Remove(constraint);
            }
        }
    }
}

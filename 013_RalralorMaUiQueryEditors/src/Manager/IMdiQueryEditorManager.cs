/*
 * Declares the single service surface the MDI query editor uses for its query model, its dialogs
 * and table forms, relation drawing and validation, relation creation, and the XML and SQL forms
 * of a query. The members fall into factories that hand out dialogs, forms, validators and render
 * engines, and mutators that change a query model or table instance in place. Read and Write
 * convert the model to and from a string, and GetSqlQuery turns it into SQL for a given database.
 */
namespace Ralralor.Ma.Ui.QueryEditors.Manager
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Ralralor.Ma.Model.Interface;
    using Ralralor.Ma.Model.QueryEditor;
    using Ralralor.Ma.PluginAPI.Controller;
    using Ralralor.Sri.MappingStoreRetrieval.Manager;

    /// <summary>
    /// The services of the MDI query editor: model, dialogs, relations, XML and SQL.
    /// </summary>
    public interface IMdiQueryEditorManager
    {
        IQueryMetadata CreateQueryMetadata();

        IQueryMetadata ReadQueryMetadata(string editorMetadata, ILocalDatabaseController controller);

        string WriteQueryMetadata(IQueryMetadata queryMetadata);

        string GetSqlQuery(Database ddbDatabase, IQueryMetadata queryMetadata);

        ISubForm GetSubForm(ITableInstance tableInstance);

        ISelectTablesDialog GetSelectTablesDialog(IQueryMetadata queryMetadata, ILocalDatabaseController controller);

        IConstraintsDialog GetConstraintsDialog(IQueryMetadata queryMetadata, ILocalDatabaseController controller);

        IConstraintsDialog GetConstraintsDialog(ITableInstance tableInstance, ILocalDatabaseController controller);

        ITableColumnsOrderingDialog GetTableColumnsOrderingDialog(IQueryMetadata queryMetadata, string tableInstanceId);

        IFixedValueColumnDialog GetFixedValueColumnDialog(IQueryMetadata queryMetadata, ITableInstance tableInstance);

        IRelationValidator GetRelationValidator(IQueryMetadata queryMetadata);

        /// <summary>
        /// The four overloads match the four relation kinds. An inner-join column pair runs between
        /// two column items. A union or a cross join runs between two forms. A column-to-table
        /// reference runs from a column item to a form.
        /// </summary>
        IRelationRenderEngine GetRelationRenderEngine(ListViewItem sourceItem, ListViewItem destItem, IColumnMapping mapping);

        IRelationRenderEngine GetRelationRenderEngine(ISubForm sourceForm, ISubForm destForm, IUnionRelation relation);

        IRelationRenderEngine GetRelationRenderEngine(ListViewItem sourceItem, ISubForm destForm, IColumnTableReference reference);

        IRelationRenderEngine GetRelationRenderEngine(ISubForm sourceForm, ISubForm destForm, ICrossJoinRelation relation);

        IColumnMapping CreateColumnMapping(IColumnInstance sourceColumnInstance, IQueryMetadata queryMetadata, ITableInstance destTableInstance, IColumnInstance destColumnInstance);

        IColumnTableReference CreateColumnTableReference(IColumnInstance sourceColumnInstance, ITableInstance destTableInstance, IQueryMetadata queryMetadata);

        IUnionRelation CreateNewUnionRelation(ITableInstance destTableInstance, ITableInstance sourceTableInstance, IList<IAllowedValues> constraints, ITableInstance destinationTable);

        ICrossJoinRelation CreateNewCrossJoinRelation(ITableInstance destTableInstance, ITableInstance sourceTableInstance, IList<IAllowedValues> constraints, ITableInstance destinationTable);

        void AddTableConstraints(ITableInstance tableInstance, IQueryMetadata queryMetadata, IList<IAllowedValues> constraints);

        void ChangeTableColumnOrder(ITableInstance tableInstance, ITableInstance orderedInstance);

        /// <summary>
        /// Returns whether the merge took place, so callers can tell a refused merge from a
        /// completed one.
        /// </summary>
        bool MergeColumns(ISubForm activeForm, IQueryMetadata queryMetadata);

        void UnMergeColumns(IQueryMetadata queryMetadata);
    }
}

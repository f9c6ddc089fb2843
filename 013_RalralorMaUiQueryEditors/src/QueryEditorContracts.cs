/*
 * Defines the shared contracts of the query editor: the relation kinds, the event arguments for
 * relations dragged between table forms, and the interfaces for table forms, dialogs, relation
 * drawing and relation validation. The event arguments carry which items or forms a relation joins
 * and what kind of relation it is. The interfaces let MdiQueryEditorManager hand out its concrete
 * forms, dialogs and engines behind these types.
 */
namespace Ralralor.Ma.Ui.QueryEditors
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using Ralralor.Ma.Model.Interface;
    using Ralralor.Ma.Model.QueryEditor;

    /// <summary>
    /// The kind of relation a drag between table forms creates (TypeC: column to table).
    /// </summary>
    public enum JoinType
    {
        /// <summary>
        /// None is the enum's zero value, so an unset RelationType reads as None.
        /// </summary>
        None,
        InnerJoin,
        Union,
        TypeC,
        CrossJoin
    }

    /// <summary>
    /// A relation dropped between two column items, two forms, or a column item and a form.
    /// </summary>
    public class JoinEventArgs : EventArgs
    {
        /// <summary>
        /// Each constructor fills only the two ends it takes and leaves the other end properties
        /// null. Handlers can tell the three drag shapes apart by which of Source, Destination,
        /// SourceForm and DestForm are set.
        /// </summary>
        public JoinEventArgs(ListViewItem source, ListViewItem destination, JoinType relationType)
        {
            this.Source = source;
            this.Destination = destination;
            this.RelationType = relationType;
        }

        public JoinEventArgs(ISubForm sourceForm, ISubForm destForm, JoinType relationType)
        {
            this.SourceForm = sourceForm;
            this.DestForm = destForm;
            this.RelationType = relationType;
        }

        public JoinEventArgs(ListViewItem source, ISubForm destForm, JoinType relationType)
        {
            this.Source = source;
            this.DestForm = destForm;
            this.RelationType = relationType;
        }

        public ListViewItem Source { get; }

        public ListViewItem Destination { get; }

        public ISubForm SourceForm { get; }

        public ISubForm DestForm { get; }

        public JoinType RelationType { get; }
    }

    /// <summary>
    /// Lets the editor cancel a relation drag or choose its type.
    /// </summary>
    public class CancelRelationEventArgs : CancelEventArgs
    {
        public CancelRelationEventArgs(ListViewItem item)
        {
        }

        /// <summary>
        /// Cancel, inherited from CancelEventArgs, starts as false, and RelationType starts as None
        /// until a handler sets it.
        /// </summary>
        public JoinType RelationType { get; set; }
    }

    /// <summary>
    /// The MDI child form that shows one table instance.
    /// </summary>
    public interface ISubForm
    {
        /// <summary>
        /// AfterRelation handlers receive the relation's ends in JoinEventArgs. BeforeRelation
        /// handlers get a CancelRelationEventArgs through which they can cancel or set a JoinType.
        /// </summary>
        event EventHandler<JoinEventArgs> AfterRelation;

        event EventHandler<CancelRelationEventArgs> BeforeRelation;

        event EventHandler<ItemCheckedEventArgs> ColumnChecked;

        event EventHandler SubFormActivated;

        Form AsForm { get; }

        bool CanBeMerged { get; }

        bool CanUnmergeColumns { get; }

        ICollection<string> ColumnsUsedInMappingSet { get; set; }

        ListView.SelectedListViewItemCollection SelectedItems { get; }

        ITableInstance TableInstance { get; }

        /// <summary>
        /// GetColumnByItem and GetItemByColumn map between list items and columns in both
        /// directions. MdiQueryEditorManager.MergeColumns uses the first to turn SelectedItems into
        /// columns.
        /// </summary>
        IColumnInstance GetColumnByItem(ListViewItem item);

        ListViewItem GetItemByColumn(IColumnInstance instance);

        void ReloadItems();

        void TitleBarActivate(bool activate);

        void Zoom(decimal factor);
    }

    public interface IConstraintsDialog : IDialog
    {
        IQueryMetadata QueryMetadata { get; }

        ITableInstance TableInstance { get; }
    }

    public interface ISelectTablesDialog : IDialog
    {
        IList<ITableInstance> AddedTables { get; }

        void FillTables();
    }

    public interface ITableColumnsOrderingDialog : IDialog
    {
        IQueryMetadata QueryMetadata { get; set; }

        string TableInstanceID { get; set; }

        ITableInstance SelectedInstance { get; }
    }

    /// <summary>
    /// Adds a fixed-value column, or edits the one given in Column.
    /// </summary>
    public interface IFixedValueColumnDialog : IDialog
    {
        IColumnInstance Column { set; }
    }

    /// <summary>
    /// Draws and hit-tests the line of one relation.
    /// </summary>
    public interface IRelationRenderEngine : IDisposable
    {
        int Border { set; }

        DashStyle DashStyle { set; }

        LineCap StartCap { set; }

        LineCap EndCap { set; }

        Color Linecolor { set; }

        decimal Factor { set; }

        JoinType RelationType { get; set; }

        string ToolTipText { get; set; }

        /// <summary>
        /// These four properties match the four relation kinds that MdiQueryEditorManager passes to
        /// a render engine: an inner-join mapping, a union, a column-to-table reference and a cross
        /// join.
        /// </summary>
        IColumnMapping InnerJoinMapping { get; }

        IUnionRelation UnionRelation { get; }

        IColumnTableReference ColumnTableReference { get; }

        ICrossJoinRelation CrossJoinRelation { get; }

        ISubForm SourceForm { get; }

        ISubForm DestForm { get; }

        bool Contains(Point p);

        void DrawLine(Graphics graphicsObj, Brush brush);
    }

    /// <summary>
    /// Says whether a relation may be created.
    /// </summary>
    public interface IRelationValidator
    {
        IRelation GetExistingRelation(ITableInstance t1, ITableInstance t2);

        bool IncomingRelationExistsOrOutcomingRelationExistsOnReferencingTable(ITableInstance ti, ITableInstance referencingTable);

        bool IsValidColumnTableReference(ITableInstance destTableInstance, IColumnInstance sourceColumnInstance);

        bool IsValidCrossJoin(ITableInstance destTableInstance, ITableInstance sourceTableInstance);

        bool IsValidRelation(IColumnInstance destColumnInstance, IColumnInstance sourceColumnInstance);

        bool IsValidUnion(ITableInstance destTableInstance, ITableInstance sourceTableInstance);
    }
}

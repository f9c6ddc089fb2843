namespace Ralralor.Ma.Model.Interface
{
    using System.Collections.Generic;

    using Ralralor.Ma.Model.QueryEditor;

    /// <summary>
    /// A visual query: tables, columns, relations, merged columns and constraints.
    /// </summary>
    public interface IQueryMetadata
    {
        List<ITableInstance> TableInstances { get; }

        List<IColumnInstance> ColumnInstances { get; }

        RelationCollection Relations { get; }

        UnionRelationCollection UnionRelations { get; }

        CrossJoinRelationCollection CrossJoinRelations { get; }

        List<IColumnTableReference> ColumnTableReferences { get; }

        ColumnsMergingCollection ColumnsMerging { get; }

        ConstraintsCollection Constraints { get; }

        ITableInstance AddTableInstance();

        IAllowedValues AddConstraints();

        IQueryMetadata Clone();

        bool HasUnconnectedTables();

        void RemoveMergedColumn(IColumnInstance column);
    }

    /// <summary>
    /// A table placed in the query.
    /// </summary>
    public interface ITableInstance
    {
        string ID { get; set; }

        string Name { get; set; }

        int XCoordinate { get; set; }

        int YCoordinate { get; set; }

        IQueryMetadata QueryMetadata { get; }

        List<IColumnInstance> ColumnInstances { get; }

        ConstraintsCollection Constraints { get; }

        IColumnInstance AddColumnInstance();

        ITableInstance GetNextUnionTable();

        bool HasUnionRelation();

        bool HasCrossJoinRelation();

        bool HasInnerJoinRelation();

        bool HasColumnTableRelation();

        bool HasRelationOfAnyType();

        bool HasOnlyUnionRelationFrom();

        bool HasOnlyUnionRelationTo();

        bool SelectedColumnsMatchColumnsOf(ITableInstance other);

        void RemoveAllReferences();
    }

    /// <summary>
    /// A column of a table instance; ID is its alias (the dataset column name).
    /// </summary>
    public interface IColumnInstance
    {
        string ID { get; set; }

        string Name { get; set; }

        string Type { get; set; }

        int Index { get; set; }

        bool IsReturned { get; set; }

        bool IsPrimaryKey { get; set; }

        bool IsFixedValue { get; set; }

        string FixedValue { get; set; }

        ITableInstance TableInstance { get; }

        /// <summary>
        /// True for the key and value columns that merging generates.
        /// </summary>
        bool IsMerged();
    }

    /// <summary>
    /// A constraint on one column: values joined by the logical operator.
    /// </summary>
    public interface IAllowedValues
    {
        IColumnInstance ColumnInstance { get; set; }

        LogicalOperators LogicalOperator { get; set; }

        IList<Value> Values { get; }
    }

    /// <summary>
    /// An inner join between two tables.
    /// </summary>
    public interface IRelation
    {
        ITableInstance TableInstanceFrom { get; set; }

        ITableInstance TableInstanceTo { get; set; }

        IList<IColumnMapping> ColumnMappings { get; }

        IColumnMapping AddColumnMapping();
    }

    /// <summary>
    /// A union all between two tables; From comes before To.
    /// </summary>
    public interface IUnionRelation
    {
        ITableInstance TableInstanceFrom { get; }

        ITableInstance TableInstanceTo { get; }
    }

    /// <summary>
    /// A cross join between two tables.
    /// </summary>
    public interface ICrossJoinRelation
    {
        ITableInstance TableInstanceFrom { get; }

        ITableInstance TableInstanceTo { get; }
    }

    /// <summary>
    /// A master column whose values name the slave table to read.
    /// </summary>
    public interface IColumnTableReference
    {
        IColumnInstance ColumnInstance { get; }

        ITableInstance TableInstance { get; }
    }

    /// <summary>
    /// One constraint value: operator and literal.
    /// </summary>
    public class Value
    {
        public string Operator { get; set; }

        public string Val { get; set; }
    }

    /// <summary>
    /// How the values of one constraint are joined.
    /// </summary>
    public enum LogicalOperators
    {
        And,
        Or
    }

    /// <summary>
    /// The comparison operators offered for constraint values.
    /// </summary>
    public static class Operators
    {
        public static readonly IList<string> Items = new[] { "=", "<>", "<", "<=", ">", ">=", "LIKE", "NOT LIKE", "IN", "NOT IN" };
    }
}

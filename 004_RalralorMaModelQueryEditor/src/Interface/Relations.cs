namespace Ralralor.Ma.Model.Interface
{
    using System.Collections.Generic;
    using System.ComponentModel;

    using Ralralor.Ma.Model.QueryEditor;

    /// <summary>
    /// An inner join between two tables.
    /// </summary>
    public class Relation : IRelation
    {
        public Relation(ITableInstance tableInstanceFrom, ITableInstance tableInstanceTo)
        {
            this.TableInstanceFrom = tableInstanceFrom;
            this.TableInstanceTo = tableInstanceTo;
        }

        public ITableInstance TableInstanceFrom { get; set; }

        public ITableInstance TableInstanceTo { get; set; }

        public IList<IColumnMapping> ColumnMappings { get; } = new List<IColumnMapping>();

        public IColumnMapping AddColumnMapping()
        {
            var mapping = new ColumnMapping(this);
            this.ColumnMappings.Add(mapping);
            return mapping;
        }
    }

    /// <summary>
    /// One column pair of an inner join.
    /// </summary>
    internal class ColumnMapping : IColumnMapping
    {
        public ColumnMapping(IRelation relation)
        {
            this.Relation = relation;
        }

        public IColumnInstance ColumnInstanceFrom { get; set; }

        public IColumnInstance ColumnInstanceTo { get; set; }

        public IRelation Relation { get; }
    }

    /// <summary>
    /// A union all: the rows of From, then those of To.
    /// </summary>
    public class UnionRelation : IUnionRelation
    {
        public UnionRelation(ITableInstance tableInstanceFrom, ITableInstance tableInstanceTo)
        {
            this.TableInstanceFrom = tableInstanceFrom;
            this.TableInstanceTo = tableInstanceTo;
        }

        public ITableInstance TableInstanceFrom { get; }

        public ITableInstance TableInstanceTo { get; }
    }

    /// <summary>
    /// A cross join between two tables.
    /// </summary>
    public class CrossJoinRelation : ICrossJoinRelation
    {
        public CrossJoinRelation(ITableInstance tableInstanceFrom, ITableInstance tableInstanceTo)
        {
            this.TableInstanceFrom = tableInstanceFrom;
            this.TableInstanceTo = tableInstanceTo;
        }

        public ITableInstance TableInstanceFrom { get; }

        public ITableInstance TableInstanceTo { get; }
    }

    /// <summary>
    /// A master column whose values name the slave table to read.
    /// </summary>
    public class ColumnTableReference : IColumnTableReference
    {
        public ColumnTableReference(IColumnInstance columnInstance, ITableInstance tableInstance)
        {
            this.ColumnInstance = columnInstance;
            this.TableInstance = tableInstance;
        }

        public IColumnInstance ColumnInstance { get; }

        public ITableInstance TableInstance { get; }
    }

    /// <summary>
    /// A constraint on one column; its values are a binding list so a grid can add rows.
    /// </summary>
    public class AllowedValues : IAllowedValues
    {
        public IColumnInstance ColumnInstance { get; set; }

        public LogicalOperators LogicalOperator { get; set; } = LogicalOperators.Or;

        public IList<Value> Values { get; } = new BindingList<Value>();
    }
}

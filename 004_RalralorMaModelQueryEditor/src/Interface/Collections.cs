namespace Ralralor.Ma.Model.Interface
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The columns merged into key/value rows, with the two columns the merge generates.
    /// </summary>
    public class ColumnsMergingCollection : List<IColumnInstance>
    {
        public IColumnInstance GeneratedDimensionColumnInstance { get; set; }

        public IColumnInstance GeneratedMeasureColumnInstance { get; set; }
    }

    /// <summary>
    /// The constraints of a query or a table.
    /// </summary>
    public class ConstraintsCollection : List<IAllowedValues>
    {
    }

    /// <summary>
    /// The inner joins of a query.
    /// </summary>
    public class RelationCollection : List<IRelation>
    {
        public bool ContainsColumnInstance(IColumnInstance column)
        {
            return this.Exists(r => r.ColumnMappings.Any(m => m.ColumnInstanceFrom == column || m.ColumnInstanceTo == column));
        }

        public bool ContainsColumnInstanceFrom(IColumnInstance column)
        {
            return this.Exists(r => r.ColumnMappings.Any(m => m.ColumnInstanceFrom == column));
        }
    }

    /// <summary>
    /// The unions of a query; they chain the tables From -> To.
    /// </summary>
    public class UnionRelationCollection : List<IUnionRelation>
    {
        public ITableInstance GetFirstTableOfUnion()
        {
            IUnionRelation first = this.Find(r => !this.Exists(o => o.TableInstanceTo == r.TableInstanceFrom));
            return first == null ? null : first.TableInstanceFrom;
        }
    }

    /// <summary>
    /// The cross joins of a query.
    /// </summary>
    public class CrossJoinRelationCollection : List<ICrossJoinRelation>
    {
        public bool ExistsRelation(ITableInstance first, ITableInstance second)
        {
            return this.Exists(r => (r.TableInstanceFrom == first && r.TableInstanceTo == second) || (r.TableInstanceFrom == second && r.TableInstanceTo == first));
        }
    }
}

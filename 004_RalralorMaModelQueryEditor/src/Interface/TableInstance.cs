namespace Ralralor.Ma.Model.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A table placed in the query; it adds itself to the query's tables.
    /// </summary>
    public class TableInstance : ITableInstance
    {
        public TableInstance(IQueryMetadata queryMetadata)
        {
            this.QueryMetadata = queryMetadata;
            queryMetadata.TableInstances.Add(this);
        }

        public string ID { get; set; }

        public string Name { get; set; }

        public int XCoordinate { get; set; }

        public int YCoordinate { get; set; }

        public IQueryMetadata QueryMetadata { get; }

        public List<IColumnInstance> ColumnInstances { get; } = new List<IColumnInstance>();

        public ConstraintsCollection Constraints { get; } = new ConstraintsCollection();

        /// <summary>
        /// Adds a column after the last one, to this table and to the query.
        /// </summary>
        public IColumnInstance AddColumnInstance()
        {
            var column = new ColumnInstance(this) { Index = this.ColumnInstances.Count == 0 ? 0 : this.ColumnInstances.Max(c => c.Index) + 1 };
            this.ColumnInstances.Add(column);
            this.QueryMetadata.ColumnInstances.Add(column);
            return column;
        }

        public ITableInstance GetNextUnionTable()
        {
            IUnionRelation next = this.QueryMetadata.UnionRelations.Find(r => r.TableInstanceFrom == this);
            return next == null ? null : next.TableInstanceTo;
        }

        public bool HasUnionRelation()
        {
            return this.QueryMetadata.UnionRelations.Exists(r => r.TableInstanceFrom == this || r.TableInstanceTo == this);
        }

        public bool HasCrossJoinRelation()
        {
            return this.QueryMetadata.CrossJoinRelations.Exists(r => r.TableInstanceFrom == this || r.TableInstanceTo == this);
        }

        public bool HasInnerJoinRelation()
        {
            return this.QueryMetadata.Relations.Exists(r => r.TableInstanceFrom == this || r.TableInstanceTo == this);
        }

        public bool HasColumnTableRelation()
        {
            return this.QueryMetadata.ColumnTableReferences.Exists(r => r.TableInstance == this || r.ColumnInstance.TableInstance == this);
        }

        public bool HasRelationOfAnyType()
        {
            return this.HasUnionRelation() || this.HasCrossJoinRelation() || this.HasInnerJoinRelation() || this.HasColumnTableRelation();
        }

        /// <summary>
        /// True when the table only starts unions (it is the From side of a union and nothing else).
        /// </summary>
        public bool HasOnlyUnionRelationFrom()
        {
            return this.HasOnlyUnions(r => r.TableInstanceFrom == this, r => r.TableInstanceTo == this);
        }

        /// <summary>
        /// True when the table only ends unions (it is the To side of a union and nothing else).
        /// </summary>
        public bool HasOnlyUnionRelationTo()
        {
            return this.HasOnlyUnions(r => r.TableInstanceTo == this, r => r.TableInstanceFrom == this);
        }

        /// <summary>
        /// True when both tables return as many columns, of the same types in the same order ("fixed" matches any type).
        /// </summary>
        public bool SelectedColumnsMatchColumnsOf(ITableInstance other)
        {
            List<IColumnInstance> mine = this.ColumnInstances.FindAll(c => c.IsReturned);
            List<IColumnInstance> theirs = other.ColumnInstances.FindAll(c => c.IsReturned);
            return mine.Count == theirs.Count && !mine.Where((c, i) => c.Type != theirs[i].Type && c.Type != "fixed" && theirs[i].Type != "fixed").Any();
        }

        /// <summary>
        /// Takes the table out of the query with its columns, relations, merging and query constraints.
        /// </summary>
        public void RemoveAllReferences()
        {
            IQueryMetadata query = this.QueryMetadata;
            query.Relations.RemoveAll(r => r.TableInstanceFrom == this || r.TableInstanceTo == this);
            query.UnionRelations.RemoveAll(r => r.TableInstanceFrom == this || r.TableInstanceTo == this);
            query.CrossJoinRelations.RemoveAll(r => r.TableInstanceFrom == this || r.TableInstanceTo == this);
            query.ColumnTableReferences.RemoveAll(r => r.TableInstance == this || r.ColumnInstance.TableInstance == this);
            query.Constraints.RemoveAll(c => c.ColumnInstance != null && c.ColumnInstance.TableInstance == this);
            if (query.ColumnsMerging.Exists(c => c.TableInstance == this))
            {
                query.ColumnsMerging.Clear();
                query.ColumnsMerging.GeneratedDimensionColumnInstance = null;
                query.ColumnsMerging.GeneratedMeasureColumnInstance = null;
            }

            query.ColumnInstances.RemoveAll(c => c.TableInstance == this);
            query.TableInstances.Remove(this);
        }

        private bool HasOnlyUnions(Predicate<IUnionRelation> side, Predicate<IUnionRelation> otherSide)
        {
            UnionRelationCollection unions = this.QueryMetadata.UnionRelations;
            return unions.Exists(side) && !unions.Exists(otherSide) && !this.HasCrossJoinRelation() && !this.HasInnerJoinRelation() && !this.HasColumnTableRelation();
        }
    }

    /// <summary>
    /// A column of a table instance; columns sort by Index.
    /// </summary>
    internal class ColumnInstance : IColumnInstance, IComparable
    {
        public ColumnInstance(ITableInstance tableInstance)
        {
            this.TableInstance = tableInstance;
        }

        public string ID { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public int Index { get; set; }

        public bool IsReturned { get; set; }

        public bool IsPrimaryKey { get; set; }

        public bool IsFixedValue { get; set; }

        public string FixedValue { get; set; }

        public ITableInstance TableInstance { get; }

        public bool IsMerged()
        {
            ColumnsMergingCollection merging = this.TableInstance.QueryMetadata.ColumnsMerging;
            return this == merging.GeneratedDimensionColumnInstance || this == merging.GeneratedMeasureColumnInstance;
        }

        public int CompareTo(object obj)
        {
            return this.Index.CompareTo(((IColumnInstance)obj).Index);
        }
    }
}

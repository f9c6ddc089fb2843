namespace Ralralor.Ma.Model.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The query model the visual editor edits and QueryGeneratorBase turns into SQL.
    /// </summary>
    public class QueryMetadata : IQueryMetadata
    {
        public List<ITableInstance> TableInstances { get; } = new List<ITableInstance>();

        public List<IColumnInstance> ColumnInstances { get; } = new List<IColumnInstance>();

        public RelationCollection Relations { get; } = new RelationCollection();

        public UnionRelationCollection UnionRelations { get; } = new UnionRelationCollection();

        public CrossJoinRelationCollection CrossJoinRelations { get; } = new CrossJoinRelationCollection();

        public List<IColumnTableReference> ColumnTableReferences { get; } = new List<IColumnTableReference>();

        public ColumnsMergingCollection ColumnsMerging { get; } = new ColumnsMergingCollection();

        public ConstraintsCollection Constraints { get; } = new ConstraintsCollection();

        public ITableInstance AddTableInstance()
        {
            return new TableInstance(this);
        }

        public IAllowedValues AddConstraints()
        {
            var constraint = new AllowedValues();
            this.Constraints.Add(constraint);
            return constraint;
        }

        /// <summary>
        /// A deep copy, made through the XML form.
        /// </summary>
        public IQueryMetadata Clone()
        {
            return QueryMetadataXml.Read(QueryMetadataXml.Write(this));
        }

        /// <summary>
        /// True when some table cannot be reached from the first one through any kind of relation.
        /// </summary>
        public bool HasUnconnectedTables()
        {
            var links = new List<ITableInstance[]>();
            this.Relations.ForEach(r => links.Add(new[] { r.TableInstanceFrom, r.TableInstanceTo }));
            this.UnionRelations.ForEach(r => links.Add(new[] { r.TableInstanceFrom, r.TableInstanceTo }));
            this.CrossJoinRelations.ForEach(r => links.Add(new[] { r.TableInstanceFrom, r.TableInstanceTo }));
            this.ColumnTableReferences.ForEach(r => links.Add(new[] { r.ColumnInstance.TableInstance, r.TableInstance }));
            List<ITableInstance> reached = this.TableInstances.Take(1).ToList();
            for (int i = 0; i < reached.Count; i++)
            {
                foreach (ITableInstance[] link in links)
                {
                    int side = Array.IndexOf(link, reached[i]);
                    if (side >= 0 && !reached.Contains(link[1 - side]))
                    {
                        reached.Add(link[1 - side]);
                    }
                }
            }

            return this.TableInstances.Exists(t => !reached.Contains(t));
        }

        /// <summary>
        /// Takes the given generated merge column (all of them when null) out of its table and of the query.
        /// </summary>
        public void RemoveMergedColumn(IColumnInstance column)
        {
            foreach (IColumnInstance merged in this.ColumnInstances.FindAll(c => c.IsMerged() && (column == null || c == column)))
            {
                merged.TableInstance.ColumnInstances.Remove(merged);
                this.ColumnInstances.Remove(merged);
            }
        }
    }
}

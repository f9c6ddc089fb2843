/*
 * Decides whether the query editor may add a relation of a given kind between tables or columns.
 * It reads the relations and column table references in the IQueryMetadata given to the
 * constructor and asks the table instances about relations they already take part in. The
 * validator keeps no state besides that metadata reference.
 */
using Ralralor.Ma.Model.Interface;

namespace Ralralor.Ma.Ui.QueryEditors
{
    public class RelationValidator : IRelationValidator
    {
        private readonly IQueryMetadata _queryMetadata;

        public RelationValidator(IQueryMetadata queryMetadata)
        {
            _queryMetadata = queryMetadata;
        }

        /// <summary>
        /// Returns the first relation whose from and to tables are t1 and t2 by reference, in that
        /// order; a relation from t2 to t1 is not found, and null means none.
        /// </summary>
        public IRelation GetExistingRelation(ITableInstance t1, ITableInstance t2)
        {
            foreach (var current in _queryMetadata.Relations)
            {
                if (current.TableInstanceFrom == t1 && current.TableInstanceTo == t2)
                {
                    return current;
                }
            }

            return null;
        }

        /// <summary>
        /// True when any column table reference already targets ti; IsValidColumnTableReference
        /// rejects such a destination, so that check never allows a second incoming reference.
        /// </summary>
        public bool IncomingColumnTableReferenceExists(ITableInstance ti)
        {
            foreach (IColumnTableReference current in _queryMetadata.ColumnTableReferences)
            {
                if (current.TableInstance == ti)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True if any relation ends at ti, or if any relation runs from ti to referencingTable;
        /// both comparisons are by reference.
        /// </summary>
        public bool IncomingRelationExistsOrOutcomingRelationExistsOnReferencingTable(ITableInstance ti, ITableInstance referencingTable)
        {
            foreach (var current in _queryMetadata.Relations)
            {
                if (current.TableInstanceTo == ti 
                    || (current.TableInstanceTo == referencingTable && current.TableInstanceFrom == ti))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The type test is a case-insensitive substring match, so "nvarchar(50)" passes through
        /// VARCHAR while "int" fails. The other conditions reject a source column already found in
        /// the relations, a destination in a union or cross join, a reference within one table, and
        /// a destination that already has an incoming reference.
        /// </summary>
        public bool IsValidColumnTableReference(ITableInstance destTableInstance, IColumnInstance sourceColumnInstance)
        {
            var type = sourceColumnInstance.Type.ToUpperInvariant();
            return !_queryMetadata.Relations.ContainsColumnInstance(sourceColumnInstance) &&
                   !destTableInstance.HasUnionRelation() &&
                   !destTableInstance.HasCrossJoinRelation() &&
                   sourceColumnInstance.TableInstance != destTableInstance && 
                   !IncomingColumnTableReferenceExists(destTableInstance) &&
                   (type.Contains("VARCHAR") || type.Contains("STRING") || type.Contains("TEXT") || type.Contains("FIXED"));
        }

        /// <summary>
        /// The tables must differ, CrossJoinRelations must report no cross join between them, and
        /// the query must have no merged columns. After that, neither table may have a column
        /// table, inner join or union relation. This metadata is read through
        /// destTableInstance.QueryMetadata, not the validator's own.
        /// </summary>
        public bool IsValidCrossJoin(ITableInstance destTableInstance, ITableInstance sourceTableInstance)
        {
            var ret = (destTableInstance != sourceTableInstance 
                && !destTableInstance.QueryMetadata.CrossJoinRelations.ExistsRelation(destTableInstance, sourceTableInstance)
                && destTableInstance.QueryMetadata.ColumnsMerging.Count == 0);
            if (ret)
            {
                foreach (var t in new[]{destTableInstance, sourceTableInstance})
                {
                    if (t.HasColumnTableRelation() || t.HasInnerJoinRelation() ||t.HasUnionRelation())
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Null arguments throw. The &amp;&amp; grouping makes every condition required: distinct
        /// columns in distinct tables, neither table in a union or cross join, and the source
        /// column not reported by ContainsColumnInstanceFrom. The type test is exact and
        /// case-sensitive except that lowercase "fixed" on either side matches anything, e.g. "int"
        /// with "fixed" passes but "int" with "INT" fails.
        /// </summary>
        public bool IsValidRelation(IColumnInstance destColumnInstance, IColumnInstance sourceColumnInstance)
        {
            if (destColumnInstance == null)
            {
                throw new System.ArgumentNullException("destColumnInstance");
            }

            if (sourceColumnInstance == null)
            {
                throw new System.ArgumentNullException("sourceColumnInstance");
            }

            return ((sourceColumnInstance != destColumnInstance) &&
                    (sourceColumnInstance.TableInstance != destColumnInstance.TableInstance) &&
                    !destColumnInstance.TableInstance.HasUnionRelation() &&
                    !sourceColumnInstance.TableInstance.HasUnionRelation() &&
                    !destColumnInstance.TableInstance.HasCrossJoinRelation() &&
                    !sourceColumnInstance.TableInstance.HasCrossJoinRelation() &&
                    (!_queryMetadata.Relations.ContainsColumnInstanceFrom(sourceColumnInstance))) &&
                   (sourceColumnInstance.Type == destColumnInstance.Type || sourceColumnInstance.Type == "fixed" || destColumnInstance.Type == "fixed");
        }

        /// <summary>
        /// Rejects a table paired with itself and the case where both only-union flags are true.
        /// Otherwise each table must have no relation of any kind or satisfy its own only-union
        /// flag, and the source's selected columns must match the destination's columns.
        /// </summary>
        public bool IsValidUnion(ITableInstance destTableInstance, ITableInstance sourceTableInstance)
        {
            var hasOnlyUnionRelationTo = sourceTableInstance.HasOnlyUnionRelationTo();
            var hasOnlyUnionRelationFrom = destTableInstance.HasOnlyUnionRelationFrom();
            return (destTableInstance != sourceTableInstance) && !(hasOnlyUnionRelationFrom && hasOnlyUnionRelationTo)
                   && ((!sourceTableInstance.HasRelationOfAnyType() || hasOnlyUnionRelationTo) && (!destTableInstance.HasRelationOfAnyType() || hasOnlyUnionRelationFrom))
                   && (sourceTableInstance.SelectedColumnsMatchColumnsOf(destTableInstance));
        }
    }
}

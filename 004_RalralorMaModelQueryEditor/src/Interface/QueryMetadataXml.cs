/*
 * Write and Read form a round trip that QueryMetadata.Clone uses as a deep copy. Write puts each
 * table, with its columns nested inside it, at the top level, followed by the inner joins, unions,
 * cross joins, column/table references, the merge set and the query constraints. Read must rebuild
 * every table and column before it resolves any reference, because all later elements point at
 * tables and columns by index. Read also puts the query's column list back in its written order,
 * whatever the table nesting.
 */
namespace Ralralor.Ma.Model.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Writes a query model as XML (kept in DATASET.XML_QUERY) and reads it back. Tables are
    /// referred to by their position in TableInstances, columns by their position in ColumnInstances.
    /// </summary>
    public static class QueryMetadataXml
    {
        public static string Write(IQueryMetadata queryMetadata)
        {
            List<ITableInstance> tables = queryMetadata.TableInstances;
            List<IColumnInstance> columns = queryMetadata.ColumnInstances;
            var root = new XElement("QueryMetadata");
            foreach (ITableInstance table in tables)
            {
                var element = new XElement(
                    "Table",
                    new XAttribute("ID", table.ID),
                    new XAttribute("Name", table.Name),
                    new XAttribute("X", table.XCoordinate),
                    new XAttribute("Y", table.YCoordinate),
                    table.ColumnInstances.Select(
                        c => new XElement(
                            "Column",
                            new XAttribute("N", columns.IndexOf(c)),
                            new XAttribute("ID", c.ID),
                            new XAttribute("Name", c.Name),
                            new XAttribute("Type", c.Type ?? string.Empty),
                            new XAttribute("Index", c.Index),
                            new XAttribute("Returned", c.IsReturned),
                            new XAttribute("PrimaryKey", c.IsPrimaryKey),
                            c.IsFixedValue ? new XAttribute("FixedValue", c.FixedValue ?? string.Empty) : null)));
                WriteConstraints(element, table.Constraints, columns);
                root.Add(element);
            }

            // Column pairs and references whose column has left the query are not written.
            foreach (IRelation relation in queryMetadata.Relations)
            {
                var mappings = relation.ColumnMappings.Where(m => columns.Contains(m.ColumnInstanceFrom) && columns.Contains(m.ColumnInstanceTo)).ToList();
                // An inner join with no column pair left after filtering is dropped entirely, not
                // written empty.
                if (mappings.Count > 0)
                {
                    root.Add(
                        Pair(
                            "Relation",
                            tables.IndexOf(relation.TableInstanceFrom),
                            tables.IndexOf(relation.TableInstanceTo),
                            mappings.Select(m => Pair("Mapping", columns.IndexOf(m.ColumnInstanceFrom), columns.IndexOf(m.ColumnInstanceTo)))));
                }
            }

            foreach (IUnionRelation union in queryMetadata.UnionRelations)
            {
                root.Add(Pair("Union", tables.IndexOf(union.TableInstanceFrom), tables.IndexOf(union.TableInstanceTo)));
            }

            foreach (ICrossJoinRelation crossJoin in queryMetadata.CrossJoinRelations)
            {
                root.Add(Pair("CrossJoin", tables.IndexOf(crossJoin.TableInstanceFrom), tables.IndexOf(crossJoin.TableInstanceTo)));
            }

            foreach (IColumnTableReference reference in queryMetadata.ColumnTableReferences.Where(r => columns.Contains(r.ColumnInstance)))
            {
                root.Add(Pair("ColumnTable", columns.IndexOf(reference.ColumnInstance), tables.IndexOf(reference.TableInstance)));
            }

            ColumnsMergingCollection merging = queryMetadata.ColumnsMerging;
            if (merging.Count > 0)
            {
                root.Add(
                    new XElement(
                        "Merge",
                        new XAttribute("Dimension", columns.IndexOf(merging.GeneratedDimensionColumnInstance)),
                        new XAttribute("Measure", columns.IndexOf(merging.GeneratedMeasureColumnInstance)),
                        merging.Select(c => new XElement("Column", new XAttribute("N", columns.IndexOf(c))))));
            }

            // Query constraints go directly under the root, while table constraints sit inside
            // their Table element. Read tells them apart because Elements only returns direct
            // children.
            WriteConstraints(root, queryMetadata.Constraints, columns);
            return root.ToString();
        }

        public static IQueryMetadata Read(string xml)
        {
            var queryMetadata = new QueryMetadata();
            XElement root = XElement.Parse(xml);
            // The dictionary is keyed by the written N, and sorting puts the columns back in query
            // order. For example, if table A holds the columns at N = 1 and 2 and table B holds N
            // = 0, the list is rebuilt as B's column, then A's two.
            var columns = new SortedDictionary<int, IColumnInstance>();
            foreach (XElement element in root.Elements("Table"))
            {
                ITableInstance table = queryMetadata.AddTableInstance();
                table.ID = (string)element.Attribute("ID");
                table.Name = (string)element.Attribute("Name");
                // The explicit int and bool casts throw when the attribute is missing or
                // malformed, while the string casts just give null.
                table.XCoordinate = (int)element.Attribute("X");
                table.YCoordinate = (int)element.Attribute("Y");
                foreach (XElement c in element.Elements("Column"))
                {
                    IColumnInstance column = table.AddColumnInstance();
                    column.ID = (string)c.Attribute("ID");
                    column.Name = (string)c.Attribute("Name");
                    column.Type = (string)c.Attribute("Type");
                    column.Index = (int)c.Attribute("Index");
                    column.IsReturned = (bool)c.Attribute("Returned");
                    column.IsPrimaryKey = (bool)c.Attribute("PrimaryKey");
                    column.FixedValue = (string)c.Attribute("FixedValue");
                    column.IsFixedValue = column.FixedValue != null;
                    columns[(int)c.Attribute("N")] = column;
                }
            }

            // The query's column list keeps its own order, which may interleave the tables.
            queryMetadata.ColumnInstances.Clear();
            queryMetadata.ColumnInstances.AddRange(columns.Values);
            List<ITableInstance> tables = queryMetadata.TableInstances;
            foreach (XElement element in root.Elements("Table"))
            {
                // A table's index is the number of Table elements before it, which is the order
                // the tables were created in the first pass.
                ReadConstraints(element, tables[element.ElementsBeforeSelf("Table").Count()].Constraints, columns);
            }

            foreach (XElement element in root.Elements("Relation"))
            {
                // For a Relation, From and To are table indexes, but inside a Mapping the same
                // attribute names hold column indexes.
                var relation = new Relation(tables[(int)element.Attribute("From")], tables[(int)element.Attribute("To")]);
                foreach (XElement m in element.Elements("Mapping"))
                {
                    var mapping = relation.AddColumnMapping();
                    mapping.ColumnInstanceFrom = columns[(int)m.Attribute("From")];
                    // The dictionary indexer throws KeyNotFoundException for a column index no
                    // Table element defined.
                    mapping.ColumnInstanceTo = columns[(int)m.Attribute("To")];
                }

                queryMetadata.Relations.Add(relation);
            }

            queryMetadata.UnionRelations.AddRange(root.Elements("Union").Select(e => new UnionRelation(tables[(int)e.Attribute("From")], tables[(int)e.Attribute("To")])));
            queryMetadata.CrossJoinRelations.AddRange(root.Elements("CrossJoin").Select(e => new CrossJoinRelation(tables[(int)e.Attribute("From")], tables[(int)e.Attribute("To")])));
            // Here From is a column index and To is a table index, matching how Write built the
            // ColumnTable pair.
            queryMetadata.ColumnTableReferences.AddRange(root.Elements("ColumnTable").Select(e => new ColumnTableReference(columns[(int)e.Attribute("From")], tables[(int)e.Attribute("To")])));
            XElement merge = root.Element("Merge");
            if (merge != null)
            {
                // The merged columns and the two generated columns are resolved against the same
                // column map, so all of them must be written inside some Table element.
                queryMetadata.ColumnsMerging.AddRange(merge.Elements("Column").Select(e => columns[(int)e.Attribute("N")]));
                queryMetadata.ColumnsMerging.GeneratedDimensionColumnInstance = columns[(int)merge.Attribute("Dimension")];
                queryMetadata.ColumnsMerging.GeneratedMeasureColumnInstance = columns[(int)merge.Attribute("Measure")];
            }

            ReadConstraints(root, queryMetadata.Constraints, columns);
            return queryMetadata;
        }

        private static XElement Pair(string name, int from, int to, object content = null)
        {
            // When content is null, XElement ignores it, so unions and cross joins get an element
            // with only the two attributes.
            return new XElement(name, new XAttribute("From", from), new XAttribute("To", to), content);
        }

        /// <summary>
        /// Writes the constraints whose column is still in the query.
        /// </summary>
        private static void WriteConstraints(XElement parent, ConstraintsCollection constraints, List<IColumnInstance> columns)
        {
            // A constraint whose column is no longer in the query is not written. The remaining
            // constraints refer to their column by its query index.
            foreach (IAllowedValues constraint in constraints.Where(c => columns.Contains(c.ColumnInstance)))
            {
                parent.Add(
                    new XElement(
                        "Constraint",
                        new XAttribute("Column", columns.IndexOf(constraint.ColumnInstance)),
                        new XAttribute("LogicalOperator", constraint.LogicalOperator),
                        constraint.Values.Select(v => new XElement("Value", new XAttribute("Operator", v.Operator ?? string.Empty), new XAttribute("Val", v.Val ?? string.Empty)))));
            }
        }

        /// <summary>
        /// The map is keyed by the written column index. Both table-level and query-level
        /// constraints are read through it.
        /// </summary>
        private static void ReadConstraints(XElement parent, ConstraintsCollection constraints, IDictionary<int, IColumnInstance> columns)
        {
            foreach (XElement element in parent.Elements("Constraint"))
            {
                var constraint = new AllowedValues
                {
                    ColumnInstance = columns[(int)element.Attribute("Column")],
                    LogicalOperator = (LogicalOperators)Enum.Parse(typeof(LogicalOperators), (string)element.Attribute("LogicalOperator"))
                };
                foreach (XElement v in element.Elements("Value"))
                {
                    constraint.Values.Add(new Value { Operator = (string)v.Attribute("Operator"), Val = (string)v.Attribute("Val") });
                }

                // Constraints are appended after any the collection already holds, in document
                // order.
                constraints.Add(constraint);
            }
        }
    }
}

/*
 * Turns a query metadata model of table instances, relations, constraints and column references
 * into one SQL SELECT string. GenerateQuery first rewrites the metadata: each master/slave
 * column-table reference becomes a composite table whose SQL is a union of one subquery per key
 * value read from the database, and a set of merged columns becomes a composite table that
 * unpivots them into a dimension/measure pair. It then writes either a union-all query over the
 * union tables or a single join query, reached by walking relations from the first table instance.
 * The walk writes into shared instance fields (select, from and where builders with their started
 * flags, and a visited list), which GetSqlFrom resets at the start of each statement. Because
 * generation state lives in these fields, one GenerateQuery call must finish before another starts
 * on the same instance.
 */
namespace Ralralor.Ma.Model.QueryEditor {
    using System;
    using System.Collections.Generic;
    using System.Text;

    using Ralralor.Ma.Model.Interface;

    using System.Data;
    using System.Data.Common;
    using System.Data.Odbc;

    /// <summary>
    /// Defines the <see cref="QueryGeneratorBase" />
    /// </summary>
    public abstract class QueryGeneratorBase {
        /// <summary>
        /// Returns the escaped string value.
        /// </summary>
        /// <param name="strToEscape">String to escape</param>
        /// <returns>Escaped string</returns>
        public virtual string GetEscapedString(string strToEscape) {
            // Doubles every single quote so the value can sit inside a single-quoted SQL literal;
            // for example O'Brien becomes O''Brien. A null argument throws NullReferenceException,
            // because Replace is called on it.
            return strToEscape.Replace("'", "''");
        }

        /// <summary>
        /// Returns the comma-separated values of an IN list, each escaped and quoted.
        /// </summary>
        /// <param name="values">Values separated by commas</param>
        /// <returns>Quoted values separated by commas</returns>
        private string GetEscapedList(string values) {
            // Splits the raw text on commas, then trims, escapes and quotes each piece, so "a,
            // b'c" becomes 'a', 'b''c'. A value can't itself contain a comma. An empty string
            // gives a single empty literal ''.
            return string.Join(", ", Array.ConvertAll(values.Split(','), value => "'" + GetEscapedString(value.Trim()) + "'"));
        }

        #region Fields

        /// <summary>
        /// Defines the from
        /// </summary>
        private StringBuilder from;

        /// <summary>
        /// Defines the fromStarted
        /// </summary>
        private bool fromStarted = false;

        /// <summary>
        /// Defines the overallSelectStarted
        /// </summary>
        private bool overallSelectStarted = false;

        /// <summary>
        /// Defines the queryMetadata
        /// </summary>
        private IQueryMetadata queryMetadata;

        /// <summary>
        /// Defines the select
        /// </summary>
        private StringBuilder select;

        /// <summary>
        /// Defines the tableAliases
        /// </summary>
        private Dictionary<ITableInstance, string> tableAliases;

        /// <summary>
        /// Defines the tabs
        /// </summary>
        private string tabs;

        /// <summary>
        /// Defines the visitedTables
        /// </summary>
        private List<ITableInstance> visitedTables;

        /// <summary>
        /// Defines the where
        /// </summary>
        private StringBuilder where;

        /// <summary>
        /// Defines the whereStarted
        /// </summary>
        private bool whereStarted = false;

        #endregion

        #region Public methods

        /// <summary>
        /// Method which calls private ProcessTable method 
        /// </summary>
        /// <param name="queryMetadata">Query metadata</param>
        /// <param name="dissConn">Dissemination database connection</param>
        /// <returns>Query String generated</returns>
        public virtual string GenerateQuery(IQueryMetadata queryMetadata, DbConnection dissConn) {
            // Stored in the field before any rewriting, because fetchMasterSlaveColumnMappings,
            // the table walks and WriteWhere read the field and not the parameter.
            this.queryMetadata = queryMetadata;
            IColumnInstance colInst = queryMetadata.ColumnsMerging.GeneratedDimensionColumnInstance;
            IColumnInstance measureColInst = queryMetadata.ColumnsMerging.GeneratedMeasureColumnInstance;

            queryMetadata.RemoveMergedColumn(null);
            // Master/slave rewriting must run before column merging. When the merged columns
            // belong to a slave table, processMasterTables swaps the ColumnsMerging entries for
            // the composite table's columns, and generateColMergingEquivalent then reads its
            // source table from those entries.
            queryMetadata = this.processMasterTables(queryMetadata, dissConn);
            queryMetadata = this.processColMergingTables(queryMetadata);

            string query;

            // A metadata set with union relations is emitted as a union of per-table join queries,
            // and constraints are applied outside that union. Without union relations one join
            // statement is built.
            if (queryMetadata.UnionRelations.Count > 0) {
                StringBuilder stringBuilder = WriteUnionQuery(queryMetadata);
                query = stringBuilder.ToString();
            } else {
                // The first remaining table instance is the root of the relation walk. Only tables
                // connected to it through relations appear in the statement.
                ITableInstance tableBase = queryMetadata.TableInstances[0];
                // Passing true adds the metadata-level constraints to the WHERE clause of this
                // single statement.
                query = GetSqlFrom(queryMetadata, tableBase, true);
            }

            return query;
        }

        /// <summary>
        /// Wraps every union member's join query as a derived table and selects its columns by ID.
        /// This works because WriteSelect aliases each column "as ID". For example, with returned
        /// columns C1 and C2 the result has the shape " select C1, C2 from ( &lt;member1&gt; union
        /// all &lt;member2&gt; ) uniontable where ( ... ) ". Constraints are written once on the
        /// outer level against those IDs.
        /// </summary>
        private StringBuilder WriteUnionQuery(IQueryMetadata queryMetadata) {
            ITableInstance table = queryMetadata.UnionRelations.GetFirstTableOfUnion();
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(" select ");
            bool started = false;
            // The outer column list comes only from the first union table's returned columns.
            // Union all pairs columns by position, so every member must produce a matching column
            // list.
            foreach (IColumnInstance column in table.ColumnInstances) {
                if (!column.IsReturned) {
                    continue;
                }
                if (started) {
                    stringBuilder.Append(", ");
                }

                stringBuilder.Append(column.ID);
                started = true;
            }

            stringBuilder.Append(" from ( ");
            stringBuilder.Append(Environment.NewLine);
            started = false;
            // Follows the GetNextUnionTable chain until it returns null. Each GetSqlFrom call
            // resets the shared builders, so its result is appended at once, before the next
            // member is generated.
            while (table != null) {
                if (started) {
                    stringBuilder.Append(Environment.NewLine);
                    stringBuilder.Append(" union all ");
                    stringBuilder.Append(Environment.NewLine);
                }

                // False keeps the global constraints out of each member, because they are applied
                // once after the closing parenthesis.
                stringBuilder.Append(GetSqlFrom(queryMetadata, table, false));
                table = table.GetNextUnionTable();
                started = true;
            }

            stringBuilder.Append(Environment.NewLine);
            // Gives the derived table the alias uniontable, which SQL needs for a subquery in
            // FROM.
            stringBuilder.Append(" ) uniontable ");
            stringBuilder.Append(Environment.NewLine);
            if (queryMetadata.Constraints.Count > 0) {
                started = false;
                foreach (IAllowedValues constraint in queryMetadata.Constraints) {
                    // Skips constraints that have no column or no values, without touching
                    // started, so no dangling " where " or " and " is written for them.
                    if (constraint.ColumnInstance == null || constraint.Values.Count <= 0) {
                        continue;
                    }
                    if (started) {
                        stringBuilder.Append(" and ");
                    } else {
                        stringBuilder.Append(" where ");
                    }

                    // The logical operator, for example OR, goes between values. interStart is
                    // null for the first value, and StringBuilder.Append of a null object appends
                    // nothing. Values = 'A' and = 'B' on column COL with OR therefore give " ( (
                    // COL = 'A' ) OR ( COL = 'B' ) ) ".
                    object start = $" {constraint.LogicalOperator} ";
                    object interStart = null;
                    stringBuilder.Append(" ( ");
                    foreach (Value val in constraint.Values) {
                        stringBuilder.Append(interStart);
                        interStart = start;
                        BuildConstraint(val, stringBuilder, constraint);
                    }

                    stringBuilder.Append(" ) ");
                    started = true;
                }
            }

            return stringBuilder;
        }

        /// <summary>
        /// Uses the bare column ID, because outside the union the columns are known only by their
        /// aliases. The operator is compared case-insensitively but written as given: "in" with Val
        /// "A,B" gives "( ID in ('A', 'B') )", and "&lt;&gt;" with "x" gives "( ID &lt;&gt; 'x' )".
        /// </summary>
        private void BuildConstraint(Value value, StringBuilder sb, IAllowedValues constraint) {
            switch (value.Operator.ToUpperInvariant()) {
            case "IN":
            case "NOT IN":
                sb.AppendFormat("( {0} {1} ({2}) )", constraint.ColumnInstance.ID, value.Operator, GetEscapedList(value.Val));
                break;
            default:
                sb.AppendFormat("( {0} {1} \'{2}\' )", constraint.ColumnInstance.ID, value.Operator, GetEscapedString(value.Val));
                break;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds one statement of the form "select cols from t1 ID1, t2 ID2 where joins and
        /// constraints", so tables are joined by conditions in WHERE and not by JOIN clauses. All
        /// builders, flags and the visited list are reset first, so each call returns an
        /// independent statement even when WriteUnionQuery calls it once per member.
        /// </summary>
        private string GetSqlFrom(IQueryMetadata queryMetadata, ITableInstance firstTableToProcess, bool doProcessConstraints) {
            select = new StringBuilder("select ");
            from = new StringBuilder(string.Format("{0} from ", Environment.NewLine));
            where = new StringBuilder(string.Format("{0} where ", Environment.NewLine));
            overallSelectStarted = false;
            fromStarted = false;
            whereStarted = false;
            tableAliases = new Dictionary<ITableInstance, string>();
            visitedTables = new List<ITableInstance>();
            // Any cross join relation switches the whole walk to the single-path cross join
            // traversal. Join conditions are still taken from Relations by WriteWhere in both
            // cases.
            if (queryMetadata.CrossJoinRelations.Count > 0) {
                ProcessTableCrossJoin(null, firstTableToProcess);
            } else {
                ProcessTable(null, firstTableToProcess);
            }

            // Global constraints are added after the walk, so join and per-table conditions come
            // first in the WHERE clause.
            if (doProcessConstraints) {
                processConstraints(queryMetadata.Constraints);
            }

            select.Append(from);

            // The where builder is created with " where " already in it, so it is appended only
            // when a condition was written; otherwise the statement would end in an empty WHERE.
            if (whereStarted) {
                select.Append(where);
            }

            return select.ToString();
        }

        /// <summary>
        /// Collects the column mappings of every relation joining the two tables, in either
        /// direction, and returns an empty list when none exists. It compares with ==, which for
        /// interface-typed operands is reference equality.
        /// </summary>
        private List<IColumnMapping> fetchMasterSlaveColumnMappings(ITableInstance masterTable, ITableInstance slaveSampleTable) {
            List<IColumnMapping> columnMappings = new List<IColumnMapping>();
            foreach (IRelation relation in queryMetadata.Relations) {
                if ((relation.TableInstanceFrom == masterTable && relation.TableInstanceTo == slaveSampleTable) || (relation.TableInstanceFrom == slaveSampleTable && relation.TableInstanceTo == masterTable)) {
                    foreach (IColumnMapping columnMapping in relation.ColumnMappings) {
                        columnMappings.Add(columnMapping);
                    }
                }
            }

            return columnMappings;
        }

        /// <summary>
        /// Unpivots the merged columns. For each merged column one subquery selects the other
        /// columns, the merged column's name as a literal into the dimension column, and its value
        /// into the measure column. All subqueries are joined with union all. For example, with
        /// table T(K, A, B), merged A and B, dimension DIM and measure VAL, the result is "select
        /// K, DIM, VAL from ( (select K, 'A' as DIM, A as VAL from T) union all (select K, 'B' as
        /// DIM, B as VAL from T) ) merged".
        /// </summary>
        private CompositeTableInstance generateColMergingEquivalent(IQueryMetadata queryMetadata) {
            ColumnsMergingCollection columns2Merge = queryMetadata.ColumnsMerging;
            IColumnInstance colInst = queryMetadata.ColumnsMerging.GeneratedDimensionColumnInstance;
            IColumnInstance measureColInst = queryMetadata.ColumnsMerging.GeneratedMeasureColumnInstance;
            // The source table is taken from the first merged column, and every union member reads
            // from this one table.
            ITableInstance tableInstance = queryMetadata.ColumnsMerging[0].TableInstance;
            CompositeTableInstance compositeTableInstance = new CompositeTableInstance(queryMetadata);
            // Name ends the generated SQL as the inner derived-table alias. ID is the alias
            // WriteFrom puts after the parentheses, and the qualifier WriteSelect and WriteWhere
            // use for the composite's columns.
            compositeTableInstance.Name = "merged";
            compositeTableInstance.ID = "merged1";
            StringBuilder colInstExceptCol2merge = new StringBuilder("select ");
            bool startedSelectingColumns = false;
            foreach (IColumnInstance column in tableInstance.ColumnInstances) {
                // Each kept column is copied into the composite with the same name, ID and flags.
                // Constraints whose column has the same ID are rebound to the copy, so later WHERE
                // text qualifies them with the composite's ID and not with the removed source
                // table.
                if (!queryMetadata.ColumnsMerging.Contains(column)) {
                    IColumnInstance compositeColumn = compositeTableInstance.AddColumnInstance();
                    compositeColumn.Name = column.Name;
                    compositeColumn.ID = column.ID;
                    compositeColumn.IsPrimaryKey = column.IsPrimaryKey;
                    compositeColumn.IsReturned = column.IsReturned;
                    compositeColumn.Type = column.Type;
                    compositeColumn.Index = column.Index;
                    foreach (IAllowedValues constraint in queryMetadata.Constraints) {
                        if (constraint.ColumnInstance != null && constraint.ColumnInstance.ID == compositeColumn.ID) {
                            constraint.ColumnInstance = compositeColumn;
                        }
                    }
                }

                if (!columns2Merge.Contains(column)) {
                    if (startedSelectingColumns) {
                        colInstExceptCol2merge.Append(", ");
                    }

                    // A fixed-value column is emitted as an escaped literal aliased to its name,
                    // so the outer select can still refer to it by name.
                    if (column.IsFixedValue) {
                        colInstExceptCol2merge.Append("'" + GetEscapedString(column.FixedValue) + "' as " + column.Name);
                    } else {
                        colInstExceptCol2merge.Append(column.Name);
                    }

                    startedSelectingColumns = true;
                }
            }

            // The outer select lists the kept columns, then the generated dimension and measure
            // names. These match the aliases given inside every union member.
            StringBuilder sqlWith_key_tag_value = new StringBuilder(string.Empty);
            sqlWith_key_tag_value.Append(colInstExceptCol2merge);
            sqlWith_key_tag_value.Append(", ");
            sqlWith_key_tag_value.Append(colInst.Name);
            sqlWith_key_tag_value.Append(", ");
            sqlWith_key_tag_value.Append(measureColInst.Name);
            sqlWith_key_tag_value.Append($"{Environment.NewLine}-- Merging outer component {Environment.NewLine}");
            sqlWith_key_tag_value.Append(" from (");
            bool unionStarted = false;
            foreach (IColumnInstance column in columns2Merge) {
                if (unionStarted) {
                    sqlWith_key_tag_value.Append("union all ");
                }

                sqlWith_key_tag_value.Append($"{Environment.NewLine}(");
                sqlWith_key_tag_value.Append(colInstExceptCol2merge);
                sqlWith_key_tag_value.Append(", \'");
                sqlWith_key_tag_value.Append(column.Name);
                sqlWith_key_tag_value.Append("\' as ");
                sqlWith_key_tag_value.Append(colInst.Name);
                sqlWith_key_tag_value.Append(", ");
                // A fixed-value merged column contributes its literal as the measure value instead
                // of a column reference.
                if (column.IsFixedValue) {
                    sqlWith_key_tag_value.Append("\'" + GetEscapedString(column.FixedValue) + "\'");
                } else {
                    sqlWith_key_tag_value.Append(column.Name);
                }

                sqlWith_key_tag_value.Append(" as ");
                sqlWith_key_tag_value.Append(measureColInst.Name);
                sqlWith_key_tag_value.Append($"{Environment.NewLine}-- Merging component {Environment.NewLine}");
                sqlWith_key_tag_value.Append(" from ");
                // The source may already be a composite from the master/slave stage. In that case
                // its SQL is inlined as a derived table aliased merg_component instead of a table
                // name.
                if (tableInstance is CompositeTableInstance) {
                    CompositeTableInstance compositeTableInstance2 = (CompositeTableInstance)tableInstance;
                    sqlWith_key_tag_value.Append($"{Environment.NewLine}(");
                    sqlWith_key_tag_value.Append(compositeTableInstance2.Query);
                    sqlWith_key_tag_value.Append($") merg_component{Environment.NewLine}");
                } else {
                    sqlWith_key_tag_value.Append(tableInstance.Name);
                }

                unionStarted = true;
                sqlWith_key_tag_value.Append(") ");
            }

            sqlWith_key_tag_value.Append($"{Environment.NewLine}) ");
            sqlWith_key_tag_value.Append(compositeTableInstance.Name);
            // WriteFrom later wraps this text in parentheses and appends the composite ID, so the
            // text must be a complete SELECT.
            compositeTableInstance.Query = sqlWith_key_tag_value.ToString();
            {
            // Adds the generated dimension and measure columns, copying their properties, and
            // rebinds constraints with the same IDs so filters on the unpivoted values reach the
            // composite.
            IColumnInstance dimensionColumn = compositeTableInstance.AddColumnInstance();
            dimensionColumn.Name = queryMetadata.ColumnsMerging.GeneratedDimensionColumnInstance.Name;
            dimensionColumn.ID = queryMetadata.ColumnsMerging.GeneratedDimensionColumnInstance.ID;
            dimensionColumn.IsPrimaryKey = queryMetadata.ColumnsMerging.GeneratedDimensionColumnInstance.IsPrimaryKey;
            dimensionColumn.IsReturned = queryMetadata.ColumnsMerging.GeneratedDimensionColumnInstance.IsReturned;
            dimensionColumn.Type = queryMetadata.ColumnsMerging.GeneratedDimensionColumnInstance.Type;
            dimensionColumn.Index = queryMetadata.ColumnsMerging.GeneratedDimensionColumnInstance.Index;
            IColumnInstance measureColumn = compositeTableInstance.AddColumnInstance();
            measureColumn.Name = queryMetadata.ColumnsMerging.GeneratedMeasureColumnInstance.Name;
            measureColumn.ID = queryMetadata.ColumnsMerging.GeneratedMeasureColumnInstance.ID;
            measureColumn.IsPrimaryKey = queryMetadata.ColumnsMerging.GeneratedMeasureColumnInstance.IsPrimaryKey;
            measureColumn.IsReturned = queryMetadata.ColumnsMerging.GeneratedMeasureColumnInstance.IsReturned;
            measureColumn.Type = queryMetadata.ColumnsMerging.GeneratedMeasureColumnInstance.Type;
            measureColumn.Index = queryMetadata.ColumnsMerging.GeneratedMeasureColumnInstance.Index;
            foreach (IAllowedValues constraint in queryMetadata.Constraints) {
                if (constraint.ColumnInstance != null && constraint.ColumnInstance.ID == measureColumn.ID) {
                    constraint.ColumnInstance = measureColumn;
                }

                if (constraint.ColumnInstance != null && constraint.ColumnInstance.ID == dimensionColumn.ID) {
                    constraint.ColumnInstance = dimensionColumn;
                }
            }
            }

            // Sorts only after both generated columns are added, so they take their place among
            // the copied columns in one ordering.
            compositeTableInstance.ColumnInstances.Sort();
            return compositeTableInstance;
        }

        /// <summary>
        /// Replaces a master table and a slave table with one composite whose SQL is read in part
        /// from the database. The master's key column holds values that name the tables to read
        /// slave columns from. The method first runs "select distinct key from master" on cn. For
        /// each key value v it then writes "( select master columns, v.slaveCol as ID ... from
        /// master, v where master.key='v' and &lt;mappings&gt; )", and joins these subqueries with
        /// union all under the alias totalunion.
        /// </summary>
        private CompositeTableInstance generateMasterSlaveEquivalent(IQueryMetadata queryMetadata, IColumnTableReference colTablRef, DbConnection cn) {
            ITableInstance masterTable = colTablRef.ColumnInstance.TableInstance;
            ITableInstance slaveTable = colTablRef.TableInstance;
            List<IColumnMapping> columnMappings = fetchMasterSlaveColumnMappings(masterTable, slaveTable);
            CompositeTableInstance compositeTableInstance = new CompositeTableInstance(queryMetadata);
            // Name and ID join the master and slave values with an underscore; the ID becomes this
            // composite's alias in FROM.
            compositeTableInstance.Name = masterTable.Name + "_" + slaveTable.Name;
            compositeTableInstance.ID = masterTable.ID + "_" + slaveTable.ID;
            // Distinct gives one union member per key value. A fixed-value key selects a literal,
            // so it yields a single row.
            StringBuilder outerOuter1 = new StringBuilder("select distinct ");
            if (colTablRef.ColumnInstance.IsFixedValue) {
                _ = outerOuter1.Append("\'" + GetEscapedString(colTablRef.ColumnInstance.FixedValue) + "\'" + " as " + colTablRef.ColumnInstance.Name);
            } else {
                _ = outerOuter1.Append(colTablRef.ColumnInstance.Name);
            }

            _ = outerOuter1.Append($"{Environment.NewLine}-- Master outer outer from{Environment.NewLine}");
            _ = outerOuter1.Append(" from ");
            _ = outerOuter1.Append(masterTable.Name);
            StringBuilder outerOuter2 = new StringBuilder("select ");
            bool startedAppendingColumns = false;
            List<IColumnInstance> allColumnInstances = new List<IColumnInstance>();
            allColumnInstances.AddRange(masterTable.ColumnInstances);
            allColumnInstances.AddRange(slaveTable.ColumnInstances);
            // Composite columns are master columns, then slave columns. Each gets its source ID as
            // its Name because the union members alias every column as its ID (436 and 449), so
            // the outer query refers to them by ID. Constraints are rebound to the copies by ID.
            foreach (IColumnInstance curColumnInstance in allColumnInstances) {
                if (startedAppendingColumns) {
                    _ = outerOuter2.Append(", ");
                }

                IColumnInstance newColInstance = compositeTableInstance.AddColumnInstance();
                newColInstance.Name = curColumnInstance.ID;
                newColInstance.ID = curColumnInstance.ID;
                newColInstance.IsPrimaryKey = curColumnInstance.IsPrimaryKey;
                newColInstance.IsReturned = curColumnInstance.IsReturned;
                newColInstance.Type = curColumnInstance.Type;
                newColInstance.Index = curColumnInstance.Index;
                foreach (IAllowedValues allowedValue in queryMetadata.Constraints) {
                    if (allowedValue.ColumnInstance != null && allowedValue.ColumnInstance.ID == newColInstance.ID) {
                        allowedValue.ColumnInstance = newColInstance;
                    }
                }

                _ = outerOuter2.Append(curColumnInstance.ID);
                startedAppendingColumns = true;
            }

            compositeTableInstance.ColumnInstances.Sort();
            _ = outerOuter2.Append($"{Environment.NewLine}-- Master outer from{Environment.NewLine}");
            _ = outerOuter2.Append(" from (");
            // The method opens cn itself and closes it in finally, so the caller must pass a
            // connection that is closed.
            DbCommand selectKeyTagValue1 = cn.CreateCommand();
            selectKeyTagValue1.CommandText = outerOuter1.ToString();
            DataTable dt = new DataTable();
            try {
                cn.Open();
                DbDataReader selectKeyTagValue1DataReader = selectKeyTagValue1.ExecuteReader();
                bool isFirstIteration = true;
                while (selectKeyTagValue1DataReader.Read()) {
                    // The key must come back in the first column as a string, because GetString(0)
                    // throws for other types and for NULL.
                    string keyTagValue = selectKeyTagValue1DataReader.GetString(0);
                    if (!isFirstIteration) {
                        _ = outerOuter2.Append(" union all ");
                    }

                    bool innerInner1 = false;
                    _ = outerOuter2.Append($"{Environment.NewLine}( select ");
                    foreach (IColumnInstance column in masterTable.ColumnInstances) {
                        if (innerInner1) {
                            _ = outerOuter2.Append(", ");
                        }

                        // Master columns are qualified by the master table name, not its ID,
                        // because this subquery's FROM uses bare table names. Fixed-value columns
                        // become escaped literals.
                        if (column.IsFixedValue) {
                            _ = outerOuter2.Append("\'");
                            _ = outerOuter2.Append(GetEscapedString(column.FixedValue));
                            _ = outerOuter2.Append("\'");
                        } else {
                            _ = outerOuter2.Append(column.TableInstance.Name);
                            _ = outerOuter2.Append(".");
                            _ = outerOuter2.Append(column.Name);
                        }

                        _ = outerOuter2.Append(" as ");
                        _ = outerOuter2.Append(column.ID);
                        innerInner1 = true;
                    }

                    foreach (IColumnInstance column in slaveTable.ColumnInstances) {
                        if (innerInner1) {
                            _ = outerOuter2.Append(", ");
                        }

                        // Slave columns are qualified by the key value itself, which names the
                        // table listed in this member's FROM.
                        _ = outerOuter2.Append(keyTagValue);
                        _ = outerOuter2.Append(".");
                        _ = outerOuter2.Append(column.Name);
                        _ = outerOuter2.Append(" as ");
                        _ = outerOuter2.Append(column.ID);
                        innerInner1 = true;
                    }

                    _ = outerOuter2.Append($"{Environment.NewLine}-- Master component{Environment.NewLine}");
                    _ = outerOuter2.Append(" from ");
                    _ = outerOuter2.Append(masterTable.Name);
                    _ = outerOuter2.Append(", ");
                    _ = outerOuter2.Append(keyTagValue);
                    _ = outerOuter2.Append(" where ");
                    // Restricts master rows to those whose key equals the current value, written
                    // as an escaped literal. For example, key value X gives "M.K='X'".
                    if (colTablRef.ColumnInstance.IsFixedValue) {
                        _ = outerOuter2.Append("\'");
                        _ = outerOuter2.Append(GetEscapedString(colTablRef.ColumnInstance.FixedValue));
                        _ = outerOuter2.Append("\'");
                    } else {
                        _ = outerOuter2.Append(masterTable.Name);
                        _ = outerOuter2.Append(".");
                        _ = outerOuter2.Append(colTablRef.ColumnInstance.Name);
                    }

                    _ = outerOuter2.Append("=\'");
                    _ = outerOuter2.Append(GetEscapedString(keyTagValue));
                    _ = outerOuter2.Append("\' ");
                    // Reuses the mappings between master and the sample slave table for every
                    // key-value table. Each side is qualified with the key value when its column
                    // belongs to the slave, and with the master name otherwise. Each mapping adds
                    // "and a.col = b.col ".
                    foreach (IColumnMapping mapping in columnMappings) {
                        _ = outerOuter2.Append("and ");
                        if (mapping.ColumnInstanceFrom.TableInstance.Equals(slaveTable)) {
                            _ = outerOuter2.Append(keyTagValue);
                        } else {
                            _ = outerOuter2.Append(masterTable.Name);
                        }

                        _ = outerOuter2.Append(".");
                        _ = outerOuter2.Append(mapping.ColumnInstanceFrom.Name);
                        _ = outerOuter2.Append(" = ");
                        if (mapping.ColumnInstanceTo.TableInstance.Equals(slaveTable)) {
                            _ = outerOuter2.Append(keyTagValue);
                        } else {
                            _ = outerOuter2.Append(masterTable.Name);
                        }

                        _ = outerOuter2.Append(".");
                        _ = outerOuter2.Append(mapping.ColumnInstanceTo.Name);
                        _ = outerOuter2.Append(" ");
                    }

                    isFirstIteration = false;
                    _ = outerOuter2.Append(")");
                }

                // The reader is closed before finally closes the connection, and the union is
                // closed with the alias totalunion.
                selectKeyTagValue1DataReader.Close();
                selectKeyTagValue1DataReader.Dispose();
                _ = outerOuter2.Append($"{Environment.NewLine}) totalunion");
            } catch (OdbcException e) {
                string output = string.Empty;
                for (int i = 0; i < e.Errors.Count; i++) {
                    output += "Error #" + i + " Message: " + e.Errors[i].Message + "\n";
                }

                Console.WriteLine(output);
                throw;
            } catch (DbException e) {
                string output = " Message: " + e.Message + "\n";
                Console.WriteLine(output);
                throw;
            } finally {
                // Closes the connection on success and on failure, unless it is already closed.
                if (cn.State != ConnectionState.Closed) {
                    cn.Close();
                }
            }

            // Query is set only when the whole loop finished; any database exception propagates
            // before this line.
            compositeTableInstance.Query = outerOuter2.ToString();
            return compositeTableInstance;
        }

        /// <summary>
        /// When merge columns exist, builds the unpivot composite, moves every relation that
        /// touched the source table onto the composite, and removes the source table and its
        /// columns from the metadata. It then empties ColumnsMerging. With no merge columns the
        /// metadata comes back unchanged.
        /// </summary>
        private IQueryMetadata processColMergingTables(IQueryMetadata queryMetadata) {
            ColumnsMergingCollection columns2Merge = queryMetadata.ColumnsMerging;
            if (columns2Merge != null && columns2Merge.Count > 0) {
                CompositeTableInstance compositeTableInstance = generateColMergingEquivalent(queryMetadata);
                ITableInstance masterTable = queryMetadata.ColumnsMerging[0].TableInstance;
                foreach (IRelation relation in queryMetadata.Relations) {
                    if (relation.TableInstanceFrom.Equals(masterTable)) {
                        foreach (IColumnMapping column2Merge in relation.ColumnMappings) {
                            foreach (IColumnInstance newColumnInstance in compositeTableInstance.ColumnInstances) {
                                // Mapping columns are rebound by Name, with the first match kept.
                                // This finds the copied columns because the composite's kept
                                // columns reuse the source names.
                                if (column2Merge.ColumnInstanceFrom.Name.Equals(newColumnInstance.Name)) {
                                    column2Merge.ColumnInstanceFrom = newColumnInstance;
                                    break;
                                }
                            }
                        }

                        // Repointing the relation lets the table walk reach the composite in place
                        // of the source table, which is removed below.
                        relation.TableInstanceFrom = compositeTableInstance;
                    } else if (relation.TableInstanceTo.Equals(masterTable)) {
                        foreach (IColumnMapping column2Merge in relation.ColumnMappings) {
                            foreach (IColumnInstance newColumn2Instance in compositeTableInstance.ColumnInstances) {
                                if (column2Merge.ColumnInstanceTo.Name.Equals(newColumn2Instance.Name)) {
                                    column2Merge.ColumnInstanceTo = newColumn2Instance;
                                    break;
                                }
                            }
                        }

                        relation.TableInstanceTo = compositeTableInstance;
                    }
                }

                // Remove results are discarded, so columns missing from the metadata list are
                // simply skipped.
                foreach (IColumnInstance column in masterTable.ColumnInstances) {
                    _ = queryMetadata.ColumnInstances.Remove(column);
                }

                _ = queryMetadata.TableInstances.Remove(masterTable);
                // Removes the first entry until none remain, which empties the collection without
                // enumerating it while it changes.
                while (queryMetadata.ColumnsMerging.Count > 0) {
                    queryMetadata.ColumnsMerging.Remove(queryMetadata.ColumnsMerging[0]);
                }
            }

            return queryMetadata;
        }

        /// <summary>
        /// Writes the metadata-level constraints into the shared where builder, continuing its
        /// "and" chain through whereStarted. Columns are qualified by their table ID through
        /// BuildConstraintForTable, just as with per-table constraints.
        /// </summary>
        private void processConstraints(ConstraintsCollection constraintsCollection) {
            foreach (IAllowedValues constraint in constraintsCollection) {
                if (constraint.ColumnInstance == null || constraint.Values.Count <= 0) {
                    continue;
                }
                if (!whereStarted) {
                    whereStarted = true;
                } else {
                    _ = where.Append(" and ");
                }

                object start = $" {constraint.LogicalOperator} ";
                object interStart = null;
                _ = where.Append(" ( ");
                foreach (Value val in constraint.Values) {
                    _ = where.Append(interStart);
                    interStart = start;
                    BuildConstraintForTable(val, where, constraint);
                }

                _ = where.Append(" ) ");
            }
        }

        /// <summary>
        /// Handles one column-table reference per call and recurses until none remain. Each call
        /// removes the reference it handled, so the recursion depth equals the number of
        /// references. The master and slave tables are replaced in the metadata by one composite
        /// that holds both tables' columns.
        /// </summary>
        private IQueryMetadata processMasterTables(IQueryMetadata queryMetadata, DbConnection cn) {
            if (queryMetadata.ColumnTableReferences.Count <= 0) {
                return queryMetadata;
            }

            IColumnTableReference colTablRef = queryMetadata.ColumnTableReferences[0];
            ITableInstance masterTable = colTablRef.ColumnInstance.TableInstance;
            ITableInstance slaveTable = colTablRef.TableInstance;
            CompositeTableInstance compositeTableInstance = generateMasterSlaveEquivalent(queryMetadata, colTablRef, cn);
            // Relations between master and slave are dropped, because their conditions are already
            // inside the composite's SQL. They are collected here and removed after the loop
            // rather than during the enumeration.
            List<IRelation> remainingRelations2Remove = new List<IRelation>();
            foreach (IRelation relation in queryMetadata.Relations) {
                if ((relation.TableInstanceFrom.Equals(masterTable) && relation.TableInstanceTo.Equals(slaveTable)) || (relation.TableInstanceFrom.Equals(slaveTable) && relation.TableInstanceTo.Equals(masterTable))) {
                    remainingRelations2Remove.Add(relation);
                    continue;
                }

                // Relations from the master to other tables are repointed to the composite. Their
                // mapping columns are rebound by ID, which matches because the composite's column
                // IDs copy the source IDs.
                if (relation.TableInstanceFrom.Equals(masterTable)) {
                    relation.TableInstanceFrom = compositeTableInstance;
                    foreach (IColumnMapping columnMapping in relation.ColumnMappings) {
                        foreach (IColumnInstance newColumInstance in compositeTableInstance.ColumnInstances) {
                            if (columnMapping.ColumnInstanceFrom.ID.Equals(newColumInstance.ID)) {
                                columnMapping.ColumnInstanceFrom = newColumInstance;
                            }
                        }
                    }
                } else if (relation.TableInstanceTo.Equals(masterTable)) {
                    relation.TableInstanceTo = compositeTableInstance;
                    foreach (IColumnMapping columnMapping in relation.ColumnMappings) {
                        foreach (IColumnInstance newColumInstance in compositeTableInstance.ColumnInstances) {
                            if (columnMapping.ColumnInstanceTo.ID.Equals(newColumInstance.ID)) {
                                columnMapping.ColumnInstanceTo = newColumInstance;
                            }
                        }
                    }
                }

                // Relations from the slave to other tables are handled the same way. Those between
                // master and slave were already skipped above.
                if (relation.TableInstanceFrom.Equals(slaveTable)) {
                    relation.TableInstanceFrom = compositeTableInstance;
                    foreach (IColumnMapping columnMapping in relation.ColumnMappings) {
                        foreach (IColumnInstance newColumInstance in compositeTableInstance.ColumnInstances) {
                            if (columnMapping.ColumnInstanceFrom.ID.Equals(newColumInstance.ID)) {
                                columnMapping.ColumnInstanceFrom = newColumInstance;
                            }
                        }
                    }
                } else if (relation.TableInstanceTo.Equals(slaveTable)) {
                    relation.TableInstanceTo = compositeTableInstance;
                    foreach (IColumnMapping columnMapping in relation.ColumnMappings) {
                        foreach (IColumnInstance newColumInstance in compositeTableInstance.ColumnInstances) {
                            if (columnMapping.ColumnInstanceTo.ID.Equals(newColumInstance.ID)) {
                                columnMapping.ColumnInstanceTo = newColumInstance;
                            }
                        }
                    }
                }
            }

            foreach (IRelation remainingRelations2Remove2 in remainingRelations2Remove) {
                queryMetadata.Relations.Remove(remainingRelations2Remove2);
            }

            // If the merged columns live on the slave table, their entries are swapped for the
            // composite's columns with equal IDs. The column-merging stage then unpivots the
            // composite and not the removed slave. Swaps are collected first and applied after
            // both loops.
            if (queryMetadata.ColumnsMerging != null && queryMetadata.ColumnsMerging.Count > 0) {
                ITableInstance colMergingTable = queryMetadata.ColumnsMerging[0].TableInstance;
                if (colMergingTable.Equals(slaveTable)) {
                    List<IColumnInstance> toRemove_instances = new List<IColumnInstance>();
                    List<IColumnInstance> toAdd_instances = new List<IColumnInstance>();
                    foreach (IColumnInstance curOldInstance in queryMetadata.ColumnsMerging) {
                        foreach (IColumnInstance newInstance in compositeTableInstance.ColumnInstances) {
                            if (curOldInstance.ID.Equals(newInstance.ID)) {
                                toRemove_instances.Add(curOldInstance);
                                toAdd_instances.Add(newInstance);
                            }
                        }
                    }

                    foreach (IColumnInstance toRemoveInstance in toRemove_instances) {
                        _ = queryMetadata.ColumnsMerging.Remove(toRemoveInstance);
                    }

                    foreach (IColumnInstance toAddInstance in toAdd_instances) {
                        queryMetadata.ColumnsMerging.Add(toAddInstance);
                    }
                }
            }

            // Removes both source tables and their columns from the metadata lists, so later
            // stages see only the composite through the relations.
            foreach (IColumnInstance column in masterTable.ColumnInstances) {
                _ = queryMetadata.ColumnInstances.Remove(column);
            }

            foreach (IColumnInstance column in slaveTable.ColumnInstances) {
                _ = queryMetadata.ColumnInstances.Remove(column);
            }

            _ = queryMetadata.TableInstances.Remove(masterTable);
            _ = queryMetadata.TableInstances.Remove(slaveTable);
            // Drops the reference just processed; the recursive call returns once the collection
            // is empty.
            _ = queryMetadata.ColumnTableReferences.Remove(queryMetadata.ColumnTableReferences[0]);
            return processMasterTables(queryMetadata, cn);
        }

        /// <summary>
        /// Private method which walks the cross joined tables and generates the query string
        /// </summary>
        /// <param name="previousTable">Previous table.</param>
        /// <param name="currentTable">Current table.</param>
        private void ProcessTableCrossJoin(ITableInstance previousTable, ITableInstance currentTable) {
            // Walks a single path along cross join relations. At each step it writes the current
            // table, then moves to the first related table, in either direction, that hasn't been
            // visited. The loop ends when no such table exists, because the unchanged current
            // table is then visited, or when the table is null. Unlike ProcessTable it follows one
            // branch. Pairs with no matching Relation get no join condition, so they are combined
            // as a Cartesian product.
            while (currentTable != null && !visitedTables.Contains(currentTable)) {
                visitedTables.Add(currentTable);
                // previousTable is null on the first step, so visitedTables can hold a null entry.
                if (!visitedTables.Contains(previousTable)) {
                    visitedTables.Add(previousTable);
                }

                WriteSelect(currentTable);
                WriteFrom(currentTable);
                WriteWhere(previousTable, currentTable);
                foreach (ICrossJoinRelation crossJoinRelation in queryMetadata.CrossJoinRelations) {
                    if (crossJoinRelation.TableInstanceFrom.Equals(currentTable) && !visitedTables.Contains(crossJoinRelation.TableInstanceTo)) {
                        previousTable = currentTable;
                        currentTable = crossJoinRelation.TableInstanceTo;
                        break;
                    } else if (crossJoinRelation.TableInstanceTo.Equals(currentTable) && !visitedTables.Contains(crossJoinRelation.TableInstanceFrom)) {
                        previousTable = currentTable;
                        currentTable = crossJoinRelation.TableInstanceFrom;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first walk over Relations in both directions, starting from the root. Each table
        /// is written once, with join conditions to the table it was reached from. For relations
        /// A–B and B–C from A, the order is A, then B with its A/B condition, then C with its B/C
        /// condition.
        /// </summary>
        private void ProcessTable(ITableInstance previousTable, ITableInstance currentTable) {
            // This check is needed as well as the ones below, because a deeper call can visit a
            // table that a later relation in this loop points to.
            if (visitedTables.Contains(currentTable)) {
                return;
            }
            visitedTables.Add(currentTable);
            if (!visitedTables.Contains(previousTable)) {
                visitedTables.Add(previousTable);
            }

            WriteSelect(currentTable);
            WriteFrom(currentTable);
            WriteWhere(previousTable, currentTable);
            foreach (IRelation relation in queryMetadata.Relations) {
                if (relation.TableInstanceFrom.Equals(currentTable) && !visitedTables.Contains(relation.TableInstanceTo)) {
                    ProcessTable(currentTable, relation.TableInstanceTo);
                    // continue keeps one relation from starting a second recursion through its
                    // other direction.
                    continue;
                }

                if (relation.TableInstanceTo.Equals(currentTable) && !visitedTables.Contains(relation.TableInstanceFrom)) {
                    ProcessTable(currentTable, relation.TableInstanceFrom);
                }
            }
        }

        /// <summary>
        /// Method that writes the Where part of the SQL query
        /// </summary>
        /// <param name="previousTable">Processed table instance</param>
        /// <param name="currentTable">Current table instance</param>
        protected virtual void WriteWhere(ITableInstance previousTable, ITableInstance currentTable) {
            // Writes a condition for every column mapping of relations linking the previous table
            // and the current one, in either direction. The root has a null previous table, so it
            // gets no join condition. Each side is qualified by its table ID, the alias WriteFrom
            // gives it, or is an escaped literal for a fixed-value column; for example "t1.K =
            // t2.K ".
            foreach (IRelation relation in queryMetadata.Relations) {
                if (previousTable != null && ((relation.TableInstanceFrom.Equals(previousTable) && relation.TableInstanceTo.Equals(currentTable)) || (relation.TableInstanceTo.Equals(previousTable) && relation.TableInstanceFrom.Equals(currentTable)))) {
                    foreach (IColumnMapping mapping in relation.ColumnMappings) {
                        // A condition always ends with a space, so the next one can begin with
                        // "and " with no leading space.
                        if (whereStarted) {
                            _ = where.Append("and ");
                        }

                        if (mapping.ColumnInstanceFrom.IsFixedValue) {
                            _ = where.Append("\'");
                            _ = where.Append(GetEscapedString(mapping.ColumnInstanceFrom.FixedValue));
                            _ = where.Append("\'");
                        } else {
                            _ = where.Append(mapping.ColumnInstanceFrom.TableInstance.ID);
                            _ = where.Append(".");
                            _ = where.Append(mapping.ColumnInstanceFrom.Name);
                        }

                        _ = where.Append(" = ");
                        if (mapping.ColumnInstanceTo.IsFixedValue) {
                            _ = where.Append("\'");
                            _ = where.Append(GetEscapedString(mapping.ColumnInstanceTo.FixedValue));
                            _ = where.Append("\'");
                        } else {
                            _ = where.Append(mapping.ColumnInstanceTo.TableInstance.ID);
                            _ = where.Append(".");
                            _ = where.Append(mapping.ColumnInstanceTo.Name);
                        }

                        _ = where.Append(" ");
                        whereStarted = true;
                    }
                }
            }

            // Adds the current table's own constraints, each as a parenthesised group of values
            // joined by the constraint's logical operator. Constraints without a column or without
            // values are skipped.
            foreach (IAllowedValues allowedValue in currentTable.Constraints) {
                if (allowedValue.ColumnInstance == null || allowedValue.Values.Count <= 0) {
                    continue;
                }
                if (!whereStarted) {
                    whereStarted = true;
                } else {
                    _ = where.Append(" and ");
                }

                object start2 = $" {allowedValue.LogicalOperator} ";
                object interStart2 = null;
                _ = where.Append(" ( ");
                foreach (Value val2 in allowedValue.Values) {
                    _ = where.Append(interStart2);
                    interStart2 = start2;
                    BuildConstraintForTable(val2, where, allowedValue);
                }

                _ = where.Append(" ) ");
            }
        }

        /// <summary>
        /// Same as BuildConstraint, but qualifies the column with its table ID and name, as the
        /// join statement needs. For example, table ID t1, column NAME, operator "=" and value
        /// O'Neil give "( t1.NAME = 'O''Neil' )". IN and NOT IN take a comma-separated value list.
        /// </summary>
        protected virtual void BuildConstraintForTable(Value value, StringBuilder sb, IAllowedValues constraint) {
            switch (value.Operator.ToUpperInvariant()) {
            case "IN":
            case "NOT IN":
                _ = sb.AppendFormat("( {0}.{1} {2} ({3}) )", constraint.ColumnInstance.TableInstance.ID, constraint.ColumnInstance.Name, value.Operator, GetEscapedList(value.Val));
                break;
            default:
                _ = sb.AppendFormat("( {0}.{1} {2} \'{3}\' )", constraint.ColumnInstance.TableInstance.ID, constraint.ColumnInstance.Name, value.Operator, GetEscapedString(value.Val));
                break;
            }
        }

        /// <summary>
        /// Method that writes the From part of the SQL query
        /// </summary>
        /// <param name="currentTable">Current table instance</param>
        protected virtual void WriteFrom(ITableInstance currentTable) {
            // Adds the table as "Name ID", or for a composite as its SQL in parentheses followed
            // by the ID. Tables are comma-separated, and the ID is the alias the select and where
            // parts use. For example, two plain tables give " from T1 a, T2 b".
            if (fromStarted) {
                _ = from.Append(", ");
            }

            if (currentTable is CompositeTableInstance) {
                _ = from.Append($"{Environment.NewLine}-- Composite table{Environment.NewLine}");
                _ = from.Append("(");
                CompositeTableInstance compositeTableInstance = (CompositeTableInstance)currentTable;
                _ = from.Append(compositeTableInstance.Query);
                _ = from.Append(")");
            } else {
                _ = from.Append(currentTable.Name);
            }

            _ = from.Append(" ");
            _ = from.Append(currentTable.ID);
            _ = from.Append($"{Environment.NewLine}");
            fromStarted = true;
        }

        /// <summary>
        /// Method that writes the Select part of the SQL query
        /// </summary>
        /// <param name="currentTable">Current table instance</param>
        protected virtual void WriteSelect(ITableInstance currentTable) {
            // Writes only columns marked IsReturned, as "tableID.Name as ColumnID" or as an
            // escaped literal aliased to the ID. overallSelectStarted carries across tables, so
            // commas stay correct when several tables add columns.
            foreach (IColumnInstance column in currentTable.ColumnInstances) {
                if (!column.IsReturned) {
                    continue;
                }
                if (overallSelectStarted) {
                    _ = select.Append(", ");
                }

                if (column.IsFixedValue) {
                    _ = select.Append("\'");
                    _ = select.Append(GetEscapedString(column.FixedValue));
                    _ = select.Append("\'");
                } else {
                    _ = select.Append(column.TableInstance.ID);
                    _ = select.Append(".");
                    _ = select.Append(column.Name);
                }

                _ = select.Append(" as ");
                _ = select.Append(column.ID);
                overallSelectStarted = true;
            }
        }

        #endregion

        /// <summary>
        /// Defines the <see cref="CompositeTableInstance" />
        /// </summary>
        public class CompositeTableInstance : TableInstance {
            /// <summary>
            /// Defines the query
            /// </summary>
            private string query;

            /// <summary>
            /// Initializes a new instance of the <see cref="CompositeTableInstance"/> class.
            /// </summary>
            /// <param name="queryMetadata">The queryMetadata<see cref="IQueryMetadata"/></param>
            public CompositeTableInstance(IQueryMetadata queryMetadata)
                : base(queryMetadata) {
            }

            /// <summary>
            /// Gets or sets the Query
            /// </summary>
            public string Query {
                // Holds the full SQL of the derived table. WriteFrom and
                // generateColMergingEquivalent inline it in parentheses.
                get => query;
                set => query = value;
            }
        }
    }
}

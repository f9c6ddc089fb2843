namespace Ralralor.Ma.Transcoding.Builder
{
    using System.Data;
    using System.Globalization;

    using Ralralor.Ma.Model;

    /// <summary>
    /// Defines a DataTable builder 
    /// </summary>
    /// <remarks>
    /// This class is not thread-safe
    /// </remarks>
    public class TranscodingTableInfoBuilder : ITranscodingTableInfoBuilder
    {
        #region Constants

        /// <summary>
        /// The column format. 
        /// </summary>
        private const string ColumnFormat = "Column {0}";

        /// <summary>
        /// The component format. 
        /// </summary>
        private const string ComponentFormat = "Component {0}";

        /// <summary>
        /// The local code id format. 
        /// </summary>
        private const string LocalCodeIdFormat = "LOCAL_ID_{0}";

        /// <summary>
        /// The transcoding rule id column name. 
        /// </summary>
        private const string TranscodingRuleIdColumnName = "TR_RULE_ID";

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Builds a <see cref="DataTable"/> with the specified input columns and components
        /// </summary>
        /// <param name="columns">
        /// The columns.
        /// </param>
        /// <param name="components">
        /// The components.
        /// </param>
        /// <param name="componentMapping">
        /// The component Mapping.
        /// </param>
        /// <returns>
        /// the tableInfo
        /// </returns>
        public TranscodingTableInfo Build(
            DataSetColumnCollection columns, DsdComponentCollection components, Mapping componentMapping)
        {
            var retValue = new DataTable();
            retValue.Locale = CultureInfo.InvariantCulture;
            // One primary-key column per dataset column, so each combination of local codes can
            // appear in only one row. Adding a duplicate throws a ConstraintException.
            DataColumn[] pkCols = new DataColumn[columns.Count];

            // Create a column for each dim with the name as its first row (except for Time. Add a hidden column for the coding
            for (var index = 0; index < columns.Count; index++)
            {
                DataSetColumn dataSetColumn = columns[index];
                // Code cells must be filled, unlike in the time builder, and values longer than
                // 150 characters are rejected.
                var colCode =
                    new DataColumn(string.Format(CultureInfo.InvariantCulture, ColumnFormat, dataSetColumn.Name))
                        {
                            AllowDBNull = false, 
                            DataType = typeof(string), 
                            MaxLength = 150
                        };

                var colId =
                    new DataColumn(string.Format(CultureInfo.InvariantCulture, LocalCodeIdFormat, dataSetColumn.Name))
                        {
                            DataType = typeof(long)
                        };

                retValue.Columns.Add(colCode);
                // Position is written onto the caller's DataSetColumn, and TranscodingRuleWriter
                // reads it back. Concurrent builds over the same objects would overwrite each
                // other's positions.
                dataSetColumn.Position = colCode.Ordinal; 
                // The id cell sits right after its code cell. For two columns the ordinals are 0
                // code, 1 id, 2 code, 3 id, then TR_RULE_ID at 4 and components from 5.
                retValue.Columns.Add(colId);
                pkCols[index] = colCode;
            }

            var colRuleId = new DataColumn(TranscodingRuleIdColumnName) { DataType = typeof(long) };
            retValue.Columns.Add(colRuleId);

            // Create a column for each component
            foreach (DsdComponent component in components)
            {
                var colCd =
                    new DataColumn(string.Format(CultureInfo.InvariantCulture, ComponentFormat, component.Id))
                        {
                            DataType = typeof(long)
                        };

                retValue.Columns.Add(colCd);
                component.Position = colCd.Ordinal;
            }

            // set the primary key of the data table
            retValue.PrimaryKey = pkCols;
            return new TranscodingTableInfo(retValue, columns, components, colRuleId.Ordinal, componentMapping);
        }

        #endregion
    }
}

namespace Ralralor.Ma.Transcoding.Builder
{
    using System;
    using System.Data;
    using System.Globalization;

    using Ralralor.Ma.Model;

    /// <summary>
    /// Defines a DataTable builder 
    /// </summary>
    public class TimeTranscodingTableInfoBuilder : ITranscodingTableInfoBuilder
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
        /// Builds a <see cref="DataTable"/>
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
            try
            {
                retValue.Locale = CultureInfo.InvariantCulture;

                // Create a column for each dim with the name as its first row (except for Time. Add a hidden column for the coding
                foreach (DataSetColumn dataSetColumn in columns)
                {
                    // Unlike TranscodingTableInfoBuilder, code cells may be null and the table
                    // gets no primary key, so duplicate and partly empty rows are allowed. Strings
                    // longer than 150 characters are rejected when set.
                    var colCode = new DataColumn(string.Format(CultureInfo.InvariantCulture, ColumnFormat, dataSetColumn.Name))
                    {
                        DataType = typeof(string), 
                        MaxLength = 150
                    };

                    var colId = new DataColumn(string.Format(CultureInfo.InvariantCulture, LocalCodeIdFormat, dataSetColumn.Name))
                    {
                        DataType = typeof(long)
                    };

                    // Each column adds its code cell and then its id cell. With two columns and
                    // one component the ordinals are 0 code, 1 id, 2 code, 3 id, 4 TR_RULE_ID, 5
                    // component. Position is written back onto the caller's column objects.
                    retValue.Columns.Add(colCode);
                    dataSetColumn.Position = colCode.Ordinal;
                    retValue.Columns.Add(colId);
                }

                var colRuleId = new DataColumn(TranscodingRuleIdColumnName) { DataType = typeof(long) };
                retValue.Columns.Add(colRuleId);
                
                // Create a column for each component
                foreach (DsdComponent component in components)
                {
                    // Names come from Name and Id, so two equal values make DataColumnCollection
                    // throw a DuplicateNameException.
                    var colCd = new DataColumn(string.Format(CultureInfo.InvariantCulture, ComponentFormat, component.Id))
                    {
                        DataType = typeof(long)
                    };

                    retValue.Columns.Add(colCd);
                    component.Position = colCd.Ordinal;
                }

                return new TranscodingTableInfo(retValue, columns, components, colRuleId.Ordinal, componentMapping);
            }
            catch (Exception)
            {
                // The table is not returned on failure, so it is disposed here before rethrowing.
                retValue.Dispose();
                throw;
            }
        }

        #endregion
    }
}

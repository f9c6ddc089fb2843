namespace Ralralor.Ma.Ui.QueryEditors
{
    /// <summary>
    /// The container for QueryString constraints
    /// </summary>
    public class TableColumnConstraint
    {
        /// <summary>
        /// Gets or sets the dataset column.
        /// </summary>
        /// <value>
        /// The dataset column.
        /// </value>
        public string DatasetColumn { get; set; }

        /// <summary>
        /// Gets or sets the operator.
        /// </summary>
        /// <value>
        /// The operator.
        /// </value>
        public string Operator { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Val { get; set; }

        /// <summary>
        /// Gets or sets the values.
        /// </summary>
        /// <value>
        /// The values.
        /// </value>
        public string Values { get; set; }
    }
}

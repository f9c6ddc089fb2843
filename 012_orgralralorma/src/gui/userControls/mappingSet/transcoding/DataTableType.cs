namespace org.ralralor.ma.gui.userControls.mappingSet.transcoding
{
    /// <summary>
    /// The different variables that can be shown in the DataTables.
    /// </summary>
    public enum DataTableType
    {
        /// <summary>
        /// Components already selected. Filter will be applied on these variables.
        /// </summary>
        Selection,

        /// <summary>
        /// Variables in the selection matching the filter.
        /// </summary>
        Filter,

        /// <summary>
        /// Variable in the selection not matching the filter.
        /// </summary>
        Unassigned,

        /// <summary>
        /// All possible variables
        /// </summary>
        All
    };
}

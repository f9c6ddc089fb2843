namespace Ralralor.Ma.Model
{
    /// <summary>
    /// The change state of a record held in memory.
    /// </summary>
    public enum RecordStatus
    {
        /// <summary>As stored.</summary>
        Unchanged,

        /// <summary>Changed since read.</summary>
        Modified,

        /// <summary>To be deleted.</summary>
        Deleted
    }
}

namespace org.ralralor.ma.store.maTableAdapters
{
    /// <summary>
    /// Represent a Foreign Key constraint from a parent to a child table.<br/>
    /// This is used when a record is deleted to remove the child records or
    /// when a record is about to be update and has childs with default values.
    /// </summary>
    public struct Dependency
    {
        /// <summary>
        /// The child data adapter
        /// </summary>
        public MaGuiDataAdapter maGuiAdapter;

        /// <summary>
        /// The name of the foreign key on the child table that reference the parent table
        /// </summary>
        public string foreignKey;
    }
}

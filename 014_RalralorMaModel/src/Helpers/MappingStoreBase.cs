namespace Ralralor.Ma.Helpers
{
    using System.Configuration;

    using Ralralor.Sri.MappingStoreRetrieval.Manager;

    /// <summary>
    /// Base of the engines that read or write the mapping store.
    /// </summary>
    public abstract class MappingStoreBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MappingStoreBase"/> class.
        /// </summary>
        /// <param name="connectionStringSettings">The mapping store connection.</param>
        protected MappingStoreBase(ConnectionStringSettings connectionStringSettings)
            : this(new Database(connectionStringSettings))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MappingStoreBase"/> class.
        /// </summary>
        /// <param name="database">The mapping store database.</param>
        protected MappingStoreBase(Database database)
        {
            this.Database = database;
        }

        /// <summary>Gets the mapping store database.</summary>
        protected Database Database { get; private set; }
    }
}

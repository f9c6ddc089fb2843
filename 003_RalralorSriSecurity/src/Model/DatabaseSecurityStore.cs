using System.Configuration;

namespace Ralralor.Sri.Security.Model
{
    /// <summary>
    /// A security store kept in an authorisation database.
    /// </summary>
    public class DatabaseSecurityStore : ISecurityStore
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseSecurityStore"/> class.
        /// </summary>
        /// <param name="connectionStringSettings">The connection settings of the authorisation database</param>
        public DatabaseSecurityStore(ConnectionStringSettings connectionStringSettings)
        {
            this.ConnectionStringSettings = connectionStringSettings;
        }

        public ConnectionStringSettings ConnectionStringSettings { get; private set; }
    }
}

using System;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.Security.Engine;
using Ralralor.Sri.Security.Model;

namespace Ralralor.Sri.Security
{
    /// <summary>
    /// Returns the security engines of a <see cref="DatabaseSecurityStore"/> or an <see cref="XmlSecurityStore"/>.
    /// An XML store is read only: it has a retriever engine only.
    /// </summary>
    public class SecurityStoreFactory : ISecurityStoreFactory
    {
        public ISecurityRetrieverEngine GetRetrieverEngine(ISecurityStore storeType)
        {
            var xmlStore = storeType as XmlSecurityStore;
            if (xmlStore != null)
            {
                return new SecurityRetrieverFromXml(xmlStore.DataLocation);
            }

            return new SecurityRetrieverEngine(GetDatabase(storeType));
        }

        public ISecurityPersistenceEngine GetPersistenceEngine(ISecurityStore storeType)
        {
            return new SecurityPersistenceEngine(GetDatabase(storeType));
        }

        public ISecuritySchemaEngine GetSchemaEngine(ISecurityStore storeType)
        {
            return new SecuritySchemaEngine(GetDatabase(storeType));
        }

        /// <summary>
        /// Gets the authorisation database of the store.
        /// </summary>
        /// <exception cref="NotSupportedException">if <paramref name="storeType"/> is not a <see cref="DatabaseSecurityStore"/>.</exception>
        private static Database GetDatabase(ISecurityStore storeType)
        {
            var databaseStore = storeType as DatabaseSecurityStore;
            if (databaseStore == null)
            {
                throw new NotSupportedException("No engine for the security store " + storeType);
            }

            return new Database(databaseStore.ConnectionStringSettings);
        }
    }
}

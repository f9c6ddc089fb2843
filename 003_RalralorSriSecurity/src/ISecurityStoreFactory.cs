using Ralralor.Sri.Security.Engine;
using Ralralor.Sri.Security.Model;

namespace Ralralor.Sri.Security
{
    /// <summary>
    /// Interface for a factory class that returns the relevant security engines given the security store type.
    /// </summary>
    public interface ISecurityStoreFactory
    {
        /// <summary>
        /// Gets the security retriever engine that retrieves security information from a specified security store type
        /// </summary>
        /// <param name="storeType">Type of the security store</param>
        /// <returns>The retriever engine</returns>
        ISecurityRetrieverEngine GetRetrieverEngine(ISecurityStore storeType);

        /// <summary>
        /// Gets the security persistence engine that persist security information to a specified security store type
        /// </summary>
        /// <param name="storeType">Type of the security store</param>
        /// <returns>The persistence engine</returns>
        ISecurityPersistenceEngine GetPersistenceEngine(ISecurityStore storeType);

        /// <summary>
        /// Gets the security schema engine that handles setting up and upgrading the security store type schema to the required version
        /// </summary>
        /// <param name="storeType">Type of the security store</param>
        /// <returns>The security schema engine</returns>
        ISecuritySchemaEngine GetSchemaEngine(ISecurityStore storeType);
    }
}

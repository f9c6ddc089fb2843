using System;

namespace Ralralor.Sri.Security.Engine
{
    /// <summary>
    /// The interface for implementing security schema setup class
    /// </summary>
    public interface ISecuritySchemaEngine
    {
        /// <summary>
        /// Initialize the security store schema.
        /// </summary>
        void Initialize();
        
        /// <summary>
        /// Retrieves the version of the security store schema
        /// </summary>
        /// <returns>The version</returns>
        Version RetrieveVersion();

        /// <summary>
        /// Gets the version of the available security store schema
        /// </summary>
        /// <returns>The version</returns>
        Version GetAvailableVersion();

        /// <summary>
        /// Deletes the security store elements if they exist (including database objects if relevant).
        /// </summary>
        void DeleteStore();
    }
}

using System.Collections.Generic;
using System.Linq;
using Ralralor.Sri.Security.Model;

namespace Ralralor.Sri.Security.Engine
{
    /// <summary>
    /// The interface for implementing security object retrieval (Search/encode) engines.
    /// </summary>
    /// <remarks>
    /// A security retriever engine is an class that retrieves security objects (search/read/encode) from a security store.
    /// Type of security objects include <see cref="User"/>, <see cref="AccessRule"/>, <see cref="MappingStoreInfo"/>.
    /// The persistence engine should also ensure any relationship between security objects are maintained (whether this be at the database level or in code).
    /// </remarks>
    public interface ISecurityRetrieverEngine
    {
        /// <summary>
        /// Determines whether the specified access rule exists.
        /// </summary>
        /// <param name="accessRule">The access rule.</param>
        /// <returns><c>true</c> if exists; otherwise <c>false</c></returns>
        bool Exists(AccessRule accessRule);

        /// <summary>
        /// Determines whether the specified mapping store information exists.
        /// </summary>
        /// <param name="mappingStoreInfo">The mapping store information.</param>
        /// <returns><c>true</c> if exists; otherwise <c>false</c></returns>
        bool Exists(MappingStoreInfo mappingStoreInfo);

        /// <summary>
        /// Gets the access rules.
        /// </summary>
        /// <returns>The list of access rules</returns>
        IList<AccessRule> GetAccessRules();

        /// <summary>
        /// Gets the flat list of implied <see cref="AccessRule"/>s of the specified <see cref="AccessRule"/>
        /// </summary>
        /// <param name="accessRule">The access rule.</param>
        /// <returns>The list of implied <see cref="AccessRule"/></returns>
        /// <remarks>The resulting list is flattened - all the direct and indirectly assigned <see cref="AccessRule"/>s are returned</remarks>
        IList<AccessRule> GetFlatImpliedAccessRules(AccessRule accessRule);

        /// <summary>
        /// Gets the flat list of implied <see cref="AccessRule"/>s of the specified list of <see cref="AccessRule"/>s
        /// </summary>
        /// <param name="accessRules">The access rules.</param>
        /// <returns>The list of implied <see cref="AccessRule"/>s</returns>
        /// <remarks>The resulting list is flattened - all the direct and indirectly assigned <see cref="AccessRule"/>s are returned and any duplicates are removed</remarks>
        IList<AccessRule> GetFlatImpliedAccessRules(IList<AccessRule> accessRules);

        /// <summary>
        /// Gets the implied access rules.
        /// </summary>
        /// <returns>A lookup of implied rules where the Key is the name of the <see cref="AccessRule"/> and the values are the implied <see cref="AccessRule"/> names</returns>
        ILookup<string, string> GetImpliedAccessRules();

        /// <summary>
        /// Gets the mapping stores.
        /// </summary>
        /// <returns>The list of mapping stores</returns>
        IList<MappingStoreInfo> GetMappingStores();

        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <returns>The user</returns>
        User GetUser(string userName);

        /// <summary>
        /// Gets the users.
        /// </summary>
        /// <returns>The list of users</returns>
        IList<User> GetUsers();

        /// <summary>
        /// Determine whether the specified <see cref="AccessRule"/> is used by any <see cref="User"/>
        /// </summary>
        /// <param name="accessRule">The access rule.</param>
        /// <returns><see langword="true"/> if the <see cref="AccessRule"/> is being used; otherwise <see langword="false"/></returns>
        bool IsUsed(AccessRule accessRule);

        /// <summary>
        /// Determine whether the specified <see cref="MappingStoreInfo"/> is used by any <see cref="User"/> or by any other object such as a Dataflow in a registry.
        /// </summary>
        /// <param name="mappingStoreInfo">The mapping store information.</param>
        /// <returns><see langword="true"/> if the <see cref="MappingStoreInfo"/> is being used; otherwise <see langword="false"/></returns>
        bool IsUsed(MappingStoreInfo mappingStoreInfo);
    }
}

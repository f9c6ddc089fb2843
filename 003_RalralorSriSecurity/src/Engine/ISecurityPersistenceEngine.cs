using System.Collections.Generic;
using Ralralor.Sri.Security.Model;

namespace Ralralor.Sri.Security.Engine
{
    /// <summary>
    /// The interface for implementing security object persistence engines.
    /// </summary>
    /// <remarks>
    /// A security persistence engine is an class that persists security objects (persist CRUD) in a security store.
    /// Type of security objects include <see cref="User"/>, <see cref="AccessRule"/>, <see cref="MappingStoreInfo"/>.
    /// The persistence engine should also ensure any relationship between security objects are maintained (whether this be at the database level or in code).
    /// </remarks>
    public interface ISecurityPersistenceEngine
    {
        /// <summary>
        /// Adds the specified <paramref name="accessRule"/> to the security store
        /// </summary>
        /// <param name="accessRule">The access rule</param>
        /// <remarks>An exception is throw if the <paramref name="accessRule"/> already exists in the security store</remarks>
        void Add(AccessRule accessRule);

        /// <summary>
        /// Adds the mapping store to the security store
        /// </summary>
        /// <param name="mappingStore">The mapping store</param>
        /// <remarks>An exception is throw if the <paramref name="mappingStore"/> already exists in the security store</remarks>
        void Add(MappingStoreInfo mappingStore);

        /// <summary>
        /// Adds the specified <paramref name="user"/> to the security store.
        /// </summary>
        /// <param name="user">The user</param>
        /// <param name="password">The password</param>
        /// <remarks>An exception is throw if the <paramref name="user"/> already exists in the security store</remarks>
        void Add(User user, string password);

        /// <summary>
        /// Change the password of the specified user.
        /// </summary>
        /// <param name="user">The user</param>
        /// <param name="password">The new password</param>
        /// <remarks>An exception is throw if the <see cref="User.IsLDAPUser"/> is <see langword="true" /></remarks>
        void ChangePassword(User user, string password);

        /// <summary>
        /// Deletes the specified <paramref name="accessRule"/> in the security store
        /// </summary>
        /// <param name="accessRule">The access rule</param>
        /// <remarks>An exception is throw if the <paramref name="accessRule"/> is still been used by any users in the security store</remarks>
        void Delete(AccessRule accessRule);

        /// <summary>
        /// Deletes the specified <paramref name="accessRule"/> in the security store including any previously added in embedment relationship passed in a <paramref name="impliedRule"/>
        /// </summary>
        /// <param name="accessRule">The access rule</param>
        /// <param name="impliedRule">The implied rule.</param>
        /// <remarks>An exception is throw if the <paramref name="accessRule"/> is still been used by any users in the security store</remarks>
        void Delete(AccessRule accessRule, AccessRule impliedRule);

        /// <summary>
        /// Deletes the specified <paramref name="mappingStore"/> from the security store.
        /// </summary>
        /// <param name="mappingStore">The mapping store</param>
        /// <remarks>An exception is throw if the <paramref name="mappingStore"/> has been assigned to users in the security store.</remarks>
        void Delete(MappingStoreInfo mappingStore);

        /// <summary>
        /// Deletes the specified <paramref name="user"/> from the security store.
        /// </summary>
        /// <param name="user">The user</param>
        void Delete(User user);

        /// <summary>
        /// Updates the specified <paramref name="accessRule"/> with the specified implied access rules <paramref name="impliedRules"/>
        /// </summary>
        /// <param name="accessRule">The access rule to update with the implied rules</param>
        /// <param name="impliedRules">The list of implied rules</param>
        /// <remarks>
        /// NOTE The access rules cannot be deleted so the only type of update is to add new implied rules
        /// so if a particular user will complain without the deleted implied rules they will need to add the implied rules to the 
        /// specified <paramref name="accessRule"/>
        /// </remarks>
        void Update(AccessRule accessRule, IEnumerable<AccessRule> impliedRules);

        /// <summary>
        /// Update the specified user.
        /// </summary>
        /// <param name="updatedUser">The updated user.</param>
        /// <remarks>
        /// Any properties such as <see cref="User.DefaultMappingStore"/>
        /// Any <see cref="AccessRule"/> or <see cref="MappingStoreInfo"/> not existing should be added automatically
        /// Any <see cref="AccessRule"/> or <see cref="MappingStoreInfo"/> existing in the specified user but not passed in the updated user should be deleted
        /// </remarks>
        void Update(User updatedUser);
    }
}

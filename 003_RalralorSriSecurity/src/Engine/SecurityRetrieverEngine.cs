using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dapper;
using Ralralor.Sri.MappingStore.Store.Extension;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.Security.Builder;
using Ralralor.Sri.Security.Model;

namespace Ralralor.Sri.Security.Engine
{
    /// <summary>
    /// Manages security
    /// </summary>
    internal class SecurityRetrieverEngine : ISecurityRetrieverEngine
    {
        /// <summary>
        /// The authentication database
        /// </summary>
        private readonly Database _authDatabase;

        /// <summary>
        /// The _query users
        /// </summary>
        private static readonly string _queryUsers = "SELECT ID, USERNAME, DEFAULT_STORE_ID from SRI_USER";

        /// <summary>
        /// The _query specific user
        /// </summary>
        private static readonly string _querySpecificUser = $"{_queryUsers} WHERE USERNAME = {{0}}";

        /// <summary>
        /// The _query specific user permission
        /// </summary>
        private static readonly string _querySpecificUserPermission =
            "SELECT RULE_NAME FROM USER_PERMISSION WHERE ID = {0}";

        /// <summary>
        /// The _query implied rules
        /// </summary>
        private static readonly string _queryImpliedRules =
            "SELECT RULE_NAME, IMPLIES_RULE_NAME FROM ACCESS_RULE_IMPLICIT";

        /// <summary>
        /// The _query specific user mapping store
        /// </summary>
        private static readonly string _querySpecificUserMappingStore =
            "SELECT STORE_ID FROM MS_STORE_USER WHERE ID = {0}";

        /// <summary>
        /// The _query mapping store
        /// </summary>
        private static readonly string _queryMappingStore = "SELECT STORE_ID FROM MS_STORE";

        /// <summary>
        /// The _query specific mapping store if exists
        /// </summary>
        private static readonly string _querySpecificMappingStoreIfExists =
            "SELECT count(*) FROM MS_STORE WHERE STORE_ID = {0}";

        /// <summary>
        /// The _query access rule
        /// </summary>
        private static readonly string _queryAccessRule = "SELECT RULE_NAME FROM ACCESS_RULE";

        /// <summary>
        /// The _query specific access rule if exists
        /// </summary>
        private static readonly string _querySpecificAccessRuleIfExists =
            "SELECT count(*) FROM ACCESS_RULE WHERE RULE_NAME = {0}";

        /// <summary>
        /// The _query if mapping store is used
        /// </summary>
        private static readonly string _queryIfMappingStoreIsUsed =
            "SELECT count(*) FROM (SELECT STORE_ID FROM MS_STORE_USER UNION ALL SELECT DEFAULT_STORE_ID FROM SRI_USER) T WHERE T.STORE_ID = {0}";

        /// <summary>
        /// The _query if access rule is used
        /// </summary>
        private static readonly string _queryIfAccessRuleIsUsed =
            "SELECT count(*) FROM USER_PERMISSION WHERE RULE_NAME = {0}";

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityRetrieverEngine" /> class.
        /// </summary>
        /// <param name="authDatabase">The authentication database.</param>
        public SecurityRetrieverEngine(Database authDatabase)
        {
            this._authDatabase = authDatabase;
        }

        /// <summary>
        /// Checks if the mapping store exists.
        /// </summary>
        /// <param name="mappingStoreInfo">The mapping store information.</param>
        /// <returns><see langword="true" /> if the mapping store exists</returns>
        public bool Exists(MappingStoreInfo mappingStoreInfo)
        {

            // The store's Name is compared with STORE_ID.
            var format = _querySpecificMappingStoreIfExists;
            var param1 = mappingStoreInfo.Name;
            return CheckIf(_authDatabase, format, param1);
        }

        /// <summary>
        /// Checks if the mapping store is used.
        /// </summary>
        /// <param name="mappingStoreInfo">The mapping store information.</param>
        /// <returns><see langword="true" /> if the mapping store is used</returns>
        public bool IsUsed(MappingStoreInfo mappingStoreInfo)
        {

            // A store counts as used when it appears in MS_STORE_USER or as any user's
            // DEFAULT_STORE_ID. UNION ALL may count it twice, but only a count above zero matters.
            var format = _queryIfMappingStoreIsUsed;
            var param1 = mappingStoreInfo.Name;
            return CheckIf(_authDatabase, format, param1);
        }

        /// <summary>
        /// Gets the mapping store information.
        /// </summary>
        /// <returns>All the mapping stores in the database</returns>
        public IList<MappingStoreInfo> GetMappingStores()
        {
            var queryUsers = _authDatabase.Query(_queryMappingStore);
            var results = new List<MappingStoreInfo>();
            foreach (var user in queryUsers)
            {
                MappingStoreInfo result;
                result = new MappingStoreInfo
                {
                    Name = user.STORE_ID
                };

                results.Add(result);
            }

            return results;
        }

        /// <summary>
        /// Checks if the access rule exists.
        /// </summary>
        /// <param name="accessRule">The access rule.</param>
        /// <returns><see langword="true" /> if the access rule exists</returns>
        public bool Exists(AccessRule accessRule)
        {

            // The rule's Name is compared with RULE_NAME in ACCESS_RULE.
            var format = _querySpecificAccessRuleIfExists;
            var param1 = accessRule.Name;
            return CheckIf(_authDatabase, format, param1);
        }

        /// <summary>
        /// Checks if the access rule is used.
        /// </summary>
        /// <param name="accessRule">The access rule.</param>
        /// <returns><see langword="true" /> if the access rule is used</returns>
        public bool IsUsed(AccessRule accessRule)
        {

            // A rule counts as used only when some user has it directly in USER_PERMISSION. Being
            // implied by another rule does not count.
            var format = _queryIfAccessRuleIsUsed;
            var param1 = accessRule.Name;
            return CheckIf(_authDatabase, format, param1);
        }

        /// <summary>
        /// Gets the access rules.
        /// </summary>
        /// <returns>All the access rules in database</returns>
        public IList<AccessRule> GetAccessRules()
        {
            var queryUsers = _authDatabase.Query(_queryAccessRule);
            var results = new List<AccessRule>();
            foreach (var user in queryUsers)
            {
                AccessRule result;
                result = new AccessRule
                {
                    Name = user.RULE_NAME
                };

                results.Add(result);
            }

            return results;
        }

        /// <summary>
        /// Gets the implied access rules.
        /// </summary>
        /// <returns>All the rules that imply other rules</returns>
        public ILookup<string, string> GetImpliedAccessRules()
        {
            return GetImpliedRules(_authDatabase);
        }

        /// <summary>
        /// Gets the rules that are implied from the parameter access rule.
        /// </summary>
        /// <param name="accessRule">The access rules.</param>
        /// <returns>All the implied rules from the <paramref name="accessRule"/></returns>
        public IList<AccessRule> GetFlatImpliedAccessRules(AccessRule accessRule)
        {
            // The given rule is the starting list that the filter works on, and the result is
            // whatever the filter leaves in it.
            var results = new List<AccessRule> {accessRule};
            // The implied rule table is read from the database again on every call, so nothing is
            // cached.
            var lookup = GetImpliedRules(_authDatabase);
            // FilterImpliedRules changes the list in place and returns nothing, so the same list
            // object is returned.
            FilterImpliedRules(results, lookup);
            return results;
        }

        /// <summary>
        /// Gets the rules that are implied from the parameter access rules.
        /// </summary>
        /// <param name="accessRules">The access rules.</param>
        /// <returns>All the implied rules from the <paramref name="accessRules"/></returns>
        public IList<AccessRule> GetFlatImpliedAccessRules(IList<AccessRule> accessRules)
        {
            // The rules are copied into a new list first, so the filter changes only this copy and
            // the caller's list stays as it was.
            var results = new List<AccessRule>(accessRules);
            var lookup = GetImpliedRules(_authDatabase);
            FilterImpliedRules(results, lookup);
            return results;
        }

        /// <summary>
        /// Gets the users and all data.
        /// </summary>
        /// <returns>All the users and their metadata</returns>
        public IList<User> GetUsers()
        {
            // Users are built with only basic information. Access rules and the allowed mapping
            // stores are not loaded here.
            var queryUsers = _authDatabase.Query(_queryUsers);
            var users = new List<User>();
            foreach (var user in queryUsers)
            {
                User result = BuildUser(user);

                users.Add(result);
            }

            return users;
        }

        /// <summary>
        /// Gets the user with password hash.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <returns>
        /// User that has <see cref="User.Name" /> equal to the parameter <paramref name="userName" />
        /// </returns>
        public KeyValuePair<long, User> GetUserWithId(string userName)
        {
            var userNameParam = _authDatabase.BuildParameterName("userName");
            // The {0} in the user query is replaced by the parameter placeholder, not by the user
            // name.
            var query = string.Format(CultureInfo.InvariantCulture, _querySpecificUser, userNameParam);
            var queryUsers = _authDatabase.Query(query, new
            {
                userName = new DbString()
                {
                    IsAnsi = true,
                    Value = userName
                }
            });
            // If several rows share the user name, only the first one returned is used.
            var queryUser = queryUsers.FirstOrDefault();
            if (queryUser == null)
            {
                // An unknown user name yields the default pair: key 0 and a null User. GetUser
                // then returns null.
                return new KeyValuePair<long, User>();
            }
            User result = BuildUser(queryUser);
            var id = (long)queryUser.ID;
            // The same parameter name serves both per-user queries. Each one binds it through an
            // anonymous property named "id".
            var idParam = this._authDatabase.BuildParameterName("id");
            // Rules and stores are loaded only here. GetUsers returns users with just the name and
            // default store.
            GetAccessRules(_authDatabase, result, id, idParam);
            GetMappingStores(_authDatabase, result, id, idParam);
            return new KeyValuePair<long, User>(id, result);
        }

        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <returns>User that has <see cref="User.Name" /> equal to the <paramref name="userName" /></returns>
        public User GetUser(string userName)
        {
            var innerResult = this.GetUserWithId(userName);
            return innerResult.Value;
        }

        /// <summary>
        /// Builds the user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>An instance of <see cref="User"/> with basic information</returns>
        private static User BuildUser(dynamic user)
        {
            User result = new User {Name = user.USERNAME};
            // A NULL DEFAULT_STORE_ID arrives as null, not as a string, so the user is left
            // without a default mapping store. A non-string value is skipped the same way.
            if (user.DEFAULT_STORE_ID is string)
            {
                result.DefaultMappingStore = new MappingStoreInfo
                {
                    Name = Convert.ToString(user.DEFAULT_STORE_ID)
                };
            }

            return result;
        }

        /// <summary>
        /// Gets the access rules.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="user">The user.</param>
        /// <param name="id">The user identifier.</param>
        /// <param name="userIdParamName">Name of the user identifier parameter.</param>
        private static void GetAccessRules(Database database, User user, long id, string userIdParamName)
        {
            var query = string.Format(CultureInfo.InvariantCulture, _querySpecificUserPermission, userIdParamName);
            var accessRules = database.Query(query, new
            {
                id
            });
            // Rules are appended to the user's existing collection, which is not cleared first.
            var results = user.AccessRules;
            foreach (var userAccess in accessRules)
            {
                AccessRule result;
                result = new AccessRule
                {
                    Name = userAccess.RULE_NAME,
                };

                results.Add(result);
            }
        }

        /// <summary>
        /// Filters out the implied rules
        /// </summary>
        /// <param name="accessRules">The access rules.</param>
        /// <param name="impliedRules">The implied rules.</param>
        private static void FilterImpliedRules(IList<AccessRule> accessRules, ILookup<string, string> impliedRules)
        {
            ImpliedRulesFilter.FilterImpliedRules(accessRules, impliedRules);
        }

        /// <summary>
        /// Gets the implied rules.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <returns>Tuples of the format RuleName, Implies(RuleName)</returns>
        private static ILookup<string, string> GetImpliedRules(Database database)
        {
            var userAccesses = database.Query(_queryImpliedRules);
            // Rule names are grouped with ordinal, case-sensitive comparison, and a rule with
            // several IMPLIES rows maps to all of them. Looking up a rule with no rows gives an
            // empty sequence, not null.
            var lookup =
                userAccesses.ToLookup(k => (string)k.RULE_NAME, v => (string)v.IMPLIES_RULE_NAME, StringComparer.Ordinal);
            return lookup;
        }

        /// <summary>
        /// Gets the mapping stores.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="user">The user.</param>
        /// <param name="id">The user identifier.</param>
        /// <param name="userIdParamName">Name of the user identifier parameter.</param>
        private static void GetMappingStores(Database database, User user, long id, string userIdParamName)
        {
            var query = string.Format(CultureInfo.InvariantCulture, _querySpecificUserMappingStore, userIdParamName);
            var queryUsers = database.Query(query, new
            {
                id
            });
            foreach (var user1 in queryUsers)
            {
                MappingStoreInfo result;
                result = new MappingStoreInfo
                {
                    Name = user1.STORE_ID
                };
                // Stores are appended to the user's existing collection, which is not cleared
                // first.
                user.MappingStores.Add(result);
            }
        }

        /// <summary>
        /// Checks if.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="ifSqlFormat">If SQL format.</param>
        /// <param name="name">The name.</param>
        /// <returns><see langword="true" /> if the desired object exists/is used in database</returns>
        private static bool CheckIf(Database database, string ifSqlFormat, string name)
        {
            var param1 = database.BuildParameterName("name");

            // Only the provider-specific parameter placeholder is spliced into the SQL. The value
            // itself always travels as a bound parameter.
            var format = string.Format(CultureInfo.InvariantCulture, ifSqlFormat, param1);
            // The count comes back as whatever numeric type the provider uses for count(*), and
            // Dapper converts it to long?. The anonymous property name "name" must match the name
            // passed to BuildParameterName above, or the parameter will not bind.
            var userName = database.ExecuteScalar<long?>(format, new
            {
                name = new DbString
                {
                    IsAnsi = true,
                    Value = name
                }
            });
            // ExecuteScalar yields null when the query returns no row or a database NULL. Only a
            // count above zero counts as true, so null and 0 both give false.
            return userName.HasValue && Convert.ToInt64(userName, CultureInfo.InvariantCulture) > 0;
        }
    }
}

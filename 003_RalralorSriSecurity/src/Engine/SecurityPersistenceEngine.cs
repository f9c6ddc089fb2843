/*
 * Writes users, access rules, implied-rule links and mapping stores to the authorisation database
 * as parameterised SQL. Every statement goes through Execute, which binds the given strings in
 * order to the {0}, {1}… placeholders. Operations needing more than one statement run inside
 * InTransaction and commit together; single statements run directly on the database. User link
 * rows find the user's ID by name through the UserId subquery, so they can only be written once
 * the SRI_USER row exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralralor.Sri.MappingStore.Store.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.Security.Builder;
using Ralralor.Sri.Security.Model;

namespace Ralralor.Sri.Security.Engine
{
    /// <summary>
    /// Persists security objects in an authorisation database. The relationships are kept by the foreign keys of
    /// SecuritySchema.mysql.sql: a rule or a store still in use cannot be deleted, a user's rules and stores go with him.
    /// </summary>
    internal class SecurityPersistenceEngine : ISecurityPersistenceEngine
    {
        /// <summary>
        /// The user id of the user name in {0}
        /// </summary>
        private const string UserId = "(SELECT ID FROM SRI_USER WHERE USERNAME = {0})";

        /// <summary>
        /// The authentication database
        /// </summary>
        private readonly Database _authDatabase;

        /// <summary>
        /// The password hashing
        /// </summary>
        private readonly UserConverterEngine _userConverter = new UserConverterEngine();

        public SecurityPersistenceEngine(Database authDatabase)
        {
            this._authDatabase = authDatabase;
        }

        public void Add(AccessRule accessRule)
        {
            Execute(this._authDatabase, "INSERT INTO ACCESS_RULE (RULE_NAME) VALUES ({0})", accessRule.Name);
        }

        public void Add(MappingStoreInfo mappingStore)
        {
            Execute(this._authDatabase, "INSERT INTO MS_STORE (STORE_ID) VALUES ({0})", mappingStore.Name);
        }

        public void Add(User user, string password)
        {
            // The password is turned into hash, salt and algorithm before the transaction opens;
            // all three are stored so the password can be checked later.
            var details = this._userConverter.From(password);
            this.InTransaction(database =>
            {
                // A user with no default store passes null for DEFAULT_STORE_ID.
                Execute(database, "INSERT INTO SRI_USER (USERNAME, DEFAULT_STORE_ID, PASSWORD, SALT, ALGORITHM) VALUES ({0}, {1}, {2}, {3}, {4})",
                    user.Name, user.DefaultMappingStore?.Name, details.Password, details.Salt, details.Algorithm);
                // Must follow the insert: the UserId subquery looks up the row just written by
                // name.
                AddRulesAndStores(database, user);
            });
        }

        public void ChangePassword(User user, string password)
        {
            var details = this._userConverter.From(password);
            // Values bind by index, not by where the placeholder sits, so the user name stays {0}
            // though it appears last in the SQL.
            Execute(this._authDatabase, "UPDATE SRI_USER SET PASSWORD = {1}, SALT = {2}, ALGORITHM = {3} WHERE USERNAME = {0}",
                user.Name, details.Password, details.Salt, details.Algorithm);
        }

        public void Delete(AccessRule accessRule)
        {
            Execute(this._authDatabase, "DELETE FROM ACCESS_RULE WHERE RULE_NAME = {0}", accessRule.Name);
        }

        public void Delete(AccessRule accessRule, AccessRule impliedRule)
        {
            this.InTransaction(database =>
            {
                // The link is removed first; if the rule is still used elsewhere, the second
                // delete fails and Commit in InTransaction is never reached.
                Execute(database, "DELETE FROM ACCESS_RULE_IMPLICIT WHERE RULE_NAME = {0} AND IMPLIES_RULE_NAME = {1}", accessRule.Name, impliedRule.Name);
                Execute(database, "DELETE FROM ACCESS_RULE WHERE RULE_NAME = {0}", accessRule.Name);
            });
        }

        public void Delete(MappingStoreInfo mappingStore)
        {
            Execute(this._authDatabase, "DELETE FROM MS_STORE WHERE STORE_ID = {0}", mappingStore.Name);
        }

        public void Delete(User user)
        {
            Execute(this._authDatabase, "DELETE FROM SRI_USER WHERE USERNAME = {0}", user.Name);
        }

        public void Update(AccessRule accessRule, IEnumerable<AccessRule> impliedRules)
        {
            // The stored links are read before the transaction opens, on the plain database; links
            // absent from impliedRules are kept, not removed.
            var existing = new SecurityRetrieverEngine(this._authDatabase).GetImpliedAccessRules()[accessRule.Name];
            this.InTransaction(database =>
            {
                // Only new names are inserted; e.g. stored {A} and impliedRules A, B inserts just
                // B.
                foreach (var impliedRule in impliedRules.Where(rule => !existing.Contains(rule.Name)))
                {
                    Execute(database, "INSERT INTO ACCESS_RULE_IMPLICIT (RULE_NAME, IMPLIES_RULE_NAME) VALUES ({0}, {1})", accessRule.Name, impliedRule.Name);
                }
            });
        }

        /// <summary>
        /// Updates the default mapping store and replaces the user's access rules and mapping stores with those of <paramref name="updatedUser"/>.
        /// </summary>
        public void Update(User updatedUser)
        {
            this.InTransaction(database =>
            {
                Execute(database, "UPDATE SRI_USER SET DEFAULT_STORE_ID = {1} WHERE USERNAME = {0}", updatedUser.Name, updatedUser.DefaultMappingStore?.Name);
                // The old rule and store links are cleared by user ID, then AddRulesAndStores
                // re-adds those of updatedUser; empty lists leave the user with none.
                Execute(database, "DELETE FROM USER_PERMISSION WHERE ID = " + UserId, updatedUser.Name);
                Execute(database, "DELETE FROM MS_STORE_USER WHERE ID = " + UserId, updatedUser.Name);
                AddRulesAndStores(database, updatedUser);
            });
        }

        /// <summary>
        /// Adds the user's access rules and mapping stores.
        /// </summary>
        private static void AddRulesAndStores(Database database, User user)
        {
            foreach (var accessRule in user.AccessRules)
            {
                // One row per rule; {0} is the user name inside the UserId subquery and {1} the
                // rule name.
                Execute(database, "INSERT INTO USER_PERMISSION (ID, RULE_NAME) VALUES (" + UserId + ", {1})", user.Name, accessRule.Name);
            }

            foreach (var mappingStore in user.MappingStores)
            {
                Execute(database, "INSERT INTO MS_STORE_USER (ID, STORE_ID) VALUES (" + UserId + ", {1})", user.Name, mappingStore.Name);
            }
        }

        /// <summary>
        /// Executes <paramref name="sqlFormat"/> with {i} bound to the value i.
        /// </summary>
        private static void Execute(Database database, string sqlFormat, params string[] values)
        {
            // Each value becomes an AnsiString parameter named p0, p1…; e.g. values "bob", "R1"
            // give p0 = "bob" and p1 = "R1".
            database.ExecuteNonQueryFormat(
                sqlFormat,
                values.Select((value, i) => database.CreateInParameter("p" + i, DbType.AnsiString, value)).ToArray());
        }

        /// <summary>
        /// Runs <paramref name="action"/> on the authentication database in a transaction.
        /// </summary>
        private void InTransaction(Action<Database> action)
        {
            // The action gets state.Database so its statements join this transaction; an exception
            // skips Commit and leaves the using block.
            using (var state = DbTransactionState.Create(this._authDatabase))
            {
                action(state.Database);
                // Commit runs only after every statement of the action succeeded.
                state.Commit();
            }
        }
    }
}

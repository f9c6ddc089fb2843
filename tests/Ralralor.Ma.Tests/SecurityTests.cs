/*
 * The constructor creates the authorisation database if absent, then drops and reinitialises its
 * security schema. It adds three rules, each implying the next, two stores, and a user holding the
 * first rule and both stores. The first test reads that user back from the database and from an
 * XML document with the same content. It checks the stores, the direct rule, the principal and the
 * flattened implied rules. The second test checks which duplicates and deletes the database
 * refuses, and that they succeed once nothing refers to the item.
 */
namespace Ralralor.Ma.Tests
{
    using System;
    using System.Configuration;
    using System.Data.Common;
    using System.IO;
    using System.Linq;
    using System.Text;
    using MySql.Data.MySqlClient;
    using Ralralor.Sri.Security;
    using Ralralor.Sri.Security.Builder;
    using Ralralor.Sri.Security.Engine;
    using Ralralor.Sri.Security.Model;
    using Xunit;

    /// <summary>
    /// Part 003 through its factory: a user with his rules and stores, written to and read from an authorisation
    /// database, and read from an XML file.
    /// </summary>
    public class SecurityTests
    {
        /// <summary>
        /// The XML repeats the constructor's data. The user without rules comes first, and his
        /// element is self-closing, so a reader that ran on would wrongly give him the next user's
        /// rules and stores.
        /// </summary>
        private const string Xml = @"<security>
  <rules><rule id='AdminRole'/><rule id='StructureAdmin'/><rule id='CanReadStructuralMetadata'/></rules>
  <impliedRules>
    <ruleRef id='AdminRole'><impliedRuleRef id='StructureAdmin'/></ruleRef>
    <ruleRef id='StructureAdmin'><impliedRuleRef id='CanReadStructuralMetadata'/></ruleRef>
  </impliedRules>
  <stores><storeId id='ms1'/><storeId id='ms2'/></stores>
  <users>
    <user id='bob'/>
    <user id='alice' defaultStoreId='ms1'><ruleRef id='AdminRole'/><storeIdRef id='ms1'/><storeIdRef id='ms2'/></user>
  </users>
</security>";

        private readonly ISecurityStoreFactory _factory = new SecurityStoreFactory();
        private readonly ISecurityStore _store;
        private readonly ISecurityPersistenceEngine _persistence;
        /// <summary>
        /// The same user object is written in the constructor and written again to provoke the
        /// duplicate error.
        /// </summary>
        private readonly User _alice = new User { Name = "alice", DefaultMappingStore = new MappingStoreInfo { Name = "ms1" } };

        public SecurityTests()
        {
            var server = Environment.GetEnvironmentVariable("MA_TEST_DB");
            using (var connection = new MySqlConnection(server))
            using (var command = new MySqlCommand("CREATE DATABASE IF NOT EXISTS masecurity_test", connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }

            this._store = new DatabaseSecurityStore(new ConnectionStringSettings("auth", server + ";Database=masecurity_test", "MySql.Data.MySqlClient"));
            var schema = this._factory.GetSchemaEngine(this._store);
            // Deleting before initialising gives every test, each with its own instance, an empty
            // schema.
            schema.DeleteStore();
            schema.Initialize();

            this._persistence = this._factory.GetPersistenceEngine(this._store);
            var rules = new[] { "AdminRole", "StructureAdmin", "CanReadStructuralMetadata" }.Select(name => new AccessRule { Name = name }).ToArray();
            foreach (var rule in rules)
            {
                this._persistence.Add(rule);
            }

            // Implications are set only after all rules exist: AdminRole implies StructureAdmin,
            // which implies CanReadStructuralMetadata.
            this._persistence.Update(rules[0], new[] { rules[1] });
            this._persistence.Update(rules[1], new[] { rules[2] });
            foreach (var name in new[] { "ms1", "ms2" })
            {
                this._persistence.Add(new MappingStoreInfo { Name = name });
                this._alice.MappingStores.Add(new MappingStoreInfo { Name = name });
            }

            this._alice.AccessRules.Add(rules[0]);
            this._persistence.Add(this._alice, "secret");
        }

        [Fact]
        public void DatabaseAndXmlStoresGiveTheUserWithHisImpliedRulesAndPrincipal()
        {
            var schema = this._factory.GetSchemaEngine(this._store);
            // A freshly initialised schema reports the version the engine makes available.
            Assert.Equal(schema.GetAvailableVersion(), schema.RetrieveVersion());
            AssertAlice(this._factory.GetRetrieverEngine(this._store));
            // The lambda returns a new stream on each call, so the store can be read more than
            // once.
            var xml = this._factory.GetRetrieverEngine(new XmlSecurityStore(() => new MemoryStream(Encoding.UTF8.GetBytes(Xml))));
            AssertAlice(xml);

            // bob's element is self-closing: the rules and stores of the user after him are not his
            Assert.Empty(xml.GetUser("bob").AccessRules);
        }

        [Fact]
        public void DuplicatesAndDeletesOfWhatIsInUseAreRefused()
        {
            // ThrowsAny accepts any DbException subtype the provider raises for the duplicate
            // user.
            Assert.ThrowsAny<DbException>(() => this._persistence.Add(this._alice, "other"));
            // ms2 is still referenced by the user, so its delete is refused.
            Assert.ThrowsAny<DbException>(() => this._persistence.Delete(new MappingStoreInfo { Name = "ms2" }));

            // the user's rules and stores go with him; his rule still implies another
            this._persistence.Delete(this._alice);
            // With the user gone, its store links go too and ms2 can be deleted.
            this._persistence.Delete(new MappingStoreInfo { Name = "ms2" });
            // AdminRole still implies StructureAdmin, so deleting it alone is refused.
            Assert.ThrowsAny<DbException>(() => this._persistence.Delete(new AccessRule { Name = "AdminRole" }));
            // Given together with the rule it implies, the delete goes through, and AdminRole no
            // longer exists afterwards.
            this._persistence.Delete(new AccessRule { Name = "AdminRole" }, new AccessRule { Name = "StructureAdmin" });

            var engine = this._factory.GetRetrieverEngine(this._store);
            // Only ms1 remains after the deletes.
            Assert.Equal(new[] { "ms1" }, engine.GetMappingStores().Select(s => s.Name));
            Assert.False(engine.Exists(new AccessRule { Name = "AdminRole" }));
        }

        /// <summary>
        /// One assertion set serves both the database and the XML retriever, so both stores must
        /// give the same user.
        /// </summary>
        private static void AssertAlice(ISecurityRetrieverEngine engine)
        {
            var user = engine.GetUser("alice");
            Assert.Equal("ms1", user.DefaultMappingStore.Name);
            // Store order is not asserted, so names are sorted ordinally first.
            Assert.Equal(new[] { "ms1", "ms2" }, user.MappingStores.Select(s => s.Name).OrderBy(n => n, StringComparer.Ordinal));
            // The user's own rules hold only the directly assigned rule, not those it implies.
            Assert.Equal(new[] { "AdminRole" }, user.AccessRules.Select(r => r.Name));

            var principal = new PrincipalBuilder().Build(user, "sdmx");
            Assert.Equal("alice", principal.Identity.Name);
            Assert.True(principal.IsInRole("AdminRole"));

            // Flattening follows the chain from AdminRole and includes the starting rule, so
            // AdminRole, StructureAdmin and CanReadStructuralMetadata, sorted ordinally.
            var rules = engine.GetFlatImpliedAccessRules(user.AccessRules.Single()).Select(r => r.Name).OrderBy(n => n, StringComparer.Ordinal);
            Assert.Equal(new[] { "AdminRole", "CanReadStructuralMetadata", "StructureAdmin" }, rules);
        }
    }
}

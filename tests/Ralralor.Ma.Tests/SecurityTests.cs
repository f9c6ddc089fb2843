namespace Ralralor.Ma.Tests
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Text;
    using MySql.Data.MySqlClient;
    using Ralralor.Sri.MappingStoreRetrieval.Manager;
    using Ralralor.Sri.Security.Builder;
    using Ralralor.Sri.Security.Engine;
    using Ralralor.Sri.Security.Model;
    using Xunit;

    /// <summary>
    /// Part 003: a user with his rules and stores, from an authorisation database and from an XML file.
    /// </summary>
    public class SecurityTests
    {
        private const string Schema = @"DROP DATABASE IF EXISTS masecurity_test; CREATE DATABASE masecurity_test; USE masecurity_test;
CREATE TABLE MS_STORE (STORE_ID VARCHAR(50) PRIMARY KEY);
CREATE TABLE ACCESS_RULE (RULE_NAME VARCHAR(50) PRIMARY KEY);
CREATE TABLE ACCESS_RULE_IMPLICIT (RULE_NAME VARCHAR(50) REFERENCES ACCESS_RULE (RULE_NAME), IMPLIES_RULE_NAME VARCHAR(50) REFERENCES ACCESS_RULE (RULE_NAME), PRIMARY KEY (RULE_NAME, IMPLIES_RULE_NAME));
CREATE TABLE SRI_USER (ID BIGINT AUTO_INCREMENT PRIMARY KEY, USERNAME VARCHAR(100) NOT NULL UNIQUE, DEFAULT_STORE_ID VARCHAR(50) REFERENCES MS_STORE (STORE_ID));
CREATE TABLE USER_PERMISSION (ID BIGINT REFERENCES SRI_USER (ID) ON DELETE CASCADE, RULE_NAME VARCHAR(50) REFERENCES ACCESS_RULE (RULE_NAME), PRIMARY KEY (ID, RULE_NAME));
CREATE TABLE MS_STORE_USER (ID BIGINT REFERENCES SRI_USER (ID) ON DELETE CASCADE, STORE_ID VARCHAR(50) REFERENCES MS_STORE (STORE_ID), PRIMARY KEY (ID, STORE_ID));
INSERT INTO MS_STORE VALUES ('ms1'), ('ms2'), ('ms3');
INSERT INTO ACCESS_RULE VALUES ('AdminRole'), ('StructureAdmin'), ('CanReadStructuralMetadata'), ('CanReadData');
INSERT INTO ACCESS_RULE_IMPLICIT VALUES ('AdminRole', 'StructureAdmin'), ('AdminRole', 'CanReadData'), ('StructureAdmin', 'CanReadStructuralMetadata');
INSERT INTO SRI_USER (USERNAME, DEFAULT_STORE_ID) VALUES ('alice', 'ms1'), ('bob', NULL);
INSERT INTO USER_PERMISSION SELECT ID, 'AdminRole' FROM SRI_USER WHERE USERNAME = 'alice';
INSERT INTO USER_PERMISSION SELECT ID, 'CanReadData' FROM SRI_USER WHERE USERNAME = 'bob';
INSERT INTO MS_STORE_USER SELECT ID, STORE_ID FROM SRI_USER, MS_STORE WHERE USERNAME = 'alice' AND STORE_ID IN ('ms1', 'ms2');";

        private const string Xml = @"<security>
  <rules><rule id='AdminRole'/><rule id='StructureAdmin'/><rule id='CanReadStructuralMetadata'/><rule id='CanReadData'/></rules>
  <impliedRules>
    <ruleRef id='AdminRole'><impliedRuleRef id='StructureAdmin'/><impliedRuleRef id='CanReadData'/></ruleRef>
    <ruleRef id='StructureAdmin'><impliedRuleRef id='CanReadStructuralMetadata'/></ruleRef>
  </impliedRules>
  <stores><storeId id='ms1'/><storeId id='ms2'/><storeId id='ms3'/></stores>
  <users>
    <user id='bob'><ruleRef id='CanReadData'/></user>
    <user id='alice' defaultStoreId='ms1'><ruleRef id='AdminRole'/><storeIdRef id='ms1'/><storeIdRef id='ms2'/></user>
  </users>
</security>";

        private readonly SecurityRetrieverEngine _database;

        public SecurityTests()
        {
            var server = Environment.GetEnvironmentVariable("MA_TEST_DB");
            using (var connection = new MySqlConnection(server))
            using (var command = new MySqlCommand(Schema, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }

            var settings = new ConnectionStringSettings("auth", server + ";Database=masecurity_test", "MySql.Data.MySqlClient");
            this._database = new SecurityRetrieverEngine(new Database(settings));
        }

        [Fact]
        public void DatabaseAndXmlGiveTheUserWithHisImpliedRulesAndStores()
        {
            AssertAlice(this._database);
            AssertAlice(new SecurityRetrieverFromXml(() => new MemoryStream(Encoding.UTF8.GetBytes(Xml))));
        }

        [Fact]
        public void UnknownUsersMissingDefaultStoresAndUsageFollowTheDatabase()
        {
            Assert.Null(this._database.GetUser("carol"));
            Assert.Null(this._database.GetUser("bob").DefaultMappingStore);
            Assert.True(this._database.Exists(new AccessRule { Name = "CanReadData" }));
            Assert.False(this._database.Exists(new AccessRule { Name = "Nothing" }));

            // only rules given directly count as used, and a default store counts as a store in use
            Assert.True(this._database.IsUsed(new AccessRule { Name = "AdminRole" }));
            Assert.False(this._database.IsUsed(new AccessRule { Name = "StructureAdmin" }));
            Assert.True(this._database.IsUsed(new MappingStoreInfo { Name = "ms1" }));
            Assert.False(this._database.IsUsed(new MappingStoreInfo { Name = "ms3" }));
        }

        private static void AssertAlice(ISecurityRetrieverEngine engine)
        {
            var user = engine.GetUser("alice");
            Assert.Equal("alice", user.Name);
            Assert.Equal("ms1", user.DefaultMappingStore.Name);
            Assert.Equal(new[] { "ms1", "ms2" }, user.MappingStores.Select(s => s.Name).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(new[] { "AdminRole" }, user.AccessRules.Select(r => r.Name));
            Assert.Equal(3, engine.GetMappingStores().Count);

            var principal = new PrincipalBuilder().Build(user, "sdmx");
            Assert.Equal("alice", principal.Identity.Name);
            Assert.True(principal.IsInRole("AdminRole"));

            var rules = engine.GetFlatImpliedAccessRules(user.AccessRules.Single()).Select(r => r.Name).OrderBy(n => n, StringComparer.Ordinal);
            Assert.Equal(new[] { "AdminRole", "CanReadData", "CanReadStructuralMetadata", "StructureAdmin" }, rules);
        }
    }
}

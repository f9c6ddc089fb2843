/*
 * Checks the first run on the shared store. Initialisation must have succeeded, a mapping store
 * connection string must be saved, and DB_VERSION must read 6.5. Then the roles importer, obtained
 * through PluginManager, writes its artefacts, and both expected artefact IDs must be in ARTEFACT.
 */
namespace Ralralor.Ma.Tests
{
    using System.Data;
    using org.ralralor.ma.Controller;
    using org.ralralor.ma.Helper;
    using org.ralralor.ma.Manager;
    using Ralralor.Sri.Mapping.Api.Constant;
    using Ralralor.Sri.Mapping.Api.Model;
    using Xunit;

    /// <summary>
    /// Tests in the Store collection share one StoreFixture, and xUnit runs them one after another
    /// rather than in parallel.
    /// </summary>
    [Collection("Store")]
    public class FirstRunTests
    {
        private readonly StoreFixture _store;

        public FirstRunTests(StoreFixture store)
        {
            this._store = store;
        }

        [Fact]
        public void FirstRunCreatesTheStoreTheProgramThenUsesWithItsRoles()
        {
            Assert.Equal(StatusType.Success, this._store.InitializeResult.Status);
            Assert.True(MappingStoreDbManager.HasConnectionString());
            Assert.Equal("6.5", this._store.Database.ExecuteScalarFormat("SELECT VERSION FROM DB_VERSION").ToString());

            new PluginManager().GetInstance<RolesImporter>().Write();
            var ids = this._store.Database.ExecuteScalarFormat("SELECT COUNT(*) FROM ARTEFACT WHERE ID IN ('COMPONENT_ROLES', 'CL_UPDATE_STATUS')");
            Assert.Equal(2L, System.Convert.ToInt64(ids));
        }
    }
}

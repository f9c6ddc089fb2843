// Stand-in for the maker's mapping-store library: saving one dataflow inside the caller's transaction.
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
using Ralralor.Sri.MappingStore.Store.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStore.Store.Engine
{
    public class DataflowImportEngine
    {
        private readonly MaintainableImportEngine _importEngine = new MaintainableImportEngine();

        /// <summary>The dataflows go to the store of <paramref name="database"/> through the transaction given to Insert.</summary>
        public DataflowImportEngine(Database database)
        {
        }

        /// <summary>Saves the dataflow; a MappingStoreException when the store lacks its data structure.</summary>
        public ArtefactImportStatus Insert(DbTransactionState state, IDataflowObject dataflow)
        {
            return this._importEngine.Save(state.Database, dataflow);
        }
    }
}

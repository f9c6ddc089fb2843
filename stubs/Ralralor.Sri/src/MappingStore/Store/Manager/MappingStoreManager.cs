// Stand-in for the maker's mapping-store library: saving and deleting SDMX structures in the mapping store.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using Org.Sdmxsource.Sdmx.Api.Manager.Persist;
using Org.Sdmxsource.Sdmx.Api.Model.Objects;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;
using Ralralor.Sri.MappingStore.Store.Engine;
using Ralralor.Sri.MappingStore.Store.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStore.Store.Manager
{
    /// <summary>
    /// Saves and deletes maintainables, each in its own transaction, and adds one status per
    /// maintainable to the list given: Success, Warning (already stored, or not stored for a
    /// deletion) or Error (a missing reference, a deletion that would leave users without it, a
    /// database error).
    /// </summary>
    public class MappingStoreManager : IStructurePersistenceManager
    {
        private readonly Database _database;

        private readonly IList<ArtefactImportStatus> _importStatuses;

        private readonly MaintainableImportEngine _importEngine = new MaintainableImportEngine();

        public MappingStoreManager(ConnectionStringSettings connectionStringSettings, IList<ArtefactImportStatus> importStatuses)
        {
            this._database = new Database(connectionStringSettings);
            this._importStatuses = importStatuses;
        }

        /// <summary>Saves the maintainables, the referenced kinds first.</summary>
        public void SaveStructures(ISdmxObjects sdmxObjects)
        {
            foreach (var maintainable in Ordered(sdmxObjects))
            {
                this.SaveStructure(maintainable);
            }
        }

        public void SaveStructure(IMaintainableObject maintainable)
        {
            this.Run(maintainable, this._importEngine.Save);
        }

        /// <summary>Deletes the maintainables, the referencing kinds first.</summary>
        public void DeleteStructures(ISdmxObjects sdmxObjects)
        {
            foreach (var maintainable in Ordered(sdmxObjects).Reverse())
            {
                this.DeleteStructure(maintainable);
            }
        }

        public void DeleteStructure(IMaintainableObject maintainable)
        {
            this.Run(maintainable, this._importEngine.Delete);
        }

        private static IEnumerable<IMaintainableObject> Ordered(ISdmxObjects objects)
        {
            return objects.Codelists.Cast<IMaintainableObject>().Concat(objects.ConceptSchemes).Concat(objects.HierarchicalCodelists).Concat(objects.DataStructures)
                .Concat(objects.Dataflows).Concat(objects.CategorySchemes).Concat(objects.Categorisations).ToList();
        }

        private void Run(IMaintainableObject maintainable, Func<Database, IMaintainableObject, ArtefactImportStatus> action)
        {
            ArtefactImportStatus status;
            try
            {
                using (var state = DbTransactionState.Create(this._database))
                {
                    status = action(state.Database, maintainable);
                    state.Commit();
                }
            }
            catch (Exception e) when (e is DbException || e is MappingStoreException)
            {
                status = new ArtefactImportStatus(0, new ImportMessage(ImportMessageStatus.Error, maintainable.Urn + ": " + e.Message));
            }

            this._importStatuses.Add(status);
        }
    }
}

using System.Collections.Generic;
using System.Configuration;
using Ralralor.Sri.MappingStore.Store.Manager;
using Ralralor.Sri.MappingStore.Store.Model;
using Org.Sdmxsource.Sdmx.Api.Manager.Persist;
using Org.Sdmxsource.Sdmx.Api.Model.Objects;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;

namespace org.ralralor.ma.Manager
{
    /// <summary>
    /// Class that wraps a <see cref="IStructurePersistenceManager"/> and keeps
    /// <see cref="ArtefactImportStatus"/> of the last persist operation.
    /// </summary>
    internal class StructurePersistenceWithReport : IStructurePersistenceManager
    {
        /// <summary>
        /// The structure persistence manager
        /// </summary>
        private readonly IStructurePersistenceManager _structurePersistenceManager;
        /// <summary>
        /// The artefact import statuses
        /// </summary>
        private readonly IList<ArtefactImportStatus> _artefactImportStatuses = new List<ArtefactImportStatus>();

        /// <summary>
        /// The status list is handed to MappingStoreManager, which reports into it, and
        /// ArtefactImportStatuses returns that same list instance.
        /// </summary>
        public StructurePersistenceWithReport(ConnectionStringSettings connectionStringSettings)
        {
            this._structurePersistenceManager = new MappingStoreManager(connectionStringSettings, this._artefactImportStatuses);
        }

        /// <summary>
        /// Gets the artefact import statuses.
        /// </summary>
        public IList<ArtefactImportStatus> ArtefactImportStatuses
        {
            get
            {
                // This class never clears the list. Whatever MappingStoreManager has put in it
                // stays visible to the caller.
                return this._artefactImportStatuses;
            }
        }

        /// <summary>
        /// Deletes the structure.
        /// </summary>
        /// <param name="maintainable">The maintainable.</param>
        public void DeleteStructure(IMaintainableObject maintainable)
        {
            // Every persist and delete call is forwarded unchanged; this class only adds the
            // status list.
            this._structurePersistenceManager.DeleteStructure(maintainable);
        }

        /// <summary>
        /// Deletes the structures.
        /// </summary>
        /// <param name="sdmxObjects">The SDMX objects.</param>
        public void DeleteStructures(ISdmxObjects sdmxObjects)
        {
            this._structurePersistenceManager.DeleteStructures(sdmxObjects);
        }

        /// <summary>
        /// Saves the structure.
        /// </summary>
        /// <param name="maintainable">The maintainable.</param>
        public void SaveStructure(IMaintainableObject maintainable)
        {
            this._structurePersistenceManager.SaveStructure(maintainable);
        }

        /// <summary>
        /// Saves the structures.
        /// </summary>
        /// <param name="sdmxObjects">The SDMX objects.</param>
        public void SaveStructures(ISdmxObjects sdmxObjects)
        {
            this._structurePersistenceManager.SaveStructures(sdmxObjects);
        }
    }
}

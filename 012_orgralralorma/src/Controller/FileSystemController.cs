using System.Collections.Generic;
using System.Linq;
using Ralralor.Sri.MappingStore.Store.Model;
using org.ralralor.ma.Manager;
using Org.Sdmxsource.Sdmx.Api.Manager.Parse;
using Org.Sdmxsource.Sdmx.Api.Model.Objects;
using Org.Sdmxsource.Sdmx.Structureparser.Manager.Parsing;
using Org.Sdmxsource.Util.Io;

namespace org.ralralor.ma.Controller
{
    /// <summary>
    /// Imports SDMX-ML structure files into the mapping store.
    /// </summary>
    public class FileSystemController
    {
        private readonly IStructureParsingManager _structureParsingManager = new StructureParsingManager();

        /// <summary>
        /// Parses the SDMX-ML structure file at <paramref name="path"/> and saves its artefacts in the
        /// mapping store. Returns one status for each artefact saved.
        /// </summary>
        public IList<ArtefactImportStatus> ImportStructure(string path)
        {
            ISdmxObjects sdmxObjects;
            using (var dataLocation = new FileReadableDataLocation(path))
            {
                sdmxObjects = this._structureParsingManager.ParseStructures(dataLocation).GetStructureObjects(false);
            }

            var persistenceManager = new PluginManager().GetInstance<StructurePersistenceWithReport>();
            persistenceManager.ArtefactImportStatuses.Clear();
            persistenceManager.SaveStructures(sdmxObjects);
            return persistenceManager.ArtefactImportStatuses.ToList();
        }
    }
}

using System;
using System.IO;
using System.Linq;
using Org.Sdmxsource.Sdmx.Api.Factory;
using Org.Sdmxsource.Sdmx.Api.Manager.Parse;
using Org.Sdmxsource.Sdmx.Api.Manager.Persist;
using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Objects;
using Org.Sdmxsource.Sdmx.Api.Util;
using Org.Sdmxsource.Sdmx.Structureparser.Manager.Parsing;
using Org.Sdmxsource.Sdmx.Util.Extension;
using Org.Sdmxsource.Util.Io;
using org.ralralor.ma.Properties;

namespace org.ralralor.ma.Helper
{
    /// <summary>
    /// Import Component Roles from structure files
    /// </summary>
    public class RolesImporter
    {
        /// <summary>
        /// The structure persistence manager
        /// </summary>
        private readonly IStructurePersistenceManager _persistenceManager;

        /// <summary>
        /// The SDMX object retrieval manager.
        /// </summary>
        private readonly ISdmxMutableObjectRetrievalManager _retrievalManager;

        /// <summary>
        /// The structure parsing manager
        /// </summary>
        private readonly StructureParsingManager _structureParsingManager;

        /// <summary>
        /// The data location factory
        /// </summary>
        private readonly IReadableDataLocationFactory _dataLocationFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="RolesImporter"/> class.
        /// </summary>
        /// <param name="persistenceManager">The persistence manager.</param>
        /// <param name="retrievalManager">The retrieval manager.</param>
        /// <exception cref="System.ArgumentNullException">The <paramref name="persistenceManager"/> is null or the <paramref name="retrievalManager"/> is null .</exception>
        public RolesImporter(IStructurePersistenceManager persistenceManager, ISdmxMutableObjectRetrievalManager retrievalManager)
        {
            // Both dependencies are required. The parsing manager and data location factory are
            // created here, not injected.
            if (persistenceManager == null)
            {
                throw new ArgumentNullException("persistenceManager");
            }
            if (retrievalManager == null)
            {
                throw new ArgumentNullException("retrievalManager");
            }

            this._persistenceManager = persistenceManager;
            this._retrievalManager = retrievalManager;
            this._structureParsingManager = new StructureParsingManager();
            this._dataLocationFactory = new ReadableDataLocationFactory();
        }

        /// <summary>
        /// Writes the component roles and the update status codelist to the database, when they are missing
        /// </summary>
        public void Write()
        {
            // A null setting falls back to the default file name; a relative name is resolved
            // against the application base directory.
            string componentRolePath = Settings.Default.ComponentRolesFile ?? "RALRALOR+COMPONENT_ROLES+1.0.xml";
            foreach (var conceptSchemeObject in this.GetSdmxObjects(componentRolePath).ConceptSchemes)
            {
                // Only structures missing from the store are saved. One that already exists is
                // left as stored, even if the file's version differs.
                var bean = this._retrievalManager.GetMutableConceptScheme(conceptSchemeObject.AsReference, false, true);
                if (bean == null)
                {
                    this._persistenceManager.SaveStructure(conceptSchemeObject);
                }
            }

            // The update status codelist comes from a fixed file name, resolved the same way as
            // the roles file.
            foreach (var conceptSchemeObject in this.GetSdmxObjects("CL_UPDATE_STATUS.xml").Codelists)
            {
                var bean = this._retrievalManager.GetMutableCodelist(conceptSchemeObject.AsReference, false, true);
                if (bean == null)
                {
                    this._persistenceManager.SaveStructure(conceptSchemeObject);
                }
            }
        }

        /// <summary>
        /// Gets the SDMX objects.
        /// </summary>
        /// <param name="componentRolePath">The component role path.</param>
        /// <returns>The SDMX objects from the component role path</returns>
        private ISdmxObjects GetSdmxObjects(string componentRolePath)
        {
            // Relative paths are combined with the AppDomain base directory rather than the
            // current working directory. A missing file makes File.OpenRead throw.
            using (var fileStream = File.OpenRead(Path.IsPathRooted(componentRolePath) ? componentRolePath : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, componentRolePath)))
            using (var readableDataLocation = _dataLocationFactory.GetReadableDataLocation(fileStream))
            {
                // Parsing happens here, inside both using blocks, before the file is closed.
                return readableDataLocation.GetSdmxObjects(this._structureParsingManager);
            }
        }
    }
}

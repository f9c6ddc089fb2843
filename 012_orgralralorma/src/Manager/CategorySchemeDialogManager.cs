/*
 * Checks whether a category scheme reference is already stored, and saves new category schemes
 * through the shared structure persistence service. Save reads the current maximum scheme order
 * and adds it to the scheme as a SysOrderRecord annotation. It then clears the service's import
 * status list and saves the immutable form. It throws MappingStoreException if no status is
 * reported or the first status is an error. Otherwise that status's primary key becomes the
 * SystemId of the returned NodeTag.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralralor.Quavevio.DataRetriever.Model;
using Ralralor.Sdmxsource.Extension.Constant;
using Ralralor.Sri.MappingStore.Store;
using Ralralor.Sri.MappingStore.Store.Engine;
using Ralralor.Sri.MappingStore.Store.Model;
using Ralralor.Sri.MappingStoreRetrieval;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using org.ralralor.ma.gui.userControls.structure.Tree;
using org.ralralor.ma.Model;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
using Org.Sdmxsource.Util.Extensions;

namespace org.ralralor.ma.Manager
{
    public class CategorySchemeDialogManager
    {
        private readonly CategorisationManager _categorisationManager;

        private readonly MaintainableRefRetrieverEngine _maintainableRefRetriever;

        /// <summary>
        /// Its ArtefactImportStatuses list collects the outcome of each save, which is why Save
        /// clears it first.
        /// </summary>
        private readonly StructurePersistenceWithReport _persistenceManager;

        public CategorySchemeDialogManager()
        {
            PluginManager pluginManager = new PluginManager();
            _maintainableRefRetriever = pluginManager.GetInstance<MaintainableRefRetrieverEngine>();

            Database mappingStoreDatabase = pluginManager.GetInstance<Database>();
            _categorisationManager = new CategorisationManager(mappingStoreDatabase);
            _persistenceManager = pluginManager.GetInstance<StructurePersistenceWithReport>();
        }

        public bool IsUnique(IMaintainableRefObject categorySchemeRef)
        {
            // The reference counts as unique when the retriever returns a value below 1 for it as
            // a CategoryScheme.
            return _maintainableRefRetriever.Retrieve(new StructureReferenceImpl(categorySchemeRef, SdmxStructureEnumType.CategoryScheme)) < 1;
        }

        public NodeTag Save(ICategorySchemeMutableObject categoryScheme)
        {
            // Read before the save and written as an invariant-culture string, so an order of 12
            // becomes the annotation text "12" whatever the UI culture.
            var maxOrder = this._categorisationManager.GetCategorySchemeMaxOrder();

            IList<ArtefactImportStatus> statusList = _persistenceManager.ArtefactImportStatuses;
            // Clearing stops statuses left over from an earlier save being taken as this save's
            // result.
            statusList.Clear();
            var persistenceManager = this._persistenceManager;
            categoryScheme.AddAnnotation(CustomAnnotationType.SysOrderRecord.ToAnnotation<AnnotationMutableCore>(maxOrder.ToString(CultureInfo.InvariantCulture)));
            // Taken after the annotation is added, so the saved structure carries the order
            // record.
            var immutableInstance = categoryScheme.ImmutableInstance;
            persistenceManager.SaveStructure(immutableInstance);

            if (statusList.Count == 0)
            {
                throw new MappingStoreException("Could not save Category Scheme " + immutableInstance.Urn);
            }
            // Only the first status is consulted; any further entries are ignored.
            var status = statusList.First();

            if (status.ImportMessage.Status == ImportMessageStatus.Error)
            {
                throw new MappingStoreException(status.ImportMessage.Message);
            }
            
            return new NodeTag
            {
                SystemId = status.PrimaryKeyValue,
                SdmxObject = immutableInstance.MutableInstance,
                NodeType = CategoryTreeNodeType.CategoryScheme,
                Id = immutableInstance.Id
            };
        }
    }
}

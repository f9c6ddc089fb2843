using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Ralralor.Sri.MappingStore.Store.Extension;
using Ralralor.Sri.MappingStore.Store.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using log4net;
using org.ralralor.ma.Builder;
using org.ralralor.ma.Extension;
using org.ralralor.ma.gui.userControls.structure.Tree;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Manager.Persist;
using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.Api.Model.Query;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.Util.Objects.Container;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;

namespace org.ralralor.ma.Manager
{
    /// <summary>
    /// Class that handles all database actions in the structure panel
    /// </summary>
    public class StructurePanelManager
    {
        /// <summary>
        /// Logging facility
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(StructurePanelManager));

        /// <summary>
        /// The mapping store database
        /// </summary>
        private readonly Database _mappingStoreDatabase;

        /// <summary>
        /// The mutable structure search
        /// </summary>
        private readonly IMutableStructureSearchManager _mutableStructureSearch;
        
        /// <summary>
        /// The persistence manager
        /// </summary>
        private readonly IStructurePersistenceManager _persistenceManager;

        /// <summary>
        /// The cross reference retrieval 
        /// </summary>
        private readonly ICrossReferenceMutableRetrievalManager _crossReferenceRetrieval;

        /// <summary>
        /// The categorisation from node tag builder
        /// </summary>
        private readonly CategorisationFromNodeTagBuilder _categorisationFromNodeTagBuilder;

        /// <summary>
        /// Initializes a new instance of the <see cref="StructurePanelManager"/> class 
        /// </summary>
        public StructurePanelManager()
        {
            // Every collaborator is resolved from one PluginManager, so the search, cross
            // reference, persistence and builder instances are whatever that setup registers. None
            // is checked for null here.
            PluginManager pluginManager = new PluginManager();
            _mappingStoreDatabase = pluginManager.GetInstance<Database>();
            _mutableStructureSearch = pluginManager.GetInstance<IMutableStructureSearchManager>();
            _crossReferenceRetrieval = pluginManager.GetInstance<ICrossReferenceMutableRetrievalManager>();
            _persistenceManager = pluginManager.GetInstance<IStructurePersistenceManager>();
            _categorisationFromNodeTagBuilder = pluginManager.GetInstance<CategorisationFromNodeTagBuilder>();

        }
        /// <summary>
        /// Adds the data flow under given category and deletes the given dataflow and category for the given category scheme
        /// </summary>
        /// <param name="oldCategoryId">The old category id.</param>
        /// <param name="dataflowTag">The source dataflow.</param>
        /// <param name="categoryTag">The category tag.</param>
        /// <param name="categorySchemeTag">The category scheme tag.</param>
        /// <param name="removeOld">if set to <c>true</c> [remove old].</param>
        public void AddDataFlowUnderCategory(long oldCategoryId, NodeTag dataflowTag, NodeTag categoryTag, NodeTag categorySchemeTag, bool removeOld)
        {
            // The categorisation change runs in its own transaction and is committed only after
            // CategorisationManager returns; an exception skips Commit.
            using (DbTransactionState dbTransactionState = DbTransactionState.Create(_mappingStoreDatabase))
            {
                var cm = new CategorisationManager(dbTransactionState.Database);
                cm.AddDataFlowUnderCategory(oldCategoryId, dataflowTag, categoryTag, categorySchemeTag, removeOld);
                dbTransactionState.Commit();
            }
        }

        /// <summary>
        /// Deletes the given categorisation for the given dataflow
        /// </summary>
        /// <param name="categoryId">The category id.</param>
        /// <param name="dataflowId">The dataflow id.</param>
        /// <param name="transactionalDb">The transactional database.</param>
        public void DeleteCategorisation(long categoryId, long dataflowId, Database transactionalDb)
        {
            // Uses the caller's transactional database and never commits, so the caller decides
            // when the deletion becomes permanent.
            var cm = new CategorisationManager(transactionalDb);
            cm.DeleteCategorisation(categoryId, dataflowId);
        }

        /// <summary>
        /// Deletes the given category.
        /// </summary>
        /// <param name="categoryId">The category id.</param>
        /// <param name="transactionalDatabase">The transactional database.</param>
        public void DeleteCategory(long categoryId, Database transactionalDatabase)
        {
            var cm = new CategorisationManager(transactionalDatabase);
            cm.DeleteItem(categoryId);
        }

        /// <summary>
        /// Deletes the given category scheme.
        /// </summary>
        /// <param name="categoryScheme">The category scheme id.</param>
        /// <param name="transactionalDb">The transactional database.</param>
        public void DeleteCategoryScheme(long categoryScheme, Database transactionalDb)
        {
            // Works inside the caller's transaction like the other Delete methods; nothing is
            // committed here.
            var cm = new CategorisationManager(transactionalDb);
            cm.DeleteMaintainableArtefact(categoryScheme);
        }


        /// <summary>
        /// Deletes the given dataflow.
        /// Removes it from categorisations and deletes it
        /// </summary>
        /// <param name="dataflowId">The dataflow id.</param>
        /// <param name="transactionalDb">The transactional database.</param>
        public void DeleteDataflow(long dataflowId, Database transactionalDb)
        {
            // Categorisations pointing at the dataflow are removed before the dataflow itself,
            // both through the caller's transaction.
            var cm = new CategorisationManager(transactionalDb);
            cm.DeleteCategorisation(dataflowId);
            cm.DeleteMaintainableArtefact(dataflowId);
        }

        /// <summary>
        /// Deletes the DSD.
        /// </summary>
        /// <param name="dsdRef">The DSD reference.</param>

        public void DeleteDsd(IMaintainableRefObject dsdRef)
        {
            Stopwatch stopWatch = new Stopwatch();
            StructureReferenceImpl refRef = new StructureReferenceImpl(dsdRef, SdmxStructureEnumType.Dsd);
            // Descendants detail returns the DSD together with the concept schemes and codelists
            // it uses, so each can be checked for orphaning below.
            IRestStructureQuery query = new RESTStructureQueryCore(StructureQueryDetail.GetFromEnum(StructureQueryDetailEnumType.Full), StructureReferenceDetail.GetFromEnum(StructureReferenceDetailEnumType.Descendants), null, refRef, false);
            stopWatch.Start();
            IMutableObjects mutableObjects = _mutableStructureSearch.GetMaintainables(query);
            _log.InfoFormat(CultureInfo.InvariantCulture, "Get dependencies {0}", stopWatch.Elapsed);

            stopWatch.Restart();
            // The DSD is always put in the delete set; its dependencies are added only when
            // nothing else references them.
            var dependenciesContainer = new MutableObjectsImpl();
            dependenciesContainer.AddIdentifiables(mutableObjects.DataStructures);
            stopWatch.Restart();
            // Concept schemes with the id COMPONENT_ROLES are never deleted here, even when this
            // DSD was their only user. RolesImporter restores that scheme when it is missing.
            this.FillLeafArtefacts(dependenciesContainer, mutableObjects.ConceptSchemes.Where(conceptScheme => !conceptScheme.Id.Equals("COMPONENT_ROLES")), refRef);
            _log.InfoFormat(CultureInfo.InvariantCulture, "Get the now orphan Leaf dependencies {0}", stopWatch.Elapsed);
            stopWatch.Restart();
            // Codelists are judged on their own references. A codelist still used by a concept
            // scheme that is being deleted in this same call counts that scheme as a parent and is
            // kept.
            this.FillLeafArtefacts(dependenciesContainer, mutableObjects.Codelists, refRef);
            _log.InfoFormat(CultureInfo.InvariantCulture, "Get the now orphan Leaf dependencies {0}", stopWatch.Elapsed);
            stopWatch.Restart();
            // The DSD and its orphans go in one DeleteStructures call through the injected
            // persistence manager, outside any DbTransactionState.
            _persistenceManager.DeleteStructures(dependenciesContainer.ImmutableObjects);
            _log.InfoFormat(CultureInfo.InvariantCulture, "Deleting them {0}", stopWatch.Elapsed);
        }


        /// <summary>
        /// Check if the dataflow has multiple references
        /// </summary>
        /// <param name="dataflowSysId">The dataflow sys id.</param>
        /// <returns></returns>

        public bool HasMultipleReferences(long dataflowSysId)
        {
            // Reads outside any transaction. True means two or more categorisations exist, so
            // removing one still leaves the dataflow categorised.
            return new CategorisationManager(_mappingStoreDatabase).NumberOfCategorisation(dataflowSysId) > 1;
        }


        /// <summary>
        /// Moves categorisation from the node tags to nodeTag.
        /// </summary>
        /// <param name="nodeTags">The node tags.</param>
        /// <param name="categorisations">The categorisations.</param>
        /// <param name="tag">The node tag that the node tags will be moved to.</param>
        public void MoveCategorisation(List<NodeTag> nodeTags, ICollection<long> categorisations, NodeTag tag)
        {
            // Makes the categorisations of tag match the selection. Listed ids that are not
            // selected are deleted, and selected node tags not yet listed are added, all in one
            // transaction.
            using (DbTransactionState dbTransactionState = DbTransactionState.Create(_mappingStoreDatabase))
            {
                var cm = new CategorisationManager(dbTransactionState.Database);
                List<long> list = new List<long>();
                // The set of selected system ids gives constant time lookups below. An empty
                // nodeTags list deletes every listed categorisation.
                ISet<long> selectedNodeTagSet = new HashSet<long>(nodeTags.Select(nodeTag => nodeTag.SystemId));
                foreach (long l in categorisations)
                {
                    if (!selectedNodeTagSet.Contains(l))
                    {
                        list.Add(l);
                    }
                }

                // Deletions run before additions and both run before Commit, so an exception in
                // either loop leaves nothing committed.
                foreach (long l in list)
                {
                    cm.DeleteCategorisation(l, tag.SystemId);
                }

                foreach (NodeTag dataflowNodeTag in nodeTags)
                {
                    if (!categorisations.Contains(dataflowNodeTag.SystemId))
                    {
                        // The new categorisation is ordered after the existing ones: with a
                        // current maximum of 3 it gets order 4.
                        long maxOrder = cm.GetCategorisationMaxOrder(dataflowNodeTag.SystemId);
                        maxOrder++;
                        // The root of the selected node's tree is passed as the category scheme
                        // tag.
                        NodeTag categorySchemeTag = dataflowNodeTag.GetRoot();
                        ICategorisationObject categorisation = _categorisationFromNodeTagBuilder.Build(tag, dataflowNodeTag, categorySchemeTag);
                        cm.AddCategorisation(categorisation, dataflowNodeTag.SystemId, tag.SystemId, maxOrder);
                    }                    
                }
                dbTransactionState.Commit();
                
            }
        }


        /// <summary>
        /// Fills the leaf artefacts.
        /// </summary>
        /// <param name="toBeDeletedContainer">The existing leaf artefacts.</param>
        /// <param name="maintainables">The maintainables to check for leaf artefacts (orphan dependencies).</param>
        /// <param name="knownParent">The known parent.</param>
        private void FillLeafArtefacts(IMutableObjects toBeDeletedContainer, IEnumerable<IMaintainableMutableObject> maintainables, IStructureReference knownParent)
        {
            foreach (IMaintainableMutableObject maintainable in maintainables)
            {
                // Zero means no structure other than knownParent references the maintainable, so
                // it is orphaned once knownParent is gone.
                if (this.GetNumberOfParents(maintainable, knownParent) == 0)
                {
                    toBeDeletedContainer.AddIdentifiable(maintainable);
                }
            }
        }

        /// <summary>
        /// Gets the number of parents that the <paramref name="maintainable"/> has.
        /// Does not count the <paramref name="knownParent"/>
        /// </summary>
        /// <param name="maintainable">The maintainable.</param>
        /// <param name="knownParent">The known parent.</param>
        /// <returns>number of parents that the <paramref name="maintainable"/> has.</returns>
        private int GetNumberOfParents(IMaintainableMutableObject maintainable, IStructureReference knownParent)
        {
            // Only references equal to knownParent are skipped. Every other referencing structure
            // counts, including ones scheduled for deletion in the same call.
            return _crossReferenceRetrieval.GetCrossReferencingStructures(maintainable, true).Count(o => !o.AsReference().Equals(knownParent));
        }
    }
}

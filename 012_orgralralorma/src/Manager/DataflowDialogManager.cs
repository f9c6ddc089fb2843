/*
 * Checks whether a dataflow reference is already stored, and inserts and updates dataflows in the
 * mapping store. Save runs in one transaction, tracked by a DbTransactionState. It reads the
 * highest categorisation order under the parent category. InsertDataflow then stores the dataflow
 * and, when a category id is given, a categorisation pointing at it, using that order. Update
 * rewrites the localised names and, when asked, marks the artefact final, also inside a single
 * transaction.
 */
using System.Data.Common;
using Ralralor.Sri.MappingStore.Store.Builder;
using Ralralor.Sri.MappingStore.Store.Engine;
using Ralralor.Sri.MappingStore.Store.Engine.Update;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using org.ralralor.ma.gui.userControls.structure.Tree;
using org.ralralor.ma.Model;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
using Ralralor.Sri.MappingStore.Store.Model;

namespace org.ralralor.ma.Manager
{
    /// <summary>
    /// Stores new dataflows together with a categorisation that links each one to its category, if
    /// given, and updates names and the final flag.
    /// </summary>
    public class DataflowDialogManager
    {
        private readonly CategorisationBuilder _categorisationBuilder;

        private readonly CategorisationManager _categorisationManager;

        private readonly DataflowImportEngine _dataflowImportEngine;

        private readonly MaintainableRefRetrieverEngine _maintainableRefRetriever;

        /// <summary>
        /// Used only to open connections; per-transaction Database copies are built from it in Save
        /// and Update.
        /// </summary>
        private readonly Ralralor.Sri.MappingStoreRetrieval.Manager.Database _mappingStoreDatabase;

        public DataflowDialogManager()
        {
            PluginManager pluginManager = new PluginManager();
            _maintainableRefRetriever = pluginManager.GetInstance<MaintainableRefRetrieverEngine>();
            _mappingStoreDatabase = pluginManager.GetInstance<Ralralor.Sri.MappingStoreRetrieval.Manager.Database>();
            _categorisationManager = new CategorisationManager(_mappingStoreDatabase);
            _dataflowImportEngine = new DataflowImportEngine(_mappingStoreDatabase);
            _categorisationBuilder = new CategorisationBuilder();
        }

        public bool IsUnique(IMaintainableRefObject maintainableRef)
        {
            // Unique when the retriever returns a value below 1 for the reference as a Dataflow.
            return _maintainableRefRetriever.Retrieve(new StructureReferenceImpl(maintainableRef, SdmxStructureEnumType.Dataflow)) < 1;
        }

        public NodeTag Save(DataflowVo dataflow)
        {
            using (DbConnection connection = _mappingStoreDatabase.CreateConnection())
            {
                connection.Open();
                using (DbTransaction transaction = connection.BeginTransaction())
                using (var engineState = new DbTransactionState(transaction, this._mappingStoreDatabase))
                {
                    // Bound to the open transaction so the order query runs on the same connection
                    // as the inserts that follow.
                    Ralralor.Sri.MappingStoreRetrieval.Manager.Database database = new Ralralor.Sri.MappingStoreRetrieval.Manager.Database(_mappingStoreDatabase, transaction);
                    // The order is read before the insert and handed to the categorisation.
                    long neworder = _categorisationManager.GetCategorisationMaxOrder(dataflow.ParentCategorySysId, database);

                    var artefact = InsertDataflow(engineState, dataflow.MutableObject.ImmutableInstance, neworder, dataflow.CategorySchemeSysId, dataflow.CategoryId, dataflow.ParentCategorySysId);
                    // The primary key comes from the import status that the insert returns, and is
                    // written back onto the view object.
                    dataflow.SysId = artefact.PrimaryKeyValue;
                    // Commits through the same state object the inserts used; if anything throws
                    // before this point, the work stays uncommitted.
                    engineState.Commit();

                    return new NodeTag
                    {
                        NodeType = CategoryTreeNodeType.Dataflow,
                        Id = dataflow.MutableObject.Id,
                        SdmxObject = dataflow.MutableObject,
                        SystemId = dataflow.SysId,
                    };
                }
            }
        }

        public void Update(DataflowVo dataflow, bool isFinalChecked)
        {
            var dataflowMut = dataflow.MutableObject;
            using (DbConnection connection = _mappingStoreDatabase.CreateConnection())
            {
                connection.Open();
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    Ralralor.Sri.MappingStoreRetrieval.Manager.Database mappingStoreDatabase = new Ralralor.Sri.MappingStoreRetrieval.Manager.Database(_mappingStoreDatabase, transaction);
                    var engine = new UpdateLocalisedStringEngine(mappingStoreDatabase);
                    // Localised names are always rewritten; the final flag is touched only when
                    // isFinalChecked is true.
                    engine.Update(dataflowMut, dataflow.SysId);
                    // The flag is only ever set to 1 here; an unchecked box leaves IS_FINAL as it
                    // is.
                    if (isFinalChecked)
                    {
                        // The artId parameter is substituted for the {0} placeholder, so the id
                        // goes in as a bound Int64 value, not as literal text.
                        var inParameter = mappingStoreDatabase.CreateInParameter("artId", System.Data.DbType.Int64, dataflow.SysId);
                        using (DbCommand command = mappingStoreDatabase.GetSqlStringCommandFormat("UPDATE ARTEFACT SET IS_FINAL = 1 WHERE ART_ID = {0}", inParameter))
                        {
                            command.ExecuteNonQuery();
                        }
                    }

                    // Committed only after both the name update and the optional flag update have
                    // run.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Inserts the dataflow.
        /// </summary>
        /// <param name="state">The transaction state.</param>
        /// <param name="immutableInstance">The dataflow.</param>
        /// <param name="neworder">The neworder.</param>
        /// <param name="categorySchemeSysId">The category scheme system id.</param>
        /// <param name="categoryId">The category id.</param>
        /// <param name="categorySysId">The category system id.</param>
        private ArtefactImportStatus InsertDataflow(DbTransactionState state, IDataflowObject immutableInstance, long neworder, long categorySchemeSysId, string categoryId, long categorySysId)
        {
            // The dataflow is inserted first because the categorisation needs its primary key.
            var artefact = this._dataflowImportEngine.Insert(state, immutableInstance);
            // A dataflow created for an imported DSD has no category: it stays uncategorised.
            if (categoryId == null)
            {
                return artefact;
            }

            // Looks up the category scheme by its system id to get the agency, id and version for
            // the category reference.
            var mar = this._maintainableRefRetriever.Retrieve(categorySchemeSysId);
            // Refers to the category as an item of that scheme, with categoryId as its only
            // identifier.
            var parenMar = new StructureReferenceImpl(mar.AgencyId, mar.MaintainableId, mar.Version, SdmxStructureEnumType.Category, new[] { categoryId });
            var structureReference = immutableInstance.AsReference;
            // Links the category reference to the dataflow's own reference.
            var categorisation = this._categorisationBuilder.Build(parenMar, structureReference);
            // Stored in the same transaction state, with the category's system id, the new
            // dataflow key and the order read by Save.
            _categorisationManager.AddCategorisation(state, categorisation, categorySysId, artefact.PrimaryKeyValue, neworder);
            return artefact;
        }
    }
}

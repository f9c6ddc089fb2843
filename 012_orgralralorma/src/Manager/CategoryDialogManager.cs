/*
 * Creates categories inside a category scheme in the mapping store, renames them, and checks
 * whether a category id is already taken. Save opens its own connection and transaction. It
 * inserts the category row through AddCategory, writes the localised names and reads the order,
 * all through one transaction-bound Database, then commits. It writes the new system id and order
 * back onto the CategoryVo and returns a NodeTag for the tree. UpdateCategoryText rewrites only
 * the localised strings of a category whose SysId is already known. IsUnique checks a generated
 * URN against a URN-to-system-id map that is fetched once per instance and then reused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Ralralor.Quavevio.DataRetriever.Model;
using Ralralor.Sdmxsource.Extension.Engine;
using Ralralor.Sdmxsource.Extension.Model;
using Ralralor.Sri.MappingStore.Store.Engine;
using Ralralor.Sri.MappingStore.Store.Engine.Update;
using Ralralor.Sri.MappingStoreRetrieval;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Model;
using Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure;
using org.ralralor.ma.gui.userControls.structure.Tree;
using org.ralralor.ma.Model;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Util.Extensions;

namespace org.ralralor.ma.Manager
{
    public class CategoryDialogManager
    {
        private readonly MaintainableRefRetrieverEngine _maintainableRefRetriever;
        private readonly Database _mappingStoreDatabase;
        /// <summary>
        /// Static, so every instance shares the one set created in the static constructor;
        /// AddCategory reads its InsertCategory procedure.
        /// </summary>
        private static readonly StoredProcedures _storedProcedures;
        /// <summary>
        /// Stays null until the first IsUnique call fills it with the category URNs known at that
        /// moment; later calls on the same instance reuse it without asking the store again.
        /// </summary>
        private IDictionary<string, long> _retrievesUrnToSysIdMap;

        /// <summary>
        /// Initializes static members of the <see cref="CategoryDialogManager"/> class.
        /// </summary>
        static CategoryDialogManager()
        {
            _storedProcedures = new StoredProcedures();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryDialogManager"/> class.
        /// </summary>
        public CategoryDialogManager()
        {
            PluginManager pluginManager = new PluginManager();
            // Both dependencies are resolved from the PluginManager container, not created here.
            _maintainableRefRetriever = pluginManager.GetInstance<MaintainableRefRetrieverEngine>();
            _mappingStoreDatabase = pluginManager.GetInstance<Database>();
        }

        public bool IsUnique(IStructureReference categorySchemeReference, string text)
        {
            // The Category type is used both to fetch the URN map and to build the candidate URN,
            // so the two compare like with like.
            var sdmxStructureType = SdmxStructureType.GetFromEnum(SdmxStructureEnumType.Category);
            if (_retrievesUrnToSysIdMap == null)
            {
                // caching is required because item count is very large
                _retrievesUrnToSysIdMap = _maintainableRefRetriever.RetrievesUrnToSysIdMap(sdmxStructureType);
            }

            // Builds the URN of a category with id text in the referenced scheme; for example,
            // agency A, scheme S, version 1.0 and text X give the URN of category X in A:S(1.0).
            // The result is true when that URN is absent from the map.
            return !_retrievesUrnToSysIdMap.ContainsKey(
                sdmxStructureType.GenerateUrn(categorySchemeReference.AgencyId, categorySchemeReference.MaintainableId, categorySchemeReference.Version, text).ToString());
        }

        public NodeTag Save(CategoryVo category)
        {
            var categoryMut = category.MutableObject;
            using (DbConnection connection = _mappingStoreDatabase.CreateConnection())
            {
                connection.Open();
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    // Wraps the transaction so that the insert, the localised-string update and
                    // the order query all run inside the same transaction.
                    Database mappingStoreDatabase = new Database(_mappingStoreDatabase, transaction);
                    CategorisationManager manager = new CategorisationManager(mappingStoreDatabase);
                    // A ParentCategorySysId below 1 makes AddCategory insert a root category under
                    // the scheme. Otherwise the new category goes under that parent.
                    long catId = AddCategory(mappingStoreDatabase, category.CategorySchemeSysId, category.ParentCategorySysId, categoryMut.Id);
                    var engine = new UpdateLocalisedStringEngine(mappingStoreDatabase);
                    // Names are written after the insert because they are keyed by the new catId.
                    engine.Update(categoryMut, catId);
                    category.SysId = catId;
                    // update order
                    long neworder;
                    // The same parent test as in AddCategory picks the order source: child order
                    // under a parent, root order otherwise.
                    if (category.ParentCategorySysId > 0)
                    {
                        neworder = manager.GetCategoryChildrenMaxOrder(catId);
                    }
                    else
                    {
                        neworder = manager.GetRootCategoryMaxOrder(catId);
                    }

                    long order = Convert.IsDBNull(neworder) ? 1 : Convert.ToInt64(neworder);
                    category.CategoryOrder = order;
                    // Nothing is committed until every step has succeeded; if any step throws, the
                    // transaction is disposed uncommitted and the insert is rolled back.
                    transaction.Commit();
                }
            }

            // Built after the commit, so SystemId carries the id returned by the stored procedure.
            return new NodeTag
            {
                Id = categoryMut.Id,
                SystemId = category.SysId,
                SdmxObject = categoryMut,
                NodeType = CategoryTreeNodeType.Category
            };
        }

        /// <summary>
        /// Requires category.SysId to be set already, by Save or by loading; the localised strings
        /// for that id are replaced in a transaction of their own.
        /// </summary>
        public void UpdateCategoryText(CategoryVo category)
        {
            var categoryMut = category.MutableObject;

            using (DbConnection connection = _mappingStoreDatabase.CreateConnection())
            {
                connection.Open();
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    Database mappingStoreDatabase = new Database(_mappingStoreDatabase, transaction);
                    var engine = new UpdateLocalisedStringEngine(mappingStoreDatabase);
                    engine.Update(categoryMut, category.SysId);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Adds the category.
        /// </summary>
        /// <param name="catSchID"> The cat sch id.</param>
        /// <param name="catID"> The cat id.</param>
        /// <param name="database"></param>
        /// <param name="categoryId"> The category id.</param>
        private static long AddCategory(Database database, long catSchID, long catID, string categoryId)
        {
            InsertCategory insertCategory = _storedProcedures.InsertCategory;
            using (DbCommand command = insertCategory.CreateCommand(database))
            {
                DbParameter schemeSysIdParameter = insertCategory.CreateSchemeIdParameter(command);
                DbParameter catIDParameterIn = insertCategory.CreateParentItemIdParameter(command);
                // For a root category (catID below 1) only the scheme id is assigned and the
                // parent parameter is left without a value.
                if (catID < 1)
                {
                    schemeSysIdParameter.Value = catSchID;
                }
                else
                {
                    catIDParameterIn.Value = catID;
                    schemeSysIdParameter.Value = catSchID;
                }

                DbParameter categoryIdParameter = insertCategory.CreateIdParameter(command);
                categoryIdParameter.Value = categoryId;
                // The output parameter receives the new category's system id once the command has
                // run.
                DbParameter catIDParameter = insertCategory.CreateOutputParameter(command);

                command.ExecuteNonQuery();

                // A long or, where the store uses sequences, a decimal; DBNull throws
                // InvalidCastException.
                return Convert.ToInt64(catIDParameter.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}

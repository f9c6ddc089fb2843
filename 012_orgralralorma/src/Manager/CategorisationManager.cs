using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStore.Store.Builder;
using Ralralor.Sri.MappingStore.Store.Extension;
using Ralralor.Sri.MappingStore.Store.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using org.ralralor.ma.gui.userControls.structure.Tree;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.CategoryScheme;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;

namespace org.ralralor.ma.Manager
{
    /// <summary>
    /// Category schemes, categories and categorisations in the mapping store: their place in the
    /// category tree and their order. An order is an annotation of type Order whose TITLE holds the
    /// number; category schemes and categorisations (artefacts) keep it in ARTEFACT_ANNOTATION,
    /// categories (items) in ITEM_ANNOTATION. All statements run on the given database, so inside
    /// its transaction if it has one.
    /// </summary>
    public class CategorisationManager
    {
        private const string ArtefactOrders = "ARTEFACT_ANNOTATION L ON L.ANN_ID = A.ANN_ID INNER JOIN ";

        private const string ItemOrders = "ITEM_ANNOTATION L ON L.ANN_ID = A.ANN_ID INNER JOIN ";

        private const string IsOrder = " WHERE A.TYPE IN ('Order', 'SysOrderRecord')";

        private readonly Database _database;

        public CategorisationManager(Database database)
        {
            this._database = database;
        }

        /// <summary>The highest order of the category schemes, 0 when none has one.</summary>
        public long GetCategorySchemeMaxOrder()
        {
            return this.MaxOrder(ArtefactOrders + "CATEGORY_SCHEME E ON E.CAT_SCH_ID = L.ART_ID" + IsOrder, null);
        }

        /// <summary>
        /// Gives the top-level category <paramref name="categoryId"/> the order after its siblings and
        /// returns that order.
        /// </summary>
        public long GetRootCategoryMaxOrder(long categoryId)
        {
            return this.SetNextCategoryOrder(categoryId, "E.PARENT_CAT_ID IS NULL AND E.CAT_SCH_ID = (SELECT CAT_SCH_ID FROM CATEGORY WHERE CAT_ID = @categoryId)");
        }

        /// <summary>
        /// Gives the child category <paramref name="categoryId"/> the order after its siblings and
        /// returns that order.
        /// </summary>
        public long GetCategoryChildrenMaxOrder(long categoryId)
        {
            return this.SetNextCategoryOrder(categoryId, "E.PARENT_CAT_ID = (SELECT PARENT_CAT_ID FROM CATEGORY WHERE CAT_ID = @categoryId)");
        }

        /// <summary>The highest order of the categorisations in the category, 0 when none has one.</summary>
        public long GetCategorisationMaxOrder(long categoryId)
        {
            return this.MaxOrder(ArtefactOrders + "CATEGORISATION E ON E.CATN_ID = L.ART_ID" + IsOrder + " AND E.CAT_ID = @categoryId", new { categoryId });
        }

        /// <summary>As <see cref="GetCategorisationMaxOrder(long)"/>, read through <paramref name="database"/>.</summary>
        public long GetCategorisationMaxOrder(long categoryId, Database database)
        {
            return new CategorisationManager(database).GetCategorisationMaxOrder(categoryId);
        }

        /// <summary>The number of categories the dataflow is categorised under.</summary>
        public int NumberOfCategorisation(long dataflowSysId)
        {
            return this._database.ExecuteScalar<int>("SELECT COUNT(*) FROM CATEGORISATION WHERE ART_ID = @dataflowSysId", new { dataflowSysId });
        }

        /// <summary>The CAT_IDs of the categories the dataflow is categorised under.</summary>
        public ICollection<long> GetCategories(long dataflowSysId)
        {
            return this._database.Query("SELECT CAT_ID FROM CATEGORISATION WHERE ART_ID = @dataflowSysId", new { dataflowSysId })
                .Select(row => (long)row.CAT_ID).ToList();
        }

        /// <summary>The URN of every category (with the ids of its parents), by CAT_ID.</summary>
        public IDictionary<long, string> GetCategoryUrnMap()
        {
            var categories = this._database.Query(
                "SELECT C.CAT_ID, C.PARENT_CAT_ID, I.ID, A.ID AS SCHEME_ID, A.AGENCY, A.VERSION FROM CATEGORY C "
                + "INNER JOIN ITEM I ON I.ITEM_ID = C.CAT_ID INNER JOIN ARTEFACT_VIEW A ON A.ART_ID = C.CAT_SCH_ID").ToDictionary(row => (long)row.CAT_ID);
            var categoryType = SdmxStructureType.GetFromEnum(SdmxStructureEnumType.Category);
            var urns = new Dictionary<long, string>();
            foreach (var pair in categories)
            {
                var path = new List<string>();
                for (var category = pair.Value; category != null; category = category.PARENT_CAT_ID == null ? null : categories[(long)category.PARENT_CAT_ID])
                {
                    path.Insert(0, (string)category.ID);
                }

                urns.Add(pair.Key, categoryType.GenerateUrn((string)pair.Value.AGENCY, (string)pair.Value.SCHEME_ID, (string)pair.Value.VERSION, path.ToArray()).ToString());
            }

            return urns;
        }

        /// <summary>The URN of every category scheme, by CAT_SCH_ID.</summary>
        public IDictionary<long, string> GetCategorySchemeUrnMap()
        {
            return this.GetUrns("CATEGORY_SCHEME E ON E.CAT_SCH_ID = A.ART_ID", SdmxStructureEnumType.CategoryScheme)
                .ToDictionary(pair => pair.Value, pair => pair.Key);
        }

        /// <summary>The DF_ID of every dataflow, by URN.</summary>
        public IEnumerable<KeyValuePair<string, long>> GetDataflowUrnMap()
        {
            return this.GetUrns("DATAFLOW E ON E.DF_ID = A.ART_ID", SdmxStructureEnumType.Dataflow);
        }

        /// <summary>The mapping sets that dataflows use, each with the URN of its dataflow.</summary>
        public IEnumerable<MappingSetObject> GetMappingSetEntities()
        {
            var dataflowType = SdmxStructureType.GetFromEnum(SdmxStructureEnumType.Dataflow);
            return this._database.Query(
                    "SELECT M.MAP_SET_ID, M.ID AS MAPPING_SET, M.DESCRIPTION, A.ID, A.AGENCY, A.VERSION FROM MAPPING_SET M "
                    + "INNER JOIN DATAFLOW D ON D.MAP_SET_ID = M.MAP_SET_ID INNER JOIN ARTEFACT_VIEW A ON A.ART_ID = D.DF_ID")
                .Select(row => new MappingSetObject(
                    (long)row.MAP_SET_ID, (string)row.MAPPING_SET, (string)row.DESCRIPTION, dataflowType.GenerateUrn((string)row.AGENCY, (string)row.ID, (string)row.VERSION)))
                .ToList();
        }

        /// <summary>As <see cref="AddCategorisation(ICategorisationObject, long, long, long)"/>, in the transaction of <paramref name="state"/>.</summary>
        public void AddCategorisation(DbTransactionState state, ICategorisationObject categorisation, long categorySysId, long artefactSysId, long order)
        {
            new CategorisationManager(state.Database).AddCategorisation(categorisation, categorySysId, artefactSysId, order);
        }

        /// <summary>
        /// Stores the categorisation of the artefact <paramref name="artefactSysId"/> under the
        /// category <paramref name="categorySysId"/>, with its names and the given order.
        /// </summary>
        public void AddCategorisation(ICategorisationObject categorisation, long categorySysId, long artefactSysId, long order)
        {
            this.Execute("INSERT INTO ARTEFACT (ID, VERSION, AGENCY) VALUES ({0}, {1}, {2})", categorisation.Id, categorisation.Version, categorisation.AgencyId);
            long categorisationId = this._database.ExecuteScalar<long>("SELECT MAX(ART_ID) FROM ARTEFACT");
            this.Execute("INSERT INTO CATEGORISATION (CATN_ID, ART_ID, CAT_ID) VALUES ({0}, {1}, {2})", categorisationId, artefactSysId, categorySysId);
            foreach (var name in categorisation.MutableInstance.Names)
            {
                this.Execute("INSERT INTO LOCALISED_STRING (TYPE, LANGUAGE, TEXT, ART_ID) VALUES ('Name', {0}, {1}, {2})", name.Locale, name.Value, categorisationId);
            }

            this.SetOrder("ARTEFACT_ANNOTATION", "ART_ID", categorisationId, order);
        }

        /// <summary>
        /// Categorises the dataflow of <paramref name="dataflowTag"/> under <paramref name="categoryTag"/>
        /// (of the scheme <paramref name="categorySchemeTag"/>) after its categorisations there. With
        /// <paramref name="removeOld"/> the categorisation under <paramref name="oldCategoryId"/> is
        /// removed first. A null category only removes.
        /// </summary>
        public void AddDataFlowUnderCategory(long oldCategoryId, NodeTag dataflowTag, NodeTag categoryTag, NodeTag categorySchemeTag, bool removeOld)
        {
            if (removeOld && oldCategoryId > 0)
            {
                this.DeleteCategorisation(oldCategoryId, dataflowTag.SystemId);
            }

            if (categoryTag != null)
            {
                var scheme = (IMaintainableMutableObject)categorySchemeTag.SdmxObject;
                var category = new StructureReferenceImpl(scheme.AgencyId, scheme.Id, scheme.Version, SdmxStructureEnumType.Category, categoryTag.Id);
                var categorisation = new CategorisationBuilder().Build(category, ((IMaintainableMutableObject)dataflowTag.SdmxObject).AsReference());
                this.AddCategorisation(categorisation, categoryTag.SystemId, dataflowTag.SystemId, this.GetCategorisationMaxOrder(categoryTag.SystemId) + 1);
            }
        }

        /// <summary>Removes every categorisation of the dataflow.</summary>
        public void DeleteCategorisation(long dataflowSysId)
        {
            this.DeleteArtefacts("SELECT CATN_ID AS ID FROM CATEGORISATION WHERE ART_ID = @dataflowSysId", new { dataflowSysId });
        }

        /// <summary>Removes the categorisation of the dataflow under the category.</summary>
        public void DeleteCategorisation(long categorySysId, long dataflowSysId)
        {
            this.DeleteArtefacts("SELECT CATN_ID AS ID FROM CATEGORISATION WHERE CAT_ID = @categorySysId AND ART_ID = @dataflowSysId", new { categorySysId, dataflowSysId });
        }

        /// <summary>Deletes the item (e.g. a category) with its texts and annotations.</summary>
        public void DeleteItem(long itemSysId)
        {
            this.Execute("DELETE FROM ITEM WHERE ITEM_ID = {0}", itemSysId);
        }

        /// <summary>Deletes the artefact with its texts and annotations, and its categories when it is a category scheme.</summary>
        public void DeleteMaintainableArtefact(long artefactSysId)
        {
            foreach (var row in this._database.Query("SELECT CAT_ID FROM CATEGORY WHERE CAT_SCH_ID = @artefactSysId", new { artefactSysId }))
            {
                this.DeleteItem((long)row.CAT_ID);
            }

            this.Execute("DELETE FROM ARTEFACT WHERE ART_ID = {0}", artefactSysId);
        }

        /// <summary>Makes the category, with its descendants, a child of another category of the given scheme.</summary>
        public void MoveCategoryUnderCategory(long categorySysId, long categorySchemeSysId, long parentCategorySysId)
        {
            this.MoveCategory(categorySysId, categorySchemeSysId, parentCategorySysId);
        }

        /// <summary>Makes the category, with its descendants, a top-level category of the scheme.</summary>
        public void MoveCategoryUnderCategoryScheme(long categorySysId, long categorySchemeSysId)
        {
            this.MoveCategory(categorySysId, categorySchemeSysId, null);
        }

        /// <summary>Sets the orders of categories, given by CAT_ID.</summary>
        public void ChangeCategoryOrdersInDB(Dictionary<long, long> idsAndOrders)
        {
            foreach (var pair in idsAndOrders)
            {
                this.SetOrder("ITEM_ANNOTATION", "ITEM_ID", pair.Key, pair.Value);
            }
        }

        /// <summary>Sets the orders of category schemes, given by CAT_SCH_ID.</summary>
        public void ChangeCategorySchemeOrdersInDB(Dictionary<long, long> idsAndOrders)
        {
            foreach (var pair in idsAndOrders)
            {
                this.SetOrder("ARTEFACT_ANNOTATION", "ART_ID", pair.Key, pair.Value);
            }
        }

        /// <summary>Sets the orders of the dataflows, given by DF_ID, within the category.</summary>
        public void ChangeDataflowOrdersInDB(Dictionary<long, long> idsAndOrders, long categorySysId)
        {
            foreach (var pair in idsAndOrders)
            {
                var categorisations = this._database.Query(
                    "SELECT CATN_ID FROM CATEGORISATION WHERE ART_ID = @dataflowSysId AND CAT_ID = @categorySysId", new { dataflowSysId = pair.Key, categorySysId });
                foreach (var row in categorisations)
                {
                    this.SetOrder("ARTEFACT_ANNOTATION", "ART_ID", (long)row.CATN_ID, pair.Value);
                }
            }
        }

        private IEnumerable<KeyValuePair<string, long>> GetUrns(string join, SdmxStructureEnumType structureType)
        {
            var type = SdmxStructureType.GetFromEnum(structureType);
            return this._database.Query("SELECT A.ART_ID, A.ID, A.AGENCY, A.VERSION FROM ARTEFACT_VIEW A INNER JOIN " + join)
                .Select(row => new KeyValuePair<string, long>(type.GenerateUrn((string)row.AGENCY, (string)row.ID, (string)row.VERSION).ToString(), (long)row.ART_ID))
                .ToList();
        }

        private void MoveCategory(long categorySysId, long categorySchemeSysId, long? parentCategorySysId)
        {
            this.Execute("UPDATE CATEGORY SET PARENT_CAT_ID = {0}, CAT_SCH_ID = {1} WHERE CAT_ID = {2}", parentCategorySysId, categorySchemeSysId, categorySysId);
            var children = this._database.Query("SELECT CAT_ID FROM CATEGORY WHERE PARENT_CAT_ID = @categorySysId", new { categorySysId });
            foreach (var row in children)
            {
                this.MoveCategory((long)row.CAT_ID, categorySchemeSysId, categorySysId);
            }
        }

        private void DeleteArtefacts(string idQuery, object parameters)
        {
            foreach (var row in this._database.Query(idQuery, parameters))
            {
                this.DeleteMaintainableArtefact((long)row.ID);
            }
        }

        private long SetNextCategoryOrder(long categoryId, string siblings)
        {
            long order = this.MaxOrder(ItemOrders + "CATEGORY E ON E.CAT_ID = L.ITEM_ID" + IsOrder + " AND E.CAT_ID <> @categoryId AND " + siblings, new { categoryId }) + 1;
            this.SetOrder("ITEM_ANNOTATION", "ITEM_ID", categoryId, order);
            return order;
        }

        /// <summary>The highest number among the order annotations that the rest of the query selects.</summary>
        private long MaxOrder(string joinsAndWhere, object parameters)
        {
            long order;
            return this._database.Query("SELECT A.TITLE FROM ANNOTATION A INNER JOIN " + joinsAndWhere, parameters)
                .Select(row => long.TryParse((string)row.TITLE, NumberStyles.Integer, CultureInfo.InvariantCulture, out order) ? order : 0)
                .DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// Sets the Order annotation of the entity <paramref name="sysId"/> whose annotations are linked
        /// in <paramref name="linkTable"/> by <paramref name="keyColumn"/>, adding it when missing.
        /// </summary>
        private void SetOrder(string linkTable, string keyColumn, long sysId, long order)
        {
            string value = order.ToString(CultureInfo.InvariantCulture);
            string update = "UPDATE ANNOTATION SET TITLE = {0} WHERE TYPE = 'Order' AND ANN_ID IN (SELECT ANN_ID FROM " + linkTable + " WHERE " + keyColumn + " = {1})";
            if (this.Execute(update, value, sysId) == 0)
            {
                this.Execute("INSERT INTO ANNOTATION (TYPE, TITLE) VALUES ('Order', {0})", value);
                long annotationId = this._database.ExecuteScalar<long>("SELECT MAX(ANN_ID) FROM ANNOTATION");
                this.Execute("INSERT INTO " + linkTable + " (" + keyColumn + ", ANN_ID) VALUES ({0}, {1})", sysId, annotationId);
            }
        }

        /// <summary>Runs the statement with the values as parameters {0}, {1}, ...; strings are text, the rest (null too) numbers.</summary>
        private int Execute(string sqlFormat, params object[] values)
        {
            return this._database.ExecuteNonQueryFormat(
                sqlFormat,
                values.Select((value, i) => this._database.CreateInParameter("p" + i, value is string ? DbType.String : DbType.Int64, value)).ToArray());
        }
    }
}

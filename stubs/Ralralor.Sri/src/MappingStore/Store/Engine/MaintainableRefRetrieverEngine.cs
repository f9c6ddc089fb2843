// Stand-in for the maker's mapping-store library: artefact and item references to and from system ids.
using System;
using System.Collections.Generic;
using System.Linq;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
using Ralralor.Sri.MappingStore.Store.Extension;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStore.Store.Engine
{
    /// <summary>
    /// Finds the system ids (ARTEFACT.ART_ID, ITEM.ITEM_ID) of references and the references of system ids.
    /// </summary>
    public class MaintainableRefRetrieverEngine
    {
        private static readonly IDictionary<SdmxStructureEnumType, SdmxStructureEnumType> ItemSchemes = new Dictionary<SdmxStructureEnumType, SdmxStructureEnumType>
        {
            { SdmxStructureEnumType.Code, SdmxStructureEnumType.CodeList },
            { SdmxStructureEnumType.Concept, SdmxStructureEnumType.ConceptScheme },
            { SdmxStructureEnumType.Category, SdmxStructureEnumType.CategoryScheme }
        };

        private readonly Database _database;

        public MaintainableRefRetrieverEngine(Database database)
        {
            this._database = database;
        }

        /// <summary>
        /// The system id of the referenced maintainable (the highest version when the reference has
        /// none), or 0 when the store lacks it. A reference to an item gives its scheme's id.
        /// </summary>
        public long Retrieve(IStructureReference reference)
        {
            return this._database.FindArtefacts(reference.MaintainableStructureEnumType.EnumType, reference, true).Select(r => (long)r.ART_ID).FirstOrDefault();
        }

        /// <summary>Agency, id and version of the artefact, or null when the store lacks it.</summary>
        public IMaintainableRefObject Retrieve(long sysId)
        {
            var row = this._database.Query("SELECT ID, AGENCY, VERSION FROM ARTEFACT WHERE ART_ID = @sysId", new { sysId }).FirstOrDefault();
            return row == null ? null : new MaintainableRefObjectImpl((string)row.AGENCY, (string)row.ID, (string)row.VERSION);
        }

        /// <summary>
        /// The URN of every stored artefact or item (code, concept, category) of the type, with its
        /// system id. A category's URN holds the ids of its parents.
        /// </summary>
        public IDictionary<string, long> RetrievesUrnToSysIdMap(SdmxStructureType structureType)
        {
            var map = new Dictionary<string, long>(StringComparer.Ordinal);
            SdmxStructureEnumType schemeType;
            if (!ItemSchemes.TryGetValue(structureType.EnumType, out schemeType))
            {
                foreach (var row in this._database.FindArtefacts(structureType.EnumType, new MaintainableRefObjectImpl(), false))
                {
                    map[structureType.GenerateUrn((string)row.AGENCY, (string)row.ID, (string)row.VERSION).ToString()] = (long)row.ART_ID;
                }

                return map;
            }

            var items = this._database.Query(string.Format(
                "SELECT X.{1} AS SYS_ID, X.{3} AS PARENT, I.ID, A.ID AS SCHEME, A.AGENCY, A.VERSION FROM {0} X INNER JOIN ITEM I ON I.ITEM_ID = X.{1} INNER JOIN ARTEFACT A ON A.ART_ID = X.{2}",
                StoreSql.Items[schemeType])).ToDictionary(r => (long)r.SYS_ID);
            foreach (var item in items.Values)
            {
                var ids = new List<string> { (string)item.ID };
                for (var parent = (long?)item.PARENT; parent != null && schemeType == SdmxStructureEnumType.CategoryScheme; parent = (long?)items[parent.Value].PARENT)
                {
                    ids.Insert(0, (string)items[parent.Value].ID);
                }

                map[structureType.GenerateUrn((string)item.AGENCY, (string)item.SCHEME, (string)item.VERSION, ids.ToArray()).ToString()] = (long)item.SYS_ID;
            }

            return map;
        }

        /// <summary>
        /// The system id of the referenced code, concept or category (whose full id holds the ids of
        /// its parents), or 0 when the store lacks it.
        /// </summary>
        internal long RetrieveItem(IStructureReference reference)
        {
            var schemeType = reference.MaintainableStructureEnumType.EnumType;
            var schemeId = this.Retrieve(reference);
            if (schemeId < 1 || reference.FullId == null || !StoreSql.Items.ContainsKey(schemeType))
            {
                return 0;
            }

            var nested = schemeType == SdmxStructureEnumType.CategoryScheme;
            long? itemId = null;
            foreach (var id in nested ? reference.FullId.Split('.') : new[] { reference.FullId })
            {
                var sql = string.Format("SELECT X.{1} FROM {0} X INNER JOIN ITEM I ON I.ITEM_ID = X.{1} WHERE X.{2} = @schemeId AND I.ID = @id", StoreSql.Items[schemeType])
                    + (!nested ? string.Empty : itemId == null ? " AND X.PARENT_CAT_ID IS NULL" : " AND X.PARENT_CAT_ID = @itemId");
                itemId = this._database.ExecuteScalar<long?>(sql, new { schemeId, id, itemId });
                if (itemId == null)
                {
                    return 0;
                }
            }

            return itemId.Value;
        }
    }
}

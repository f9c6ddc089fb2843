// Stand-in for the maker's mapping-store library: where the store keeps each structure type, and the SQL that the structure engines share.
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
using Ralralor.Sdmxsource.Extension.Constant;
using Ralralor.Sri.MappingStore.Store.Extension;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStore.Store.Engine
{
    /// <summary>
    /// The structure tables and the statements on artefacts, texts and annotations. Names and
    /// descriptions are LOCALISED_STRING rows of TYPE Name or Description; annotations are ANNOTATION
    /// rows (texts in ANNOTATION_TEXT) linked by ARTEFACT_, ITEM_, COMPONENT_ or GROUP_ANNOTATION.
    /// </summary>
    internal static class StoreSql
    {
        /// <summary>The table of each maintainable type and its key, the ARTEFACT row's ART_ID.</summary>
        internal static readonly IDictionary<SdmxStructureEnumType, string[]> Maintainables = new Dictionary<SdmxStructureEnumType, string[]>
        {
            { SdmxStructureEnumType.CodeList, new[] { "CODELIST", "CL_ID" } },
            { SdmxStructureEnumType.ConceptScheme, new[] { "CONCEPT_SCHEME", "CON_SCH_ID" } },
            { SdmxStructureEnumType.HierarchicalCodelist, new[] { "HCL", "HCL_ID" } },
            { SdmxStructureEnumType.Dsd, new[] { "DSD", "DSD_ID" } },
            { SdmxStructureEnumType.Dataflow, new[] { "DATAFLOW", "DF_ID" } },
            { SdmxStructureEnumType.CategoryScheme, new[] { "CATEGORY_SCHEME", "CAT_SCH_ID" } },
            { SdmxStructureEnumType.Categorisation, new[] { "CATEGORISATION", "CATN_ID" } }
        };

        /// <summary>
        /// The item table of each item scheme type: table, key (the ITEM row's ITEM_ID), scheme and parent
        /// columns. The order of the items is that of their keys.
        /// </summary>
        internal static readonly IDictionary<SdmxStructureEnumType, string[]> Items = new Dictionary<SdmxStructureEnumType, string[]>
        {
            { SdmxStructureEnumType.CodeList, new[] { "DSD_CODE", "LCD_ID", "CL_ID", "PARENT_CODE_ID" } },
            { SdmxStructureEnumType.ConceptScheme, new[] { "CONCEPT", "CON_ID", "CON_SCH_ID", "PARENT_CON_ID" } },
            { SdmxStructureEnumType.CategoryScheme, new[] { "CATEGORY", "CAT_ID", "CAT_SCH_ID", "PARENT_CAT_ID" } }
        };

        internal static int Execute(this Database database, string sql, object param = null)
        {
            if (database.Transaction != null)
            {
                return database.Transaction.Connection.Execute(sql, param, database.Transaction);
            }

            using (var connection = database.CreateConnection())
            {
                connection.Open();
                return connection.Execute(sql, param);
            }
        }

        /// <summary>
        /// Inserts a row whose columns and values are the properties of <paramref name="row"/>; returns
        /// the new key in <paramref name="keyColumn"/>, if given.
        /// </summary>
        internal static long Insert(this Database database, string table, object row, string keyColumn = null)
        {
            var columns = row.GetType().GetProperties().Select(p => p.Name).ToList();
            var sql = "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", columns.Select(c => "@" + c)) + ")";
            if (keyColumn == null)
            {
                database.Execute(sql, row);
                return 0;
            }

            return database.ExecuteScalar<long>(sql + "; SELECT MAX(" + keyColumn + ") FROM " + table, row);
        }

        /// <summary>
        /// The ARTEFACT rows of the type matching the reference (null parts match anything), in the
        /// order stored; with <paramref name="latest"/> only the highest version of each agency and id.
        /// </summary>
        internal static IList<dynamic> FindArtefacts(this Database database, SdmxStructureEnumType type, IMaintainableRefObject reference, bool latest)
        {
            var table = Maintainables[type];
            var sql = "SELECT A.* FROM ARTEFACT A INNER JOIN " + table[0] + " T ON T." + table[1] + " = A.ART_ID WHERE 1 = 1"
                + (reference.AgencyId == null ? string.Empty : " AND A.AGENCY = @AgencyId")
                + (reference.MaintainableId == null ? string.Empty : " AND A.ID = @MaintainableId")
                + (reference.Version == null ? string.Empty : " AND A.VERSION = @Version") + " ORDER BY A.ART_ID";
            var rows = database.Query(sql, new { reference.AgencyId, reference.MaintainableId, reference.Version }).ToList();
            return latest
                ? rows.GroupBy(r => (string)r.AGENCY + ":" + (string)r.ID).Select(g => g.Aggregate((x, y) => CompareVersions((string)y.VERSION, (string)x.VERSION) > 0 ? y : x)).ToList()
                : rows;
        }

        /// <summary>The maintainable type of the artefact, null when it has none.</summary>
        internal static SdmxStructureEnumType? TypeOf(this Database database, long sysId)
        {
            var sql = string.Join(" UNION ", Maintainables.Select(p => "SELECT '" + p.Key + "' AS T FROM " + p.Value[0] + " WHERE " + p.Value[1] + " = @sysId"));
            var type = database.Query(sql, new { sysId }).Select(r => (string)r.T).FirstOrDefault();
            return type == null ? (SdmxStructureEnumType?)null : (SdmxStructureEnumType)Enum.Parse(typeof(SdmxStructureEnumType), type);
        }

        /// <summary>Compares versions part by part as numbers, e.g. 1.10 comes after 1.9.</summary>
        internal static int CompareVersions(string x, string y)
        {
            var left = x.Split('.');
            var right = y.Split('.');
            for (var i = 0; i < Math.Max(left.Length, right.Length); i++)
            {
                var compared = VersionPart(left, i).CompareTo(VersionPart(right, i));
                if (compared != 0)
                {
                    return compared;
                }
            }

            return 0;
        }

        /// <summary>Stores the names and descriptions of the artefact, item or hierarchy given by <paramref name="ownerColumn"/> (ART_ID, ITEM_ID or H_ID).</summary>
        internal static void InsertTexts(this Database database, string ownerColumn, long ownerId, INameableMutableObject nameable)
        {
            var texts = nameable.Names.Select(t => new { type = "Name", t.Locale, t.Value, ownerId })
                .Concat(nameable.Descriptions.Select(t => new { type = "Description", t.Locale, t.Value, ownerId }));
            database.Execute("INSERT INTO LOCALISED_STRING (TYPE, LANGUAGE, TEXT, " + ownerColumn + ") VALUES (@type, @Locale, @Value, @ownerId)", texts.ToList());
        }

        /// <summary>Stores the annotations, linked to their owner in <paramref name="linkTable"/> by <paramref name="ownerColumn"/>.</summary>
        internal static void InsertAnnotations(this Database database, string linkTable, string ownerColumn, long ownerId, IAnnotableMutableObject annotable)
        {
            // Production and InUsage stand for the DATAFLOW flags (see the retrieval), so they are not stored.
            foreach (var annotation in annotable.Annotations.Where(a => a.FromAnnotation() != CustomAnnotationType.Production && a.FromAnnotation() != CustomAnnotationType.InUsage))
            {
                var annotationId = database.Insert("ANNOTATION", new { ID = annotation.Id, TITLE = annotation.Title, TYPE = annotation.Type, URL = annotation.Uri == null ? null : annotation.Uri.OriginalString }, "ANN_ID");
                database.Execute("INSERT INTO " + linkTable + " (" + ownerColumn + ", ANN_ID) VALUES (@ownerId, @annotationId)", new { ownerId, annotationId });
                database.Execute("INSERT INTO ANNOTATION_TEXT (ANN_ID, LANGUAGE, TEXT) VALUES (@annotationId, @Locale, @Value)", annotation.Text.Select(t => new { annotationId, t.Locale, t.Value }).ToList());
            }
        }

        /// <summary>The names and descriptions of the owners that <paramref name="owners"/> selects (e.g. "= @id"), by owner.</summary>
        internal static ILookup<long, dynamic> ReadTexts(this Database database, string ownerColumn, string owners, object param)
        {
            return database.Query("SELECT " + ownerColumn + " AS OWNER, TYPE, LANGUAGE, TEXT FROM LOCALISED_STRING WHERE " + ownerColumn + " " + owners + " ORDER BY LS_ID", param)
                .ToLookup(r => (long)r.OWNER);
        }

        internal static void AddTexts(this INameableMutableObject nameable, IEnumerable<dynamic> texts)
        {
            foreach (var text in texts)
            {
                if ((string)text.TYPE == "Name")
                {
                    nameable.AddName((string)text.LANGUAGE, (string)text.TEXT);
                }
                else
                {
                    nameable.AddDescription((string)text.LANGUAGE, (string)text.TEXT);
                }
            }
        }

        /// <summary>The annotations of the owners that <paramref name="owners"/> selects, by owner, in the order stored.</summary>
        internal static ILookup<long, IAnnotationMutableObject> ReadAnnotations(this Database database, string linkTable, string ownerColumn, string owners, object param)
        {
            var rows = database.Query(
                "SELECT L." + ownerColumn + " AS OWNER, A.ANN_ID, A.ID, A.TITLE, A.TYPE, A.URL, T.LANGUAGE, T.TEXT FROM ANNOTATION A INNER JOIN " + linkTable
                + " L ON L.ANN_ID = A.ANN_ID LEFT OUTER JOIN ANNOTATION_TEXT T ON T.ANN_ID = A.ANN_ID WHERE L." + ownerColumn + " " + owners + " ORDER BY A.ANN_ID, T.AT_ID", param);
            var annotations = new List<KeyValuePair<long, IAnnotationMutableObject>>();
            AnnotationMutableCore annotation = null;
            long annotationId = 0;
            foreach (var row in rows)
            {
                if (annotation == null || (long)row.ANN_ID != annotationId)
                {
                    annotationId = row.ANN_ID;
                    string url = row.URL;
                    annotation = new AnnotationMutableCore { Id = row.ID, Title = row.TITLE, Type = row.TYPE, Uri = url == null ? null : new Uri(url, UriKind.RelativeOrAbsolute) };
                    annotations.Add(new KeyValuePair<long, IAnnotationMutableObject>((long)row.OWNER, annotation));
                }

                if (row.LANGUAGE != null)
                {
                    annotation.AddText((string)row.LANGUAGE, (string)row.TEXT);
                }
            }

            return annotations.ToLookup(p => p.Key, p => p.Value);
        }

        private static long VersionPart(string[] parts, int index)
        {
            long value;
            return index < parts.Length && long.TryParse(parts[index], out value) ? value : 0;
        }
    }
}

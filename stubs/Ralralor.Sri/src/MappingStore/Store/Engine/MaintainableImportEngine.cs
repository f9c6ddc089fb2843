// Stand-in for the maker's mapping-store library: writing and deleting whole SDMX structures.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Ralralor.Sri.MappingStore.Store.Extension;
using Ralralor.Sri.MappingStore.Store.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStore.Store.Engine
{
    /// <summary>
    /// Saves a maintainable with everything in it, or deletes it, through a database bound to a
    /// transaction. Referenced structures must be in the store already (MappingStoreException).
    /// </summary>
    internal class MaintainableImportEngine
    {
        /// <summary>The annotation types by which the program orders category schemes, categories and categorisations.</summary>
        private static readonly string[] OrderTypes = { "Order", "SysOrderRecord" };

        /// <summary>
        /// Saves the maintainable. When the store holds it already, only its annotations are replaced
        /// (keeping the order annotations unless it brings its own) and the status is a warning.
        /// </summary>
        public ArtefactImportStatus Save(Database database, IMaintainableObject maintainable)
        {
            var mutable = maintainable.MutableInstance;
            var references = new MaintainableRefRetrieverEngine(database);
            var sysId = references.Retrieve(maintainable.AsReference);
            if (sysId > 0)
            {
                var keepOrders = !mutable.Annotations.Any(a => OrderTypes.Contains(a.Type));
                var replaced = database.Query("SELECT A.ANN_ID, A.TYPE FROM ANNOTATION A INNER JOIN ARTEFACT_ANNOTATION L ON L.ANN_ID = A.ANN_ID WHERE L.ART_ID = @sysId", new { sysId })
                    .Where(r => !(keepOrders && OrderTypes.Contains((string)r.TYPE))).Select(r => (long)r.ANN_ID).ToList();
                database.Execute("DELETE FROM ANNOTATION WHERE ANN_ID IN @replaced", new { replaced });
                database.InsertAnnotations("ARTEFACT_ANNOTATION", "ART_ID", sysId, mutable);
                return Status(sysId, ImportMessageStatus.Warning, "{0} is already in the mapping store; only its annotations were updated.", maintainable);
            }

            var type = mutable.StructureType.EnumType;
            sysId = database.Insert(
                "ARTEFACT",
                new { ID = mutable.Id, VERSION = mutable.Version, AGENCY = mutable.AgencyId, VALID_FROM = mutable.StartDate, VALID_TO = mutable.EndDate, IS_FINAL = mutable.FinalStructure.IsTrue ? 1 : 0, IS_PARTIAL = IsPartial(mutable) ? 1 : 0 },
                "ART_ID");
            database.InsertTexts("ART_ID", sysId, mutable);
            database.InsertAnnotations("ARTEFACT_ANNOTATION", "ART_ID", sysId, mutable);
            var dataflow = mutable as IDataflowMutableObject;
            var categorisation = mutable as ICategorisationMutableObject;
            if (dataflow != null)
            {
                database.Insert("DATAFLOW", new { DF_ID = sysId, DSD_ID = Required(references.Retrieve(dataflow.DataStructureRef), dataflow.DataStructureRef) });
            }
            else if (categorisation != null)
            {
                var category = categorisation.CategoryReference;
                var source = categorisation.StructureReference;
                database.Insert("CATEGORISATION", new { CATN_ID = sysId, ART_ID = Required(references.Retrieve(source), source), CAT_ID = Required(references.RetrieveItem(category), category) });
            }
            else
            {
                var table = StoreSql.Maintainables[type];
                database.Execute("INSERT INTO " + table[0] + " (" + table[1] + ") VALUES (@sysId)", new { sysId });
            }

            WriteContent(database, references, sysId, mutable);
            return Status(sysId, ImportMessageStatus.Success, "{0} was saved.", maintainable);
        }

        /// <summary>Deletes the maintainable unless another stored artefact uses it.</summary>
        public ArtefactImportStatus Delete(Database database, IMaintainableObject maintainable)
        {
            var sysId = new MaintainableRefRetrieverEngine(database).Retrieve(maintainable.AsReference);
            if (sysId < 1)
            {
                return Status(0, ImportMessageStatus.Warning, "{0} is not in the mapping store.", maintainable);
            }

            var users = database.Query("SELECT DISTINCT A.AGENCY, A.ID, A.VERSION FROM ARTEFACT_REFERENCE R INNER JOIN ARTEFACT A ON A.ART_ID = R.SOURCE_ID WHERE R.TARGET_ID = @sysId", new { sysId })
                .Select(r => string.Format(CultureInfo.InvariantCulture, "{0}:{1}({2})", r.AGENCY, r.ID, r.VERSION)).ToList();
            if (users.Count > 0)
            {
                return Status(sysId, ImportMessageStatus.Error, "{0} cannot be deleted: " + string.Join(", ", users) + " uses it.", maintainable);
            }

            string[] items;
            var itemIds = StoreSql.Items.TryGetValue(maintainable.MutableInstance.StructureType.EnumType, out items)
                ? database.Query(string.Format("SELECT {1} AS ID FROM {0} WHERE {2} = @sysId", items), new { sysId }).Select(r => (long)r.ID).ToList()
                : new List<long>();
            database.Execute("DELETE FROM ARTEFACT WHERE ART_ID = @sysId", new { sysId });
            database.Execute("DELETE FROM ITEM WHERE ITEM_ID IN @itemIds", new { itemIds });
            database.Execute("DELETE FROM ANNOTATION WHERE ANN_ID NOT IN (SELECT ANN_ID FROM ARTEFACT_ANNOTATION UNION SELECT ANN_ID FROM ITEM_ANNOTATION "
                + "UNION SELECT ANN_ID FROM COMPONENT_ANNOTATION UNION SELECT ANN_ID FROM GROUP_ANNOTATION)");
            return Status(sysId, ImportMessageStatus.Success, "{0} was deleted.", maintainable);
        }

        private static ArtefactImportStatus Status(long sysId, ImportMessageStatus status, string format, IMaintainableObject maintainable)
        {
            return new ArtefactImportStatus(sysId, new ImportMessage(status, string.Format(CultureInfo.InvariantCulture, format, maintainable.Urn)));
        }

        /// <summary>The system id, or a MappingStoreException when the store lacks the reference.</summary>
        private static long Required(long sysId, IStructureReference reference)
        {
            if (sysId < 1)
            {
                throw new MappingStoreException(reference.TargetUrn + " is not in the mapping store; save it first.");
            }

            return sysId;
        }

        private static bool IsPartial(IMaintainableMutableObject maintainable)
        {
            var codelist = maintainable as ICodelistMutableObject;
            var conceptScheme = maintainable as IConceptSchemeMutableObject;
            var categoryScheme = maintainable as ICategorySchemeMutableObject;
            return codelist != null ? codelist.IsPartial : conceptScheme != null ? conceptScheme.IsPartial : categoryScheme != null && categoryScheme.IsPartial;
        }

        private static void WriteContent(Database database, MaintainableRefRetrieverEngine references, long sysId, IMaintainableMutableObject maintainable)
        {
            var codelist = maintainable as ICodelistMutableObject;
            var conceptScheme = maintainable as IConceptSchemeMutableObject;
            var categoryScheme = maintainable as ICategorySchemeMutableObject;
            var dataStructure = maintainable as IDataStructureMutableObject;
            var hierarchicalCodelist = maintainable as IHierarchicalCodelistMutableObject;
            if (codelist != null)
            {
                WriteItems(database, SdmxStructureEnumType.CodeList, sysId, codelist.Items, code => code.ParentCode);
            }
            else if (conceptScheme != null)
            {
                WriteItems(database, SdmxStructureEnumType.ConceptScheme, sysId, conceptScheme.Items, concept => concept.ParentConcept);
            }
            else if (categoryScheme != null)
            {
                WriteCategories(database, sysId, null, categoryScheme.Items);
            }
            else if (dataStructure != null)
            {
                WriteDataStructure(database, references, sysId, dataStructure);
            }
            else if (hierarchicalCodelist != null)
            {
                foreach (var codelistRef in hierarchicalCodelist.CodelistRef)
                {
                    database.Insert("HCL_CODELIST", new { HCL_ID = sysId, ALIAS = codelistRef.Alias, CL_ID = Required(references.Retrieve(codelistRef.CodelistReference), codelistRef.CodelistReference) });
                }

                foreach (var hierarchy in hierarchicalCodelist.Hierarchies)
                {
                    var hierarchyId = database.Insert("HIERARCHY", new { HCL_ID = sysId, ID = hierarchy.Id }, "H_ID");
                    database.InsertTexts("H_ID", hierarchyId, hierarchy);
                    WriteCodeRefs(database, references, hierarchyId, null, hierarchy.HierarchicalCodeObjects);
                }
            }
        }

        private static long WriteItem(Database database, string[] table, long schemeId, long? parentId, INameableMutableObject item)
        {
            var itemId = database.Insert("ITEM", new { ID = item.Id }, "ITEM_ID");
            database.Execute(string.Format("INSERT INTO {0} ({1}, {2}, {3}) VALUES (@itemId, @schemeId, @parentId)", table), new { itemId, schemeId, parentId });
            database.InsertTexts("ITEM_ID", itemId, item);
            database.InsertAnnotations("ITEM_ANNOTATION", "ITEM_ID", itemId, item);
            return itemId;
        }

        /// <summary>Writes codes or concepts, then links each to its parent.</summary>
        private static void WriteItems<T>(Database database, SdmxStructureEnumType schemeType, long schemeId, IList<T> items, Func<T, string> parent)
            where T : INameableMutableObject
        {
            var table = StoreSql.Items[schemeType];
            var itemIds = new Dictionary<string, long>(StringComparer.Ordinal);
            foreach (var item in items)
            {
                itemIds[item.Id] = WriteItem(database, table, schemeId, null, item);
            }

            foreach (var item in items.Where(i => parent(i) != null))
            {
                long parentId;
                if (!itemIds.TryGetValue(parent(item), out parentId))
                {
                    throw new MappingStoreException("The parent " + parent(item) + " of " + item.Id + " is not in the scheme.");
                }

                database.Execute(string.Format("UPDATE {0} SET {3} = @parentId WHERE {1} = @itemId", table), new { parentId, itemId = itemIds[item.Id] });
            }
        }

        private static void WriteCategories(Database database, long schemeId, long? parentId, IEnumerable<ICategoryMutableObject> categories)
        {
            foreach (var category in categories)
            {
                var categoryId = WriteItem(database, StoreSql.Items[SdmxStructureEnumType.CategoryScheme], schemeId, parentId, category);
                WriteCategories(database, schemeId, categoryId, category.Items);
            }
        }

        private static void WriteCodeRefs(Database database, MaintainableRefRetrieverEngine references, long hierarchyId, long? parentId, IEnumerable<ICodeRefMutableObject> codeRefs)
        {
            foreach (var codeRef in codeRefs)
            {
                var code = Required(references.RetrieveItem(codeRef.CodeReference), codeRef.CodeReference);
                var codeRefId = database.Insert("HCL_CODE", new { H_ID = hierarchyId, PARENT_HCODE_ID = parentId, ID = codeRef.Id, LCD_ID = code }, "HCODE_ID");
                WriteCodeRefs(database, references, hierarchyId, codeRefId, codeRef.CodeRefs);
            }
        }

        /// <summary>
        /// Writes the components (COMPONENT.TYPE Dimension, TimeDimension, MeasureDimension, Attribute or
        /// PrimaryMeasure) and the groups.
        /// </summary>
        private static void WriteDataStructure(Database database, MaintainableRefRetrieverEngine references, long dsdId, IDataStructureMutableObject dataStructure)
        {
            var components = new Dictionary<string, long>(StringComparer.Ordinal);
            foreach (var dimension in dataStructure.Dimensions)
            {
                var type = dimension.TimeDimension ? "TimeDimension" : dimension.MeasureDimension ? "MeasureDimension" : "Dimension";
                components[dimension.Id] = WriteComponent(database, references, dsdId, dimension, type, dimension.ConceptRole, dimension.FrequencyDimension ? 1 : 0, dimension.MeasureDimension ? 1 : 0);
            }

            var groups = new Dictionary<string, long>(StringComparer.Ordinal);
            foreach (var group in dataStructure.Groups)
            {
                var groupId = groups[group.Id] = database.Insert("DSD_GROUP", new { ID = group.Id, DSD_ID = dsdId }, "GR_ID");
                database.Execute("INSERT INTO DIM_GROUP (GR_ID, COMP_ID) VALUES (@groupId, @compId)", group.DimensionRef.Select(d => new { groupId, compId = Lookup(components, d, group.Id) }).ToList());
                database.InsertAnnotations("GROUP_ANNOTATION", "GR_ID", groupId, group);
            }

            foreach (var attribute in dataStructure.Attributes)
            {
                var compId = WriteComponent(database, references, dsdId, attribute, "Attribute", attribute.ConceptRoles, level: attribute.AttachmentLevel.ToString(), status: attribute.AssignmentStatus);
                if (attribute.AttachmentGroup != null)
                {
                    database.Execute("INSERT INTO ATT_GROUP (GR_ID, COMP_ID) VALUES (@groupId, @compId)", new { groupId = Lookup(groups, attribute.AttachmentGroup, attribute.Id), compId });
                }

                database.Execute("INSERT INTO ATTR_DIMS (ATTR_ID, DIM_ID) VALUES (@compId, @dimId)", attribute.DimensionReferences.Select(d => new { compId, dimId = Lookup(components, d, attribute.Id) }).ToList());
            }

            if (dataStructure.PrimaryMeasure != null)
            {
                WriteComponent(database, references, dsdId, dataStructure.PrimaryMeasure, "PrimaryMeasure", new IStructureReference[0]);
            }
        }

        /// <summary>
        /// Writes a component with its concept, concept roles, codelist (CL_ID) or concept scheme
        /// (CON_SCH_ID), text format facets and annotations, and the dimension or attribute columns.
        /// </summary>
        private static long WriteComponent(
            Database database, MaintainableRefRetrieverEngine references, long dsdId, IComponentMutableObject component, string type, IEnumerable<IStructureReference> roles,
            int? frequency = null, int? measure = null, string level = null, string status = null)
        {
            var enumeration = component.Representation == null ? null : component.Representation.Representation;
            var enumerationId = enumeration == null ? (long?)null : Required(references.Retrieve(enumeration), enumeration);
            var byConceptScheme = enumeration != null && enumeration.MaintainableStructureEnumType.EnumType == SdmxStructureEnumType.ConceptScheme;
            var compId = database.Insert(
                "COMPONENT",
                new
                {
                    ID = component.Id, TYPE = type, DSD_ID = dsdId, CON_ID = Required(references.RetrieveItem(component.ConceptRef), component.ConceptRef),
                    CON_SCH_ID = byConceptScheme ? enumerationId : null, CL_ID = byConceptScheme ? null : enumerationId,
                    IS_FREQ_DIM = frequency, IS_MEASURE_DIM = measure, ATT_ASS_LEVEL = level, ATT_STATUS = status
                },
                "COMP_ID");
            database.Execute("INSERT INTO COMPONENT_ROLE (COMP_ID, CON_ID) VALUES (@compId, @conId)", roles.Select(r => new { compId, conId = Required(references.RetrieveItem(r), r) }).ToList());
            var format = component.Representation == null ? null : component.Representation.TextFormat;
            if (format != null)
            {
                var facets = new Dictionary<string, object>
                {
                    { "textType", format.TextType }, { "decimals", format.Decimals }, { "minLength", format.MinLength }, { "maxLength", format.MaxLength },
                    { "minValue", format.MinValue }, { "maxValue", format.MaxValue }, { "interval", format.Interval }, { "startValue", format.StartValue },
                    { "endValue", format.EndValue }, { "pattern", format.Pattern }, { "timeInterval", format.TimeInterval },
                    { "isMultiLingual", format.Multilingual.IsSet() ? (object)format.Multilingual.IsTrue : null }, { "isSequence", format.Sequence.IsSet() ? (object)format.Sequence.IsTrue : null }
                };
                database.Execute(
                    "INSERT INTO TEXT_FORMAT (COMP_ID, FACET, VALUE) VALUES (@compId, @Key, @value)",
                    facets.Where(f => f.Value != null).Select(f => new { compId, f.Key, value = Convert.ToString(f.Value, CultureInfo.InvariantCulture) }).ToList());
            }

            database.InsertAnnotations("COMPONENT_ANNOTATION", "COMP_ID", compId, component);
            return compId;
        }

        private static long Lookup(IDictionary<string, long> ids, string id, string user)
        {
            long sysId;
            if (!ids.TryGetValue(id, out sysId))
            {
                throw new MappingStoreException(user + " refers to " + id + ", which the data structure lacks.");
            }

            return sysId;
        }
    }
}

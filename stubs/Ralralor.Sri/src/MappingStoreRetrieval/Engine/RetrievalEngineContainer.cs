// Stand-in for the maker's mapping-store library: building mutable SDMX structures from the mapping-store tables.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Codelist;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.ConceptScheme;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.MetadataStructure;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
using Org.Sdmxsource.Util.Extensions;
using Ralralor.Sdmxsource.Extension.Constant;
using Ralralor.Sri.MappingStore.Store.Engine;
using Ralralor.Sri.MappingStore.Store.Extension;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStoreRetrieval.Engine
{
    /// <summary>
    /// Reads maintainables as the structure engines store them (see StoreSql), items and components
    /// in the order stored.
    /// </summary>
    internal class RetrievalEngineContainer : IRetrievalEngineContainer
    {
        /// <summary>The concept of COMPONENT or COMPONENT_ROLE X, as CONCEPT, CS_ID, CS_AGENCY and CS_VERSION.</summary>
        private const string ConceptJoin = " INNER JOIN CONCEPT K ON K.CON_ID = X.CON_ID INNER JOIN ITEM KI ON KI.ITEM_ID = K.CON_ID INNER JOIN ARTEFACT KA ON KA.ART_ID = K.CON_SCH_ID";

        private const string ConceptColumns = "KI.ID AS CONCEPT, KA.ID AS CS_ID, KA.AGENCY AS CS_AGENCY, KA.VERSION AS CS_VERSION";

        private const string DsdComponents = "IN (SELECT COMP_ID FROM COMPONENT WHERE DSD_ID = @sysId)";

        private readonly Database _database;

        private readonly MaintainableRefRetrieverEngine _references;

        public RetrievalEngineContainer(Database database)
        {
            this._database = database;
            this._references = new MaintainableRefRetrieverEngine(database);
        }

        public IList<IMaintainableMutableObject> Retrieve(SdmxStructureEnumType type, IMaintainableRefObject reference, bool returnLatest, bool returnStub)
        {
            return this._database.FindArtefacts(type, reference, returnLatest).Select(row => (IMaintainableMutableObject)this.Build(type, row, returnStub)).ToList();
        }

        public IList<IMaintainableMutableObject> RetrieveRelated(IStructureReference reference, bool parents, bool returnStub)
        {
            var sql = parents ? "SELECT SOURCE_ID AS ID FROM ARTEFACT_REFERENCE WHERE TARGET_ID = @sysId" : "SELECT TARGET_ID AS ID FROM ARTEFACT_REFERENCE WHERE SOURCE_ID = @sysId";
            var found = new List<long>();
            var next = new Queue<long>(new[] { this._references.Retrieve(reference) });
            while (next.Count > 0)
            {
                foreach (long sysId in this._database.Query(sql, new { sysId = next.Dequeue() }).Select(r => (long)r.ID).Where(id => !found.Contains(id)))
                {
                    found.Add(sysId);
                    if (!parents)
                    {
                        next.Enqueue(sysId);
                    }
                }
            }

            return found.Select(sysId => (IMaintainableMutableObject)this.Build(
                this._database.TypeOf(sysId).Value, this._database.Query("SELECT * FROM ARTEFACT WHERE ART_ID = @sysId", new { sysId }).Single(), returnStub)).ToList();
        }

        private static IStructureReference ConceptReference(dynamic row)
        {
            return new StructureReferenceImpl((string)row.CS_AGENCY, (string)row.CS_ID, (string)row.CS_VERSION, SdmxStructureEnumType.Concept, (string)row.CONCEPT);
        }

        private static ITextFormatMutableObject TextFormat(IEnumerable<dynamic> facets)
        {
            TextFormatMutableCore format = null;
            foreach (var facet in facets)
            {
                format = format ?? new TextFormatMutableCore();
                string value = facet.VALUE;
                Func<decimal?> number = () => decimal.Parse(value, CultureInfo.InvariantCulture);
                switch ((string)facet.FACET)
                {
                    case "textType": format.TextType = TextType.GetFromEnum((TextEnumType)Enum.Parse(typeof(TextEnumType), value)); break;
                    case "decimals": format.Decimals = (long?)number(); break;
                    case "minLength": format.MinLength = (long?)number(); break;
                    case "maxLength": format.MaxLength = (long?)number(); break;
                    case "minValue": format.MinValue = number(); break;
                    case "maxValue": format.MaxValue = number(); break;
                    case "interval": format.Interval = number(); break;
                    case "startValue": format.StartValue = number(); break;
                    case "endValue": format.EndValue = number(); break;
                    case "pattern": format.Pattern = value; break;
                    case "timeInterval": format.TimeInterval = value; break;
                    case "isMultiLingual": format.Multilingual = TertiaryBool.ParseBoolean(bool.Parse(value)); break;
                    case "isSequence": format.Sequence = TertiaryBool.ParseBoolean(bool.Parse(value)); break;
                }
            }

            return format;
        }

        /// <summary>The maintainable of the ARTEFACT row with its names, descriptions, annotations and, unless a stub, its content.</summary>
        private IMaintainableMutableObject Build(SdmxStructureEnumType type, dynamic row, bool stub)
        {
            long sysId = row.ART_ID;
            bool partial = row.IS_PARTIAL == 1;
            IMaintainableMutableObject maintainable;
            switch (type)
            {
                case SdmxStructureEnumType.CodeList:
                    var codelist = new CodelistMutableCore { IsPartial = partial };
                    codelist.Items.AddAll(this.ReadItems<CodeMutableCore>(type, sysId, stub).Select(i => { i.Item4.ParentCode = i.Item3; return i.Item4; }));
                    maintainable = codelist;
                    break;
                case SdmxStructureEnumType.ConceptScheme:
                    var conceptScheme = new ConceptSchemeMutableCore { IsPartial = partial };
                    conceptScheme.Items.AddAll(this.ReadItems<ConceptMutableCore>(type, sysId, stub).Select(i => { i.Item4.ParentConcept = i.Item3; return i.Item4; }));
                    maintainable = conceptScheme;
                    break;
                case SdmxStructureEnumType.CategoryScheme:
                    var categoryScheme = new CategorySchemeMutableCore { IsPartial = partial };
                    var categories = this.ReadItems<CategoryMutableCore>(type, sysId, stub);
                    var byId = categories.ToDictionary(i => i.Item1, i => i.Item4);
                    foreach (var category in categories)
                    {
                        CategoryMutableCore parent;
                        if (category.Item2 != null && byId.TryGetValue(category.Item2.Value, out parent))
                        {
                            parent.AddItem(category.Item4);
                        }
                        else
                        {
                            categoryScheme.AddItem(category.Item4);
                        }
                    }

                    maintainable = categoryScheme;
                    break;
                case SdmxStructureEnumType.Dsd:
                    var dataStructure = new DataStructureMutableCore();
                    if (!stub)
                    {
                        this.ReadDataStructure(dataStructure, sysId);
                    }

                    maintainable = dataStructure;
                    break;
                case SdmxStructureEnumType.Dataflow:
                    var flow = this._database.Query("SELECT DSD_ID, PRODUCTION, EXTERNAL_USAGE FROM DATAFLOW WHERE DF_ID = @sysId", new { sysId }).Single();
                    maintainable = new DataflowMutableCore { DataStructureRef = new StructureReferenceImpl(this._references.Retrieve((long)flow.DSD_ID), SdmxStructureEnumType.Dsd) };
                    // The store keeps these flags in DATAFLOW; the program reads them as annotations: Production
                    // marks a dataflow not in production, InUsage one in external usage.
                    if ((int)flow.PRODUCTION == 0)
                    {
                        maintainable.Annotations.Add(CustomAnnotationType.Production.ToAnnotation<AnnotationMutableCore>());
                    }

                    if ((int)flow.EXTERNAL_USAGE == 1)
                    {
                        maintainable.Annotations.Add(CustomAnnotationType.InUsage.ToAnnotation<AnnotationMutableCore>());
                    }

                    break;
                case SdmxStructureEnumType.Categorisation:
                    var link = this._database.Query("SELECT G.ART_ID, G.CAT_ID, C.CAT_SCH_ID FROM CATEGORISATION G INNER JOIN CATEGORY C ON C.CAT_ID = G.CAT_ID WHERE G.CATN_ID = @sysId", new { sysId }).Single();
                    long source = link.ART_ID;
                    var scheme = this._references.Retrieve((long)link.CAT_SCH_ID);
                    maintainable = new CategorisationMutableCore
                    {
                        StructureReference = new StructureReferenceImpl(this._references.Retrieve(source), this._database.TypeOf(source).Value),
                        CategoryReference = new StructureReferenceImpl(scheme.AgencyId, scheme.MaintainableId, scheme.Version, SdmxStructureEnumType.Category, this.CategoryPath((long)link.CAT_ID))
                    };
                    break;
                default:
                    var hierarchicalCodelist = new HierarchicalCodelistMutableCore();
                    if (!stub)
                    {
                        this.ReadHierarchicalCodelist(hierarchicalCodelist, sysId);
                    }

                    maintainable = hierarchicalCodelist;
                    break;
            }

            maintainable.Id = row.ID;
            maintainable.AgencyId = row.AGENCY;
            maintainable.Version = row.VERSION;
            maintainable.FinalStructure = TertiaryBool.ParseBoolean((int)row.IS_FINAL == 1);
            maintainable.StartDate = row.VALID_FROM;
            maintainable.EndDate = row.VALID_TO;
            maintainable.AddTexts(this._database.ReadTexts("ART_ID", "= @sysId", new { sysId })[sysId]);
            maintainable.Annotations.AddAll(this._database.ReadAnnotations("ARTEFACT_ANNOTATION", "ART_ID", "= @sysId", new { sysId })[sysId]);
            return maintainable;
        }

        /// <summary>The items of the scheme as (system id, parent system id, parent id, item), with their texts and annotations; none for a stub.</summary>
        private IList<Tuple<long, long?, string, T>> ReadItems<T>(SdmxStructureEnumType schemeType, long sysId, bool stub)
            where T : INameableMutableObject, new()
        {
            var items = new List<Tuple<long, long?, string, T>>();
            if (stub)
            {
                return items;
            }

            var table = StoreSql.Items[schemeType];
            var owners = string.Format("IN (SELECT {1} FROM {0} WHERE {2} = @sysId)", table);
            var texts = this._database.ReadTexts("ITEM_ID", owners, new { sysId });
            var annotations = this._database.ReadAnnotations("ITEM_ANNOTATION", "ITEM_ID", owners, new { sysId });
            var sql = "SELECT X.{1} AS SYS_ID, I.ID, X.{3} AS PARENT_SYS, P.ID AS PARENT FROM {0} X INNER JOIN ITEM I ON I.ITEM_ID = X.{1} LEFT OUTER JOIN ITEM P ON P.ITEM_ID = X.{3} WHERE X.{2} = @sysId ORDER BY X.{1}";
            foreach (var row in this._database.Query(string.Format(sql, table), new { sysId }))
            {
                long itemId = row.SYS_ID;
                var item = new T { Id = row.ID };
                item.AddTexts(texts[itemId]);
                item.Annotations.AddAll(annotations[itemId]);
                items.Add(Tuple.Create(itemId, (long?)row.PARENT_SYS, (string)row.PARENT, item));
            }

            return items;
        }

        private void ReadDataStructure(DataStructureMutableCore dataStructure, long sysId)
        {
            var param = new { sysId };
            var annotations = this._database.ReadAnnotations("COMPONENT_ANNOTATION", "COMP_ID", DsdComponents, param);
            var formats = this._database.Query("SELECT COMP_ID, FACET, VALUE FROM TEXT_FORMAT WHERE COMP_ID " + DsdComponents, param).ToLookup(r => (long)r.COMP_ID);
            var roles = this._database.Query("SELECT X.COMP_ID, " + ConceptColumns + " FROM COMPONENT_ROLE X" + ConceptJoin + " WHERE X.COMP_ID " + DsdComponents, param)
                .ToLookup(r => (long)r.COMP_ID, r => (IStructureReference)ConceptReference(r));
            var components = new Dictionary<long, IComponentMutableObject>();
            var sql = "SELECT X.COMP_ID, X.ID, X.TYPE, X.IS_FREQ_DIM, X.ATT_ASS_LEVEL, X.ATT_STATUS, X.CL_ID, E.ID AS ENUM_ID, E.AGENCY AS ENUM_AGENCY, E.VERSION AS ENUM_VERSION, "
                + ConceptColumns + " FROM COMPONENT X" + ConceptJoin + " LEFT OUTER JOIN ARTEFACT E ON E.ART_ID = COALESCE(X.CL_ID, X.CON_SCH_ID) WHERE X.DSD_ID = @sysId ORDER BY X.COMP_ID";
            foreach (var row in this._database.Query(sql, param))
            {
                long compId = row.COMP_ID;
                string type = row.TYPE;
                ComponentMutableCore component;
                if (type == "Attribute")
                {
                    var attribute = new AttributeMutableCore { AssignmentStatus = row.ATT_STATUS, AttachmentLevel = (AttributeAttachmentLevel)Enum.Parse(typeof(AttributeAttachmentLevel), (string)row.ATT_ASS_LEVEL) };
                    attribute.ConceptRoles.AddAll(roles[compId]);
                    dataStructure.Attributes.Add(attribute);
                    component = attribute;
                }
                else if (type == "PrimaryMeasure")
                {
                    var primaryMeasure = new PrimaryMeasureMutableCore();
                    dataStructure.PrimaryMeasure = primaryMeasure;
                    component = primaryMeasure;
                }
                else
                {
                    var dimension = new DimensionMutableCore { TimeDimension = type == "TimeDimension", MeasureDimension = type == "MeasureDimension", FrequencyDimension = row.IS_FREQ_DIM == 1 };
                    dimension.ConceptRole.AddAll(roles[compId]);
                    dataStructure.Dimensions.Add(dimension);
                    component = dimension;
                }

                component.Id = row.ID;
                component.ConceptRef = ConceptReference(row);
                string enumeration = row.ENUM_ID;
                var format = TextFormat(formats[compId]);
                if (enumeration != null || format != null)
                {
                    var enumerationType = row.CL_ID == null ? SdmxStructureEnumType.ConceptScheme : SdmxStructureEnumType.CodeList;
                    component.Representation = new RepresentationMutableCore
                    {
                        Representation = enumeration == null ? null : new StructureReferenceImpl((string)row.ENUM_AGENCY, enumeration, (string)row.ENUM_VERSION, enumerationType),
                        TextFormat = format
                    };
                }

                component.Annotations.AddAll(annotations[compId]);
                components.Add(compId, component);
            }

            var groups = new Dictionary<long, GroupMutableCore>();
            var groupAnnotations = this._database.ReadAnnotations("GROUP_ANNOTATION", "GR_ID", "IN (SELECT GR_ID FROM DSD_GROUP WHERE DSD_ID = @sysId)", param);
            foreach (var row in this._database.Query("SELECT GR_ID, ID FROM DSD_GROUP WHERE DSD_ID = @sysId ORDER BY GR_ID", param))
            {
                long groupId = row.GR_ID;
                var group = groups[groupId] = new GroupMutableCore { Id = row.ID };
                group.Annotations.AddAll(groupAnnotations[groupId]);
                dataStructure.Groups.Add(group);
            }

            foreach (var row in this._database.Query("SELECT G.GR_ID, C.ID FROM DIM_GROUP G INNER JOIN COMPONENT C ON C.COMP_ID = G.COMP_ID WHERE C.DSD_ID = @sysId ORDER BY C.COMP_ID", param))
            {
                groups[(long)row.GR_ID].DimensionRef.Add((string)row.ID);
            }

            foreach (var row in this._database.Query("SELECT G.COMP_ID, D.ID FROM ATT_GROUP G INNER JOIN DSD_GROUP D ON D.GR_ID = G.GR_ID WHERE D.DSD_ID = @sysId", param))
            {
                ((AttributeMutableCore)components[(long)row.COMP_ID]).AttachmentGroup = row.ID;
            }

            foreach (var row in this._database.Query("SELECT A.ATTR_ID, C.ID FROM ATTR_DIMS A INNER JOIN COMPONENT C ON C.COMP_ID = A.DIM_ID WHERE C.DSD_ID = @sysId ORDER BY C.COMP_ID", param))
            {
                ((AttributeMutableCore)components[(long)row.ATTR_ID]).DimensionReferences.Add((string)row.ID);
            }

            foreach (var attribute in dataStructure.Attributes.Where(a => a.AttachmentLevel == AttributeAttachmentLevel.Observation && dataStructure.PrimaryMeasure != null))
            {
                attribute.PrimaryMeasureReference = dataStructure.PrimaryMeasure.Id;
            }
        }

        private void ReadHierarchicalCodelist(HierarchicalCodelistMutableCore hierarchicalCodelist, long sysId)
        {
            var param = new { sysId };
            foreach (var row in this._database.Query("SELECT X.ALIAS, A.ID, A.AGENCY, A.VERSION FROM HCL_CODELIST X INNER JOIN ARTEFACT A ON A.ART_ID = X.CL_ID WHERE X.HCL_ID = @sysId", param))
            {
                var codelist = new StructureReferenceImpl((string)row.AGENCY, (string)row.ID, (string)row.VERSION, SdmxStructureEnumType.CodeList);
                hierarchicalCodelist.CodelistRef.Add(new CodelistRefMutableCore { Alias = row.ALIAS, CodelistReference = codelist });
            }

            const string Hierarchies = "IN (SELECT H_ID FROM HIERARCHY WHERE HCL_ID = @sysId)";
            var texts = this._database.ReadTexts("H_ID", Hierarchies, param);
            var hierarchies = new Dictionary<long, HierarchyMutableCore>();
            foreach (var row in this._database.Query("SELECT H_ID, ID FROM HIERARCHY WHERE HCL_ID = @sysId ORDER BY H_ID", param))
            {
                long hierarchyId = row.H_ID;
                var hierarchy = hierarchies[hierarchyId] = new HierarchyMutableCore { Id = row.ID };
                hierarchy.AddTexts(texts[hierarchyId]);
                hierarchicalCodelist.Hierarchies.Add(hierarchy);
            }

            var codeRefs = new Dictionary<long, ICodeRefMutableObject>();
            var sql = "SELECT X.HCODE_ID, X.H_ID, X.PARENT_HCODE_ID, X.ID, I.ID AS CODE, A.ID AS CODELIST, A.AGENCY, A.VERSION FROM HCL_CODE X INNER JOIN ITEM I ON I.ITEM_ID = X.LCD_ID "
                + "INNER JOIN DSD_CODE D ON D.LCD_ID = X.LCD_ID INNER JOIN ARTEFACT A ON A.ART_ID = D.CL_ID WHERE X.H_ID " + Hierarchies + " ORDER BY X.HCODE_ID";
            foreach (var row in this._database.Query(sql, param))
            {
                var code = new StructureReferenceImpl((string)row.AGENCY, (string)row.CODELIST, (string)row.VERSION, SdmxStructureEnumType.Code, (string)row.CODE);
                var codeRef = codeRefs[(long)row.HCODE_ID] = new CodeRefMutableCore { Id = row.ID, CodeReference = code };
                var siblings = row.PARENT_HCODE_ID == null ? hierarchies[(long)row.H_ID].HierarchicalCodeObjects : codeRefs[(long)row.PARENT_HCODE_ID].CodeRefs;
                siblings.Add(codeRef);
            }
        }

        /// <summary>The ids of the category's parents and its own.</summary>
        private string[] CategoryPath(long categoryId)
        {
            var path = new List<string>();
            for (long? id = categoryId; id != null;)
            {
                var row = this._database.Query("SELECT I.ID, C.PARENT_CAT_ID FROM CATEGORY C INNER JOIN ITEM I ON I.ITEM_ID = C.CAT_ID WHERE C.CAT_ID = @id", new { id }).Single();
                path.Insert(0, (string)row.ID);
                id = row.PARENT_CAT_ID;
            }

            return path.ToArray();
        }
    }
}

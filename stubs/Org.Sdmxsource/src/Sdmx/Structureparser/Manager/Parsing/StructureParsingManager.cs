// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Exception;
using Org.Sdmxsource.Sdmx.Api.Manager.Parse;
using Org.Sdmxsource.Sdmx.Api.Model;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Objects;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.Api.Util;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Codelist;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.ConceptScheme;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.MetadataStructure;
using Org.Sdmxsource.Sdmx.Util.Objects.Container;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
using Org.Sdmxsource.Util.Extensions;

namespace Org.Sdmxsource.Sdmx.Structureparser.Manager.Parsing
{
    /// <summary>
    /// Reads SDMX-ML 2.1 structure messages: codelists, hierarchical codelists, concept schemes, data structures,
    /// dataflows, category schemes and categorisations, with names, descriptions and annotations per language.
    /// </summary>
    public class StructureParsingManager : IStructureParsingManager
    {
        private static readonly XNamespace Mes = "http://www.sdmx.org/resources/sdmxml/schemas/v2_1/message";

        private static readonly XNamespace Str = "http://www.sdmx.org/resources/sdmxml/schemas/v2_1/structure";

        private static readonly XNamespace Com = "http://www.sdmx.org/resources/sdmxml/schemas/v2_1/common";

        private static readonly Regex UrnPattern = new Regex(@"^urn:sdmx:org\.sdmx\.infomodel\.[a-z]+\.([A-Za-z]+)=([^:]+):([^(]+)\(([^)]*)\)(?:\.(.+))?$");

        /// <summary>
        /// Reads the whole message. Throws SdmxException when it is not an SDMX-ML 2.1 structure message, and
        /// MaintainableObjectException, with an SdmxException inside, when an artefact in it is invalid.
        /// </summary>
        public IStructureWorkspace ParseStructures(IReadableDataLocation dataLocation)
        {
            XDocument document;
            try
            {
                using (var stream = dataLocation.InputStream)
                {
                    document = XDocument.Load(stream);
                }
            }
            catch (XmlException e)
            {
                throw new SdmxException("The file is not an SDMX-ML structure message: " + e.Message, e);
            }

            // Only an SDMX-ML 2.1 message:Structure root is accepted here, so any other message
            // throws SdmxException, including an SDMX-ML 2.0 structure file. The library's
            // StructureParsingManager also reads SDMX-ML 2.0 structure messages.
            if (document.Root.Name != Mes + "Structure")
            {
                throw new SdmxException(string.Format(CultureInfo.InvariantCulture, "The file is not an SDMX-ML 2.1 structure message: its root element is {0}", document.Root.Name));
            }

            // Only the seven structure lists below are read. Any other list in the message, such
            // as organisation schemes, constraints, metadata structures or provision agreements,
            // is skipped here without an error, whereas the library builds objects for those as
            // well.
            var structures = document.Root.Elements(Mes + "Structures");
            var objects = new SdmxObjectsImpl();
            Read(objects, structures, "Codelists", "Codelist", ReadCodelist);
            Read(objects, structures, "HierarchicalCodelists", "HierarchicalCodelist", ReadHierarchicalCodelist);
            Read(objects, structures, "Concepts", "ConceptScheme", ReadConceptScheme);
            Read(objects, structures, "DataStructures", "DataStructure", ReadDataStructure);
            Read(objects, structures, "Dataflows", "Dataflow", ReadDataflow);
            Read(objects, structures, "CategorySchemes", "CategoryScheme", ReadCategoryScheme);
            Read(objects, structures, "Categorisations", "Categorisation", ReadCategorisation);
            return new Workspace(objects);
        }

        private static void Read(SdmxObjectsImpl objects, IEnumerable<XElement> structures, string list, string name, Func<XElement, IMaintainableMutableObject> read)
        {
            foreach (var element in structures.Elements(Str + list).Elements(Str + name))
            {
                try
                {
                    objects.AddIdentifiable(read(element).ImmutableInstance);
                }
                catch (Exception e)
                {
                    var message = string.Format(CultureInfo.InvariantCulture, "Could not read {0} {1}:{2}({3})", name, (string)element.Attribute("agencyID"), (string)element.Attribute("id"), (string)element.Attribute("version") ?? "1.0");
                    throw new MaintainableObjectException(message, e as SdmxException ?? new SdmxException(e.Message, e));
                }
            }
        }

        private static IMaintainableMutableObject ReadCodelist(XElement element)
        {
            var codelist = Maintainable(new CodelistMutableCore { IsPartial = (bool?)element.Attribute("isPartial") ?? false }, element);
            foreach (var code in element.Elements(Str + "Code"))
            {
                codelist.AddItem(Nameable(new CodeMutableCore { ParentCode = LocalId(code.Element(Str + "Parent")) }, code));
            }

            return codelist;
        }

        private static IMaintainableMutableObject ReadHierarchicalCodelist(XElement element)
        {
            var hierarchicalCodelist = Maintainable(new HierarchicalCodelistMutableCore(), element);
            foreach (var included in element.Elements(Str + "IncludedCodelist"))
            {
                var reference = Reference(included, SdmxStructureEnumType.CodeList, hierarchicalCodelist.AgencyId);
                hierarchicalCodelist.CodelistRef.Add(new CodelistRefMutableCore { Alias = (string)included.Attribute("alias") ?? reference.MaintainableId, CodelistReference = reference });
            }

            foreach (var hierarchyElement in element.Elements(Str + "Hierarchy"))
            {
                var hierarchy = Nameable(new HierarchyMutableCore(), hierarchyElement);
                hierarchy.HierarchicalCodeObjects.AddAll(hierarchyElement.Elements(Str + "HierarchicalCode").Select(c => ReadCodeRef(c, hierarchicalCodelist)));
                hierarchicalCodelist.Hierarchies.Add(hierarchy);
            }

            return hierarchicalCodelist;
        }

        /// <summary>Reads a hierarchical code, given by a code reference or by a codelist alias and a code id.</summary>
        private static ICodeRefMutableObject ReadCodeRef(XElement element, IHierarchicalCodelistMutableObject hierarchicalCodelist)
        {
            var codeRef = Identifiable(new CodeRefMutableCore(), element);
            if (element.Element(Str + "Code") != null)
            {
                codeRef.CodeReference = Reference(element.Element(Str + "Code"), SdmxStructureEnumType.Code, hierarchicalCodelist.AgencyId);
            }
            else
            {
                var alias = (string)Required(element, "CodelistAliasRef");
                var codelist = hierarchicalCodelist.CodelistRef.FirstOrDefault(c => c.Alias == alias);
                if (codelist == null)
                {
                    throw new SdmxSemmanticException("Unknown codelist alias " + alias);
                }

                var reference = codelist.CodelistReference;
                codeRef.CodeReference = new StructureReferenceImpl(reference.AgencyId, reference.MaintainableId, reference.Version, SdmxStructureEnumType.Code, LocalId(Required(element, "CodeID")));
            }

            codeRef.CodeRefs.AddAll(element.Elements(Str + "HierarchicalCode").Select(c => ReadCodeRef(c, hierarchicalCodelist)));
            return codeRef;
        }

        private static IMaintainableMutableObject ReadConceptScheme(XElement element)
        {
            var conceptScheme = Maintainable(new ConceptSchemeMutableCore { IsPartial = (bool?)element.Attribute("isPartial") ?? false }, element);
            foreach (var concept in element.Elements(Str + "Concept"))
            {
                conceptScheme.AddItem(Nameable(new ConceptMutableCore { ParentConcept = LocalId(concept.Element(Str + "Parent")) }, concept));
            }

            return conceptScheme;
        }

        private static IMaintainableMutableObject ReadDataStructure(XElement element)
        {
            var dataStructure = Maintainable(new DataStructureMutableCore(), element);
            var agencyId = dataStructure.AgencyId;
            var components = element.Elements(Str + "DataStructureComponents");
            foreach (var dimensionElement in components.Elements(Str + "DimensionList").Elements().Where(d => d.Name.Namespace == Str))
            {
                var dimension = Component(new DimensionMutableCore { MeasureDimension = dimensionElement.Name == Str + "MeasureDimension", TimeDimension = dimensionElement.Name == Str + "TimeDimension" }, dimensionElement, agencyId);
                dimension.ConceptRole.AddAll(Roles(dimensionElement, agencyId));
                dimension.FrequencyDimension = dimension.Id == "FREQ" || dimension.ConceptRole.Any(r => r.FullId == "FREQ" || r.FullId == "FREQUENCY");
                dataStructure.Dimensions.Add(dimension);
            }

            foreach (var groupElement in components.Elements(Str + "Group"))
            {
                var group = Identifiable(new GroupMutableCore(), groupElement);
                group.DimensionRef.AddAll(groupElement.Elements(Str + "GroupDimension").Select(g => LocalId(g.Element(Str + "DimensionReference"))));
                dataStructure.Groups.Add(group);
            }

            foreach (var attributeElement in components.Elements(Str + "AttributeList").Elements(Str + "Attribute"))
            {
                var attribute = Component(new AttributeMutableCore { AssignmentStatus = (string)attributeElement.Attribute("assignmentStatus") }, attributeElement, agencyId);
                attribute.ConceptRoles.AddAll(Roles(attributeElement, agencyId));
                var relationship = attributeElement.Elements(Str + "AttributeRelationship");
                var group = relationship.Elements(Str + "Group").FirstOrDefault();
                attribute.DimensionReferences.AddAll(relationship.Elements(Str + "Dimension").Select(LocalId));
                attribute.AttachmentGroup = LocalId(group ?? relationship.Elements(Str + "AttachmentGroup").FirstOrDefault());
                attribute.PrimaryMeasureReference = LocalId(relationship.Elements(Str + "PrimaryMeasure").FirstOrDefault());
                attribute.AttachmentLevel = attribute.PrimaryMeasureReference != null ? AttributeAttachmentLevel.Observation
                    : group != null ? AttributeAttachmentLevel.Group
                    : attribute.DimensionReferences.Count > 0 ? AttributeAttachmentLevel.DimensionGroup : AttributeAttachmentLevel.DataSet;
                dataStructure.Attributes.Add(attribute);
            }

            var measure = components.Elements(Str + "MeasureList").Elements(Str + "PrimaryMeasure").FirstOrDefault();
            if (measure != null)
            {
                dataStructure.PrimaryMeasure = Component(new PrimaryMeasureMutableCore(), measure, agencyId);
            }

            return dataStructure;
        }

        private static IMaintainableMutableObject ReadDataflow(XElement element)
        {
            var dataflow = Maintainable(new DataflowMutableCore(), element);
            dataflow.DataStructureRef = Reference(Required(element, "Structure"), SdmxStructureEnumType.Dsd, dataflow.AgencyId);
            return dataflow;
        }

        private static IMaintainableMutableObject ReadCategoryScheme(XElement element)
        {
            var categoryScheme = Maintainable(new CategorySchemeMutableCore { IsPartial = (bool?)element.Attribute("isPartial") ?? false }, element);
            categoryScheme.Items.AddAll(element.Elements(Str + "Category").Select(ReadCategory));
            return categoryScheme;
        }

        private static ICategoryMutableObject ReadCategory(XElement element)
        {
            var category = Nameable(new CategoryMutableCore(), element);
            category.Items.AddAll(element.Elements(Str + "Category").Select(ReadCategory));
            return category;
        }

        private static IMaintainableMutableObject ReadCategorisation(XElement element)
        {
            var categorisation = Maintainable(new CategorisationMutableCore(), element);
            categorisation.StructureReference = Reference(Required(element, "Source"), SdmxStructureEnumType.Dataflow, categorisation.AgencyId);
            categorisation.CategoryReference = Reference(Required(element, "Target"), SdmxStructureEnumType.Category, categorisation.AgencyId);
            return categorisation;
        }

        private static T Maintainable<T>(T maintainable, XElement element) where T : IMaintainableMutableObject
        {
            Nameable(maintainable, element);
            maintainable.AgencyId = (string)element.Attribute("agencyID");
            maintainable.Version = (string)element.Attribute("version") ?? "1.0";
            maintainable.FinalStructure = TertiaryBool.ParseBoolean((bool?)element.Attribute("isFinal") ?? false);
            maintainable.StartDate = (DateTime?)element.Attribute("validFrom");
            maintainable.EndDate = (DateTime?)element.Attribute("validTo");
            return maintainable;
        }

        private static T Nameable<T>(T nameable, XElement element) where T : INameableMutableObject
        {
            Identifiable(nameable, element);
            foreach (var name in element.Elements(Com + "Name"))
            {
                nameable.AddName(Lang(name), name.Value);
            }

            foreach (var description in element.Elements(Com + "Description"))
            {
                nameable.AddDescription(Lang(description), description.Value);
            }

            return nameable;
        }

        private static T Identifiable<T>(T identifiable, XElement element) where T : IIdentifiableMutableObject
        {
            identifiable.Id = (string)element.Attribute("id");
            foreach (var annotationElement in element.Elements(Com + "Annotations").Elements(Com + "Annotation"))
            {
                var annotation = new AnnotationMutableCore
                {
                    Id = (string)annotationElement.Attribute("id"),
                    Title = (string)annotationElement.Element(Com + "AnnotationTitle"),
                    Type = (string)annotationElement.Element(Com + "AnnotationType")
                };
                var url = (string)annotationElement.Element(Com + "AnnotationURL");
                if (url != null)
                {
                    annotation.Uri = new Uri(url, UriKind.RelativeOrAbsolute);
                }

                foreach (var text in annotationElement.Elements(Com + "AnnotationText"))
                {
                    annotation.AddText(Lang(text), text.Value);
                }

                identifiable.AddAnnotation(annotation);
            }

            return identifiable;
        }

        /// <summary>Reads the concept, the codelist or text format, and an id that defaults to the concept id.</summary>
        private static T Component<T>(T component, XElement element, string agencyId) where T : IComponentMutableObject
        {
            Identifiable(component, element);
            component.ConceptRef = Reference(Required(element, "ConceptIdentity"), SdmxStructureEnumType.Concept, agencyId);
            component.Id = component.Id ?? component.ConceptRef.ChildReference.Id;
            var local = element.Element(Str + "LocalRepresentation");
            if (local != null)
            {
                var enumeration = local.Element(Str + "Enumeration");
                var format = local.Element(Str + "TextFormat") ?? local.Element(Str + "EnumerationFormat");
                component.Representation = new RepresentationMutableCore
                {
                    Representation = enumeration == null ? null : Reference(enumeration, SdmxStructureEnumType.CodeList, agencyId),
                    TextFormat = format == null ? null : TextFormat(format)
                };
            }

            return component;
        }

        private static ITextFormatMutableObject TextFormat(XElement format)
        {
            var textType = (string)format.Attribute("textType");
            var enumType = TextEnumType.String;
            if (textType != null && !Enum.TryParse(textType, true, out enumType))
            {
                throw new SdmxSemmanticException("Unknown text type " + textType);
            }

            return new TextFormatMutableCore
            {
                TextType = TextType.GetFromEnum(enumType),
                Decimals = (long?)format.Attribute("decimals"),
                MinLength = (long?)format.Attribute("minLength"),
                MaxLength = (long?)format.Attribute("maxLength"),
                MinValue = (decimal?)format.Attribute("minValue"),
                MaxValue = (decimal?)format.Attribute("maxValue"),
                Interval = (decimal?)format.Attribute("interval"),
                StartValue = (decimal?)format.Attribute("startValue"),
                EndValue = (decimal?)format.Attribute("endValue"),
                Pattern = (string)format.Attribute("pattern"),
                TimeInterval = (string)format.Attribute("timeInterval"),
                Multilingual = TertiaryBool.ParseBoolean((bool?)format.Attribute("isMultiLingual")),
                Sequence = TertiaryBool.ParseBoolean((bool?)format.Attribute("isSequence"))
            };
        }

        private static IEnumerable<IStructureReference> Roles(XElement component, string agencyId)
        {
            return component.Elements(Str + "ConceptRole").Select(r => Reference(r, SdmxStructureEnumType.Concept, agencyId)).ToList();
        }

        /// <summary>
        /// Reads the Ref (or URN) inside the element. The type comes from its class attribute, else it is the
        /// default; a missing agency is the referencing artefact's, a missing version 1.0.
        /// </summary>
        private static IStructureReference Reference(XElement holder, SdmxStructureEnumType defaultType, string agencyId)
        {
            var urn = holder.Elements().FirstOrDefault(x => x.Name.LocalName == "URN");
            if (urn != null)
            {
                return FromUrn(urn.Value.Trim());
            }

            var reference = holder.Elements().FirstOrDefault(x => x.Name.LocalName == "Ref");
            if (reference == null)
            {
                throw new SdmxSemmanticException("Missing reference in " + holder.Name.LocalName);
            }

            var urnClass = (string)reference.Attribute("class");
            var type = urnClass == null ? defaultType : TypeOf(urnClass);
            var id = (string)reference.Attribute("id");
            var agency = (string)reference.Attribute("agencyID") ?? agencyId;
            var parentId = (string)reference.Attribute("maintainableParentID");
            return parentId == null
                ? new StructureReferenceImpl(agency, id, (string)reference.Attribute("version") ?? "1.0", type)
                : new StructureReferenceImpl(agency, parentId, (string)reference.Attribute("maintainableParentVersion") ?? "1.0", type, id.Split('.'));
        }

        private static IStructureReference FromUrn(string urn)
        {
            var match = UrnPattern.Match(urn);
            if (!match.Success)
            {
                throw new SdmxSemmanticException("Invalid URN " + urn);
            }

            var ids = match.Groups[5].Success ? match.Groups[5].Value.Split('.') : new string[0];
            return new StructureReferenceImpl(match.Groups[2].Value, match.Groups[3].Value, match.Groups[4].Value, TypeOf(match.Groups[1].Value), ids);
        }

        private static SdmxStructureEnumType TypeOf(string urnClass)
        {
            var type = SdmxStructureType.GetFromUrnClass(urnClass);
            if (type == null)
            {
                throw new SdmxSemmanticException("Unsupported reference to a " + urnClass);
            }

            return type.EnumType;
        }

        /// <summary>Gets the id of the Ref inside the element (a local reference), null when there is none.</summary>
        private static string LocalId(XElement holder)
        {
            var reference = holder == null ? null : holder.Elements().FirstOrDefault(x => x.Name.LocalName == "Ref");
            return reference == null ? null : (string)reference.Attribute("id");
        }

        private static XElement Required(XElement parent, string name)
        {
            var child = parent.Element(Str + name);
            if (child == null)
            {
                throw new SdmxSemmanticException(string.Format(CultureInfo.InvariantCulture, "Missing {0} in {1} {2}", name, parent.Name.LocalName, (string)parent.Attribute("id")));
            }

            return child;
        }

        private static string Lang(XElement text)
        {
            return (string)text.Attribute(XNamespace.Xml + "lang") ?? "en";
        }

        private class Workspace : IStructureWorkspace
        {
            private readonly ISdmxObjects _objects;

            public Workspace(ISdmxObjects objects)
            {
                this._objects = objects;
            }

            public ISdmxObjects GetStructureObjects(bool resolveReferences)
            {
                return this._objects;
            }
        }
    }
}

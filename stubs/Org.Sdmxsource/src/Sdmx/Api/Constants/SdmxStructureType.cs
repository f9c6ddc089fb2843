// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using System.Linq;

namespace Org.Sdmxsource.Sdmx.Api.Constants
{
    /// <summary>
    /// The enum holds only these 22 types, while the real SdmxStructureEnumType also covers other
    /// SDMX 2.1 artefacts such as AgencyScheme and ContentConstraint, so no lookup in this stub can
    /// return those.
    /// </summary>
    public enum SdmxStructureEnumType
    {
        Annotation, LocalRepresentation, TextFormat, CodeListRef,
        CodeList, Code, HierarchicalCodelist, Hierarchy, HierarchicalCode,
        ConceptScheme, Concept, CategoryScheme, Category, Categorisation,
        Dsd, Dimension, TimeDimension, MeasureDimension, DataAttribute, PrimaryMeasure, Group, Dataflow
    }

    /// <summary>
    /// The SDMX structure types with their display name and SDMX 2.1 URN package and class.
    /// </summary>
    public sealed class SdmxStructureType : BaseConstantType<SdmxStructureEnumType>
    {
        private static readonly SdmxStructureType[] Values =
        {
            new SdmxStructureType(SdmxStructureEnumType.Annotation, "Annotation", "base", "Annotation", null),
            new SdmxStructureType(SdmxStructureEnumType.LocalRepresentation, "Local Representation", "base", "Representation", null),
            new SdmxStructureType(SdmxStructureEnumType.TextFormat, "Text Format", "base", "TextFormat", null),
            new SdmxStructureType(SdmxStructureEnumType.CodeListRef, "Codelist Reference", "codelist", "IncludedCodelist", SdmxStructureEnumType.HierarchicalCodelist),
            new SdmxStructureType(SdmxStructureEnumType.CodeList, "Codelist", "codelist", "Codelist", null),
            new SdmxStructureType(SdmxStructureEnumType.Code, "Code", "codelist", "Code", SdmxStructureEnumType.CodeList),
            new SdmxStructureType(SdmxStructureEnumType.HierarchicalCodelist, "Hierarchical Codelist", "codelist", "HierarchicalCodelist", null),
            new SdmxStructureType(SdmxStructureEnumType.Hierarchy, "Hierarchy", "codelist", "Hierarchy", SdmxStructureEnumType.HierarchicalCodelist),
            new SdmxStructureType(SdmxStructureEnumType.HierarchicalCode, "Hierarchical Code", "codelist", "HierarchicalCode", SdmxStructureEnumType.HierarchicalCodelist),
            new SdmxStructureType(SdmxStructureEnumType.ConceptScheme, "Concept Scheme", "conceptscheme", "ConceptScheme", null),
            new SdmxStructureType(SdmxStructureEnumType.Concept, "Concept", "conceptscheme", "Concept", SdmxStructureEnumType.ConceptScheme),
            new SdmxStructureType(SdmxStructureEnumType.CategoryScheme, "Category Scheme", "categoryscheme", "CategoryScheme", null),
            new SdmxStructureType(SdmxStructureEnumType.Category, "Category", "categoryscheme", "Category", SdmxStructureEnumType.CategoryScheme),
            new SdmxStructureType(SdmxStructureEnumType.Categorisation, "Categorisation", "categoryscheme", "Categorisation", null),
            new SdmxStructureType(SdmxStructureEnumType.Dsd, "Data Structure", "datastructure", "DataStructure", null),
            new SdmxStructureType(SdmxStructureEnumType.Dimension, "Dimension", "datastructure", "Dimension", SdmxStructureEnumType.Dsd),
            new SdmxStructureType(SdmxStructureEnumType.TimeDimension, "Time Dimension", "datastructure", "TimeDimension", SdmxStructureEnumType.Dsd),
            new SdmxStructureType(SdmxStructureEnumType.MeasureDimension, "Measure Dimension", "datastructure", "MeasureDimension", SdmxStructureEnumType.Dsd),
            new SdmxStructureType(SdmxStructureEnumType.DataAttribute, "Data Attribute", "datastructure", "DataAttribute", SdmxStructureEnumType.Dsd),
            new SdmxStructureType(SdmxStructureEnumType.PrimaryMeasure, "Primary Measure", "datastructure", "PrimaryMeasure", SdmxStructureEnumType.Dsd),
            new SdmxStructureType(SdmxStructureEnumType.Group, "Group", "datastructure", "GroupDimensionDescriptor", SdmxStructureEnumType.Dsd),
            new SdmxStructureType(SdmxStructureEnumType.Dataflow, "Dataflow", "datastructure", "Dataflow", null)
        };

        private readonly string _name;

        private readonly string _package;

        private readonly SdmxStructureEnumType? _maintainable;

        private SdmxStructureType(SdmxStructureEnumType enumType, string name, string package, string urnClass, SdmxStructureEnumType? maintainable)
            : base(enumType)
        {
            this._name = name;
            this._package = package;
            this.UrnClass = urnClass;
            this._maintainable = maintainable;
        }

        /// <summary>Gets the class name used in URNs and in the class attribute of references.</summary>
        internal string UrnClass { get; }

        /// <summary>Gets the maintainable type that holds this type, itself for a maintainable.</summary>
        internal SdmxStructureType MaintainableStructureType
        {
            get { return this._maintainable.HasValue ? GetFromEnum(this._maintainable.Value) : this; }
        }

        public static SdmxStructureType GetFromEnum(SdmxStructureEnumType enumType)
        {
            return Values.First(v => v.EnumType == enumType);
        }

        /// <summary>Gets the maintainable or item type with the URN class, e.g. Codelist; null if unknown.</summary>
        internal static SdmxStructureType GetFromUrnClass(string urnClass)
        {
            return Values.FirstOrDefault(v => v._package != "base" && v.UrnClass == urnClass);
        }

        /// <summary>
        /// urn:sdmx:org.sdmx.infomodel.PACKAGE.CLASS=AGENCY:ID(VERSION)[.ITEM[.SUBITEM]].
        /// </summary>
        public Uri GenerateUrn(string agencyId, string maintainableId, string version, params string[] identifiableIds)
        {
            var urn = string.Format("urn:sdmx:org.sdmx.infomodel.{0}.{1}={2}:{3}({4})", this._package, this.UrnClass, agencyId, maintainableId, version);
            if (identifiableIds != null && identifiableIds.Length > 0)
            {
                urn += "." + string.Join(".", identifiableIds);
            }

            return new Uri(urn);
        }

        public override string ToString()
        {
            return this._name;
        }
    }
}

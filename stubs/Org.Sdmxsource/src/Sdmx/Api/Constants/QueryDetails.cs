// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;

namespace Org.Sdmxsource.Sdmx.Api.Constants
{
    public enum StructureQueryDetailEnumType
    {
        Full
    }

    public enum StructureReferenceDetailEnumType
    {
        Descendants
    }

    public enum ComplexStructureQueryDetailEnumType
    {
        Full
    }

    /// <summary>How much of the queried structures a structure query returns.</summary>
    public sealed class StructureQueryDetail : BaseConstantType<StructureQueryDetailEnumType>
    {
        private static readonly IDictionary<StructureQueryDetailEnumType, StructureQueryDetail> Values = All(e => new StructureQueryDetail(e));

        private StructureQueryDetail(StructureQueryDetailEnumType enumType)
            : base(enumType)
        {
        }

        public static StructureQueryDetail GetFromEnum(StructureQueryDetailEnumType enumType)
        {
            return Values[enumType];
        }
    }

    /// <summary>Which referenced structures a structure query returns as well.</summary>
    public sealed class StructureReferenceDetail : BaseConstantType<StructureReferenceDetailEnumType>
    {
        private static readonly IDictionary<StructureReferenceDetailEnumType, StructureReferenceDetail> Values = All(e => new StructureReferenceDetail(e));

        private StructureReferenceDetail(StructureReferenceDetailEnumType enumType)
            : base(enumType)
        {
        }

        public static StructureReferenceDetail GetFromEnum(StructureReferenceDetailEnumType enumType)
        {
            return Values[enumType];
        }
    }

    /// <summary>How much of the queried structures a complex structure query returns.</summary>
    public sealed class ComplexStructureQueryDetail : BaseConstantType<ComplexStructureQueryDetailEnumType>
    {
        private static readonly IDictionary<ComplexStructureQueryDetailEnumType, ComplexStructureQueryDetail> Values = All(e => new ComplexStructureQueryDetail(e));

        private ComplexStructureQueryDetail(ComplexStructureQueryDetailEnumType enumType)
            : base(enumType)
        {
        }

        public static ComplexStructureQueryDetail GetFromEnum(ComplexStructureQueryDetailEnumType enumType)
        {
            return Values[enumType];
        }
    }
}

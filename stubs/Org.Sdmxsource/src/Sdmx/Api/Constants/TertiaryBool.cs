// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;

namespace Org.Sdmxsource.Sdmx.Api.Constants
{
    public enum TertiaryBoolEnumType
    {
        Unset, True, False
    }

    /// <summary>A boolean that may be unset.</summary>
    public sealed class TertiaryBool : BaseConstantType<TertiaryBoolEnumType>
    {
        private static readonly IDictionary<TertiaryBoolEnumType, TertiaryBool> Values = All(e => new TertiaryBool(e));

        private TertiaryBool(TertiaryBoolEnumType enumType)
            : base(enumType)
        {
        }

        public bool IsTrue
        {
            get { return this.EnumType == TertiaryBoolEnumType.True; }
        }

        /// <summary>Gets True or False, or Unset for null.</summary>
        public static TertiaryBool ParseBoolean(bool? value)
        {
            return Values[value.HasValue ? (value.Value ? TertiaryBoolEnumType.True : TertiaryBoolEnumType.False) : TertiaryBoolEnumType.Unset];
        }

        public bool IsSet()
        {
            return this.EnumType != TertiaryBoolEnumType.Unset;
        }
    }
}

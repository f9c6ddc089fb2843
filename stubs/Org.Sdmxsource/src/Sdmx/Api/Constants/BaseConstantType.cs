// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Org.Sdmxsource.Sdmx.Api.Constants
{
    /// <summary>
    /// Base of the enum-like constant classes: one instance per enum value, converting implicitly to it.
    /// </summary>
    public abstract class BaseConstantType<T> where T : struct
    {
        protected BaseConstantType(T enumType)
        {
            this.EnumType = enumType;
        }

        public T EnumType { get; }

        public static implicit operator T(BaseConstantType<T> value)
        {
            return value.EnumType;
        }

        public override string ToString()
        {
            return this.EnumType.ToString();
        }

        /// <summary>One instance per enum value.</summary>
        protected static IDictionary<T, TSelf> All<TSelf>(Func<T, TSelf> create)
        {
            return Enum.GetValues(typeof(T)).Cast<T>().ToDictionary(e => e, create);
        }
    }
}

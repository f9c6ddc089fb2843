// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using System.Linq;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base
{
    /// <summary>
    /// Base of the mutable objects. DeepCopy copies the object with the lists and mutable objects it holds;
    /// texts, references and constants do not change and are shared.
    /// </summary>
    public abstract class MutableCore : IMutableObject
    {
        private readonly SdmxStructureType _structureType;

        protected MutableCore(SdmxStructureEnumType structureType)
        {
            this._structureType = SdmxStructureType.GetFromEnum(structureType);
        }

        public virtual SdmxStructureType StructureType
        {
            get { return this._structureType; }
        }

        internal MutableCore DeepCopy()
        {
            var copy = (MutableCore)this.MemberwiseClone();
            copy.CopyContent();
            return copy;
        }

        /// <summary>Called on a new shallow copy: replaces the lists and mutable objects it shares by copies.</summary>
        protected virtual void CopyContent()
        {
        }

        protected static IList<T> CopyList<T>(IList<T> list)
        {
            return list.Select(CopyItem).ToList();
        }

        protected static T CopyItem<T>(T item)
        {
            var mutable = item as MutableCore;
            return mutable == null ? item : (T)(object)mutable.DeepCopy();
        }
    }
}

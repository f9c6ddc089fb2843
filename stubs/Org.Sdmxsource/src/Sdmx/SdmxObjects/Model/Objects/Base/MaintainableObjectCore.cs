// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Base
{
    /// <summary>
    /// An immutable maintainable: a validated private copy of its mutable form (version 1.0 when none was given).
    /// </summary>
    internal abstract class MaintainableObjectCore<TMutable> : IMaintainableObject
        where TMutable : class, IMaintainableMutableObject
    {
        private readonly TMutable _content;

        protected MaintainableObjectCore(TMutable mutable)
        {
            this._content = Copy(mutable);
            if (string.IsNullOrEmpty(this._content.Version))
            {
                this._content.Version = "1.0";
            }

            Validator.CheckMaintainable(this._content);
        }

        public string Id
        {
            get { return this._content.Id; }
        }

        public Uri Urn
        {
            get { return this._content.StructureType.GenerateUrn(this.AgencyId, this.Id, this.Version); }
        }

        public string Name
        {
            get { return Validator.Text(this._content.Names); }
        }

        public string Description
        {
            get { return Validator.Text(this._content.Descriptions); }
        }

        public string AgencyId
        {
            get { return this._content.AgencyId; }
        }

        public string Version
        {
            get { return this._content.Version; }
        }

        public IStructureReference AsReference
        {
            get { return new StructureReferenceImpl(this.AgencyId, this.Id, this.Version, this._content.StructureType.EnumType); }
        }

        /// <summary>Gets a new mutable copy.</summary>
        public TMutable MutableInstance
        {
            get { return Copy(this._content); }
        }

        IMaintainableMutableObject IMaintainableObject.MutableInstance
        {
            get { return this.MutableInstance; }
        }

        /// <summary>Gets the private copy, for the derived classes to read.</summary>
        protected TMutable Content
        {
            get { return this._content; }
        }

        private static TMutable Copy(TMutable mutable)
        {
            return (TMutable)(object)((MutableCore)(object)mutable).DeepCopy();
        }
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace Org.Sdmxsource.Sdmx.Util.Objects.Reference
{
    /// <summary>
    /// A typed reference to a maintainable, or to an item or component in it. Two references are equal when
    /// agency, id, version, target type and inner ids are, i.e. when their target URNs are.
    /// </summary>
    public class StructureReferenceImpl : MaintainableRefObjectImpl, IStructureReference
    {
        private readonly SdmxStructureType _targetType;

        private readonly string[] _identifiableIds;

        public StructureReferenceImpl(IMaintainableRefObject maintainableReference, SdmxStructureEnumType targetType)
            : this(maintainableReference.AgencyId, maintainableReference.MaintainableId, maintainableReference.Version, targetType)
        {
        }

        public StructureReferenceImpl(string agencyId, string maintainableId, string version, SdmxStructureEnumType targetType, params string[] identifiableIds)
            : base(agencyId, maintainableId, version)
        {
            this._targetType = SdmxStructureType.GetFromEnum(targetType);
            this._identifiableIds = identifiableIds ?? new string[0];
        }

        public IMaintainableRefObject MaintainableReference
        {
            get { return new MaintainableRefObjectImpl(this.AgencyId, this.MaintainableId, this.Version); }
        }

        public SdmxStructureType MaintainableStructureEnumType
        {
            get { return this._targetType.MaintainableStructureType; }
        }

        public IIdentifiableRefObject ChildReference
        {
            // Only the first identifiable id is kept here, with no chained child reference for
            // deeper ids, while the library's reference links one child reference per id.
            get { return this._identifiableIds.Length == 0 ? null : new IdentifiableRef(this._identifiableIds[0]); }
        }

        public string FullId
        {
            get { return this._identifiableIds.Length == 0 ? null : string.Join(".", this._identifiableIds); }
        }

        public Uri TargetUrn
        {
            get { return this._targetType.GenerateUrn(this.AgencyId, this.MaintainableId, this.Version, this._identifiableIds); }
        }

        public override bool Equals(object obj)
        {
            var other = obj as IStructureReference;
            return other != null && string.Equals(other.TargetUrn.ToString(), this.ToString(), StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        public override string ToString()
        {
            return this.TargetUrn.ToString();
        }

        private class IdentifiableRef : IIdentifiableRefObject
        {
            public IdentifiableRef(string id)
            {
                this.Id = id;
            }

            public string Id { get; }
        }
    }
}

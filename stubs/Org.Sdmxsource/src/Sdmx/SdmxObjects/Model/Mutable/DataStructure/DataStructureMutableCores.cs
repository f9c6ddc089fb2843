// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using System.Linq;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.DataStructure;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.DataStructure
{
    public class DataStructureMutableCore : MaintainableMutableCore<IDataStructureObject>, IDataStructureMutableObject
    {
        public DataStructureMutableCore()
            : base(SdmxStructureEnumType.Dsd)
        {
        }

        public IList<IDimensionMutableObject> Dimensions { get; private set; } = new List<IDimensionMutableObject>();

        public IList<IGroupMutableObject> Groups { get; private set; } = new List<IGroupMutableObject>();

        public IList<IAttributeMutableObject> Attributes { get; private set; } = new List<IAttributeMutableObject>();

        public IPrimaryMeasureMutableObject PrimaryMeasure { get; set; }

        public override IDataStructureObject ImmutableInstance
        {
            get { return new DataStructureObjectCore(this); }
        }

        public IComponentMutableObject GetComponent(string id)
        {
            return this.Dimensions.Concat<IComponentMutableObject>(this.Attributes).Concat(new[] { this.PrimaryMeasure })
                .FirstOrDefault(c => c != null && c.Id == id);
        }

        protected override void CopyContent()
        {
            base.CopyContent();
            this.Dimensions = CopyList(this.Dimensions);
            this.Groups = CopyList(this.Groups);
            this.Attributes = CopyList(this.Attributes);
            this.PrimaryMeasure = CopyItem(this.PrimaryMeasure);
        }
    }

    /// <summary>A dimension; the measure and time dimensions too, told apart by StructureType.</summary>
    public class DimensionMutableCore : ComponentMutableCore, IDimensionMutableObject
    {
        public DimensionMutableCore()
            : base(SdmxStructureEnumType.Dimension)
        {
        }

        public override SdmxStructureType StructureType
        {
            get
            {
                return SdmxStructureType.GetFromEnum(this.TimeDimension ? SdmxStructureEnumType.TimeDimension
                    : this.MeasureDimension ? SdmxStructureEnumType.MeasureDimension : SdmxStructureEnumType.Dimension);
            }
        }

        public bool FrequencyDimension { get; set; }

        public bool MeasureDimension { get; set; }

        public bool TimeDimension { get; set; }

        public IList<IStructureReference> ConceptRole { get; private set; } = new List<IStructureReference>();

        protected override void CopyContent()
        {
            base.CopyContent();
            this.ConceptRole = CopyList(this.ConceptRole);
        }
    }

    public class AttributeMutableCore : ComponentMutableCore, IAttributeMutableObject
    {
        public AttributeMutableCore()
            : base(SdmxStructureEnumType.DataAttribute)
        {
        }

        public string AssignmentStatus { get; set; }

        public AttributeAttachmentLevel AttachmentLevel { get; set; }

        public string AttachmentGroup { get; set; }

        public IList<string> DimensionReferences { get; private set; } = new List<string>();

        public string PrimaryMeasureReference { get; set; }

        public IList<IStructureReference> ConceptRoles { get; private set; } = new List<IStructureReference>();

        protected override void CopyContent()
        {
            base.CopyContent();
            this.DimensionReferences = CopyList(this.DimensionReferences);
            this.ConceptRoles = CopyList(this.ConceptRoles);
        }
    }

    public class PrimaryMeasureMutableCore : ComponentMutableCore, IPrimaryMeasureMutableObject
    {
        public PrimaryMeasureMutableCore()
            : base(SdmxStructureEnumType.PrimaryMeasure)
        {
        }
    }

    public class GroupMutableCore : IdentifiableMutableCore, IGroupMutableObject
    {
        public GroupMutableCore()
            : base(SdmxStructureEnumType.Group)
        {
        }

        public IList<string> DimensionRef { get; private set; } = new List<string>();

        protected override void CopyContent()
        {
            base.CopyContent();
            this.DimensionRef = CopyList(this.DimensionRef);
        }
    }
}

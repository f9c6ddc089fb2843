// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure
{
    public interface IDataflowMutableObject : IMaintainableMutableObject
    {
        IStructureReference DataStructureRef { get; set; }

        new IDataflowObject ImmutableInstance { get; }
    }

    /// <summary>A data structure definition (DSD).</summary>
    public interface IDataStructureMutableObject : IMaintainableMutableObject
    {
        /// <summary>Gets the dimensions in key order, with the measure and time dimensions.</summary>
        IList<IDimensionMutableObject> Dimensions { get; }

        IList<IGroupMutableObject> Groups { get; }

        IList<IAttributeMutableObject> Attributes { get; }

        IPrimaryMeasureMutableObject PrimaryMeasure { get; set; }

        new IDataStructureObject ImmutableInstance { get; }

        /// <summary>Gets the dimension, attribute or primary measure with the id, or null.</summary>
        IComponentMutableObject GetComponent(string id);
    }

    /// <summary>A DSD with the SDMX 2.0 cross-sectional attachment levels.</summary>
    public interface ICrossSectionalDataStructureMutableObject : IDataStructureMutableObject
    {
        IList<string> CrossSectionalAttachDataSet { get; }

        IList<string> CrossSectionalAttachGroup { get; }

        IList<string> CrossSectionalAttachSection { get; }

        IList<string> CrossSectionalAttachObservation { get; }

        IDictionary<string, IList<string>> AttributeToMeasureMap { get; }
    }

    public interface IDimensionMutableObject : IComponentMutableObject
    {
        bool FrequencyDimension { get; set; }

        bool MeasureDimension { get; set; }

        bool TimeDimension { get; set; }

        IList<IStructureReference> ConceptRole { get; }
    }

    public interface IAttributeMutableObject : IComponentMutableObject
    {
        /// <summary>Gets or sets Mandatory or Conditional.</summary>
        string AssignmentStatus { get; set; }

        AttributeAttachmentLevel AttachmentLevel { get; set; }

        /// <summary>Gets or sets the group of a Group level attribute (or of a DimensionGroup one).</summary>
        string AttachmentGroup { get; set; }

        /// <summary>Gets the dimension ids of a DimensionGroup level attribute.</summary>
        IList<string> DimensionReferences { get; }

        /// <summary>Gets or sets the primary measure id of an Observation level attribute.</summary>
        string PrimaryMeasureReference { get; set; }

        IList<IStructureReference> ConceptRoles { get; }
    }

    public interface IPrimaryMeasureMutableObject : IComponentMutableObject
    {
    }

    /// <summary>A group of dimensions that attributes can attach to.</summary>
    public interface IGroupMutableObject : IIdentifiableMutableObject
    {
        IList<string> DimensionRef { get; }
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base
{
    public abstract class AnnotableMutableCore : MutableCore, IAnnotableMutableObject
    {
        protected AnnotableMutableCore(SdmxStructureEnumType structureType)
            : base(structureType)
        {
        }

        public IList<IAnnotationMutableObject> Annotations { get; private set; } = new List<IAnnotationMutableObject>();

        public void AddAnnotation(IAnnotationMutableObject annotation)
        {
            this.Annotations.Add(annotation);
        }

        protected override void CopyContent()
        {
            base.CopyContent();
            this.Annotations = CopyList(this.Annotations);
        }
    }

    public abstract class IdentifiableMutableCore : AnnotableMutableCore, IIdentifiableMutableObject
    {
        protected IdentifiableMutableCore(SdmxStructureEnumType structureType)
            : base(structureType)
        {
        }

        public string Id { get; set; }
    }

    public abstract class NameableMutableCore : IdentifiableMutableCore, INameableMutableObject
    {
        protected NameableMutableCore(SdmxStructureEnumType structureType)
            : base(structureType)
        {
        }

        public IList<ITextTypeWrapperMutableObject> Names { get; private set; } = new List<ITextTypeWrapperMutableObject>();

        public IList<ITextTypeWrapperMutableObject> Descriptions { get; private set; } = new List<ITextTypeWrapperMutableObject>();

        public void AddName(string locale, string name)
        {
            this.Names.Add(new TextTypeWrapperMutableCore(locale, name));
        }

        public void AddDescription(string locale, string description)
        {
            this.Descriptions.Add(new TextTypeWrapperMutableCore(locale, description));
        }

        protected override void CopyContent()
        {
            base.CopyContent();
            this.Names = CopyList(this.Names);
            this.Descriptions = CopyList(this.Descriptions);
        }
    }

    /// <summary>A component of a data structure.</summary>
    public abstract class ComponentMutableCore : IdentifiableMutableCore, IComponentMutableObject
    {
        protected ComponentMutableCore(SdmxStructureEnumType structureType)
            : base(structureType)
        {
        }

        public IStructureReference ConceptRef { get; set; }

        public IRepresentationMutableObject Representation { get; set; }

        protected override void CopyContent()
        {
            base.CopyContent();
            this.Representation = CopyItem(this.Representation);
        }
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;

namespace Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base
{
    public interface IMutableObject
    {
        SdmxStructureType StructureType { get; }
    }

    public interface IAnnotationMutableObject : IMutableObject
    {
        string Id { get; set; }

        string Title { get; set; }

        string Type { get; set; }

        Uri Uri { get; set; }

        IList<ITextTypeWrapperMutableObject> Text { get; }

        void AddText(string locale, string text);
    }

    public interface IAnnotableMutableObject : IMutableObject
    {
        IList<IAnnotationMutableObject> Annotations { get; }

        void AddAnnotation(IAnnotationMutableObject annotation);
    }

    public interface IIdentifiableMutableObject : IAnnotableMutableObject
    {
        string Id { get; set; }
    }

    public interface INameableMutableObject : IIdentifiableMutableObject
    {
        IList<ITextTypeWrapperMutableObject> Names { get; }

        IList<ITextTypeWrapperMutableObject> Descriptions { get; }

        void AddName(string locale, string name);

        void AddDescription(string locale, string description);
    }

    /// <summary>
    /// Only these maintainable members are declared here, while the real IMaintainableMutableObject
    /// also has others such as ExternalReference, Stub and StructureURL.
    /// </summary>
    public interface IMaintainableMutableObject : INameableMutableObject
    {
        string AgencyId { get; set; }

        string Version { get; set; }

        TertiaryBool FinalStructure { get; set; }

        DateTime? StartDate { get; set; }

        DateTime? EndDate { get; set; }

        /// <summary>Gets a validated immutable copy; throws SdmxSemmanticException for an invalid id, agency or version.</summary>
        IMaintainableObject ImmutableInstance { get; }
    }

    public interface IItemMutableObject : INameableMutableObject
    {
    }

    public interface IItemSchemeMutableObject<T> : IMaintainableMutableObject where T : IItemMutableObject
    {
        IList<T> Items { get; }

        bool IsPartial { get; set; }

        void AddItem(T item);

        /// <summary>Removes the top-level item with the id; false if there is none.</summary>
        bool RemoveItem(string id);
    }

    /// <summary>A text in one language.</summary>
    public interface ITextTypeWrapperMutableObject
    {
        string Locale { get; }

        string Value { get; }
    }
}

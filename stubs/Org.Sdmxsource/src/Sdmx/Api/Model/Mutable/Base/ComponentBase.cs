// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base
{
    /// <summary>A data structure component: a dimension, attribute or primary measure.</summary>
    public interface IComponentMutableObject : IIdentifiableMutableObject
    {
        /// <summary>Gets or sets the reference to the concept, with the concept id as child reference.</summary>
        IStructureReference ConceptRef { get; set; }

        IRepresentationMutableObject Representation { get; set; }
    }

    /// <summary>The values a component takes: the codes of a codelist or a text format.</summary>
    public interface IRepresentationMutableObject : IMutableObject
    {
        /// <summary>Gets or sets the reference to the codelist (or concept scheme), null when not coded.</summary>
        IStructureReference Representation { get; set; }

        ITextFormatMutableObject TextFormat { get; set; }
    }

    public interface ITextFormatMutableObject : IMutableObject
    {
        TextType TextType { get; set; }

        long? Decimals { get; set; }

        long? MinLength { get; set; }

        long? MaxLength { get; set; }

        decimal? MinValue { get; set; }

        decimal? MaxValue { get; set; }

        decimal? Interval { get; set; }

        decimal? StartValue { get; set; }

        decimal? EndValue { get; set; }

        string Pattern { get; set; }

        string TimeInterval { get; set; }

        TertiaryBool Multilingual { get; set; }

        TertiaryBool Sequence { get; set; }
    }
}

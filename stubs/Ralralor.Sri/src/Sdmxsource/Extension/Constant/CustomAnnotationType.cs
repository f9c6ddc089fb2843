// Stand-in for the maker's SDMX extension library: the annotations the program writes on artefacts.
namespace Ralralor.Sdmxsource.Extension.Constant
{
    using System;
    using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;

    /// <summary>
    /// The annotation types the program uses; the name is written as the annotation's Type.
    /// </summary>
    public enum CustomAnnotationType
    {
        /// <summary>Not one of the program's annotations.</summary>
        None,
        /// <summary>Marks a dataflow not in production; the program names it both ways.</summary>
        Production,
        NotProduction = Production,
        /// <summary>Marks a dataflow in external usage, i.e. not in usage; named both ways too.</summary>
        InUsage,
        NotInUsage = InUsage,
        Order,
        SysOrderRecord,
        DataReportingPeriod
    }

    /// <summary>
    /// Conversions between <see cref="CustomAnnotationType"/> and annotations.
    /// </summary>
    public static class CustomAnnotationTypeExtension
    {
        /// <summary>Builds an annotation of this type, with the value as its title.</summary>
        public static T ToAnnotation<T>(this CustomAnnotationType type, string value = null) where T : IAnnotationMutableObject, new()
        {
            return new T { Type = type.ToString(), Title = value };
        }

        /// <summary>The type of the annotation, or None when it is not one of the program's.</summary>
        public static CustomAnnotationType FromAnnotation(this IAnnotationMutableObject annotation)
        {
            CustomAnnotationType type;
            return annotation.Type != null && Enum.TryParse(annotation.Type, false, out type) && Enum.IsDefined(typeof(CustomAnnotationType), type) ? type : CustomAnnotationType.None;
        }

        /// <summary>The value of the annotation: its title.</summary>
        public static string ValueFromAnnotation(this IAnnotationMutableObject annotation)
        {
            return annotation.Title;
        }
    }
}

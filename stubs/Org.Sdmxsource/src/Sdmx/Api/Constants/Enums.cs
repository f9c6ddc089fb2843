// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
namespace Org.Sdmxsource.Sdmx.Api.Constants
{
    public enum SdmxSchemaEnumType
    {
        VersionTwo
    }

    /// <summary>What an attribute value is attached to.</summary>
    public enum AttributeAttachmentLevel
    {
        Null, DataSet, Group, DimensionGroup, Observation
    }
}

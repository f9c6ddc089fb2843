// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
namespace Org.Sdmxsource.Sdmx.Api.Exception
{
    /// <summary>An SDMX error, e.g. a file that is not an SDMX-ML structure message.</summary>
    public class SdmxException : System.Exception
    {
        public SdmxException(string message)
            : base(message)
        {
        }

        public SdmxException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>A value breaking an SDMX rule, e.g. an invalid id, version or locale.</summary>
    public class SdmxSemmanticException : SdmxException
    {
        public SdmxSemmanticException(string message)
            : base(message)
        {
        }
    }

    /// <summary>A maintainable artefact that could not be read; the cause is the inner exception.</summary>
    public class MaintainableObjectException : SdmxException
    {
        public MaintainableObjectException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

namespace Ralralor.Ma.Model.Transcoding
{
    /// <summary>
    /// Holds nothing: the program imports this namespace, and a namespace reaches other
    /// assemblies only through a type.
    /// </summary>
    internal static class TranscodingNamespace
    {
    }
}

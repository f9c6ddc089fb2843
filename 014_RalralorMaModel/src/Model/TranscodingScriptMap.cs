namespace Ralralor.Ma.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Scripts keyed by TR_SCRIPT_ID.
    /// </summary>
    public class TranscodingScriptMap : Dictionary<long, TranscodingScript>
    {
    }
}

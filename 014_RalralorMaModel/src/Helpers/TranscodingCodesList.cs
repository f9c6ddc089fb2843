namespace Ralralor.Ma.Helpers
{
    using System.Collections.Generic;

    /// <summary>
    /// The codes of several columns keyed by column name; the lists are row aligned, so the same
    /// index in each list is one row.
    /// </summary>
    public class TranscodingCodesList : Dictionary<string, List<string>>
    {
    }
}

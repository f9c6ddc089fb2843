namespace Ralralor.Ma.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// The descriptions of a local code.
    /// </summary>
    public class LocalisedStringCollection : List<LocalisedDescription>
    {
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;

namespace Org.Sdmxsource.Sdmx.Api.Model.Base
{
    /// <summary>An SDMX time period such as 2001, 2001-Q1, 2001-S2, 2001-01 or 2001-01-31.</summary>
    public interface ISdmxDate
    {
        /// <summary>Gets the first instant of the period.</summary>
        DateTime Date { get; }

        /// <summary>Gets the period as given, e.g. 2001-Q1.</summary>
        string DateInSdmxFormat { get; }
    }
}

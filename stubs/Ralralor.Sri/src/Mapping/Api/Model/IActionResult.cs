// Stand-in for the maker's mapping API: the result of an action.
using System;
using System.Collections.Generic;
using Ralralor.Sri.Mapping.Api.Constant;

namespace Ralralor.Sri.Mapping.Api.Model
{
    /// <summary>
    /// The status of an action, its messages and the exceptions it caught (may be null).
    /// </summary>
    public interface IActionResult
    {
        StatusType Status { get; }

        IEnumerable<string> Messages { get; }

        IEnumerable<Exception> Exceptions { get; }
    }
}

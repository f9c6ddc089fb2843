// Stand-in for the maker's mapping API: a plain action result.
using System;
using System.Collections.Generic;
using Ralralor.Sri.Mapping.Api.Constant;

namespace Ralralor.Sri.Mapping.Api.Model
{
    /// <summary>
    /// An <see cref="IActionResult"/> with at least one message.
    /// </summary>
    public class ActionResult : IActionResult
    {
        public ActionResult(StatusType status, string message, params Exception[] exceptions)
        {
            this.Status = status;
            this.Messages = new[] { message };
            this.Exceptions = exceptions.Length == 0 ? null : exceptions;
        }

        public StatusType Status { get; private set; }

        public IEnumerable<string> Messages { get; private set; }

        public IEnumerable<Exception> Exceptions { get; private set; }
    }
}

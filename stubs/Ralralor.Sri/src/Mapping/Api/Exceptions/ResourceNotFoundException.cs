// Stand-in for the maker's mapping API library: a requested resource is not available.
using System;

namespace Ralralor.Sri.Mapping.Api.Exceptions
{
    public class ResourceNotFoundException : Exception
    {
        public ResourceNotFoundException(string message)
            : base(message)
        {
        }
    }
}

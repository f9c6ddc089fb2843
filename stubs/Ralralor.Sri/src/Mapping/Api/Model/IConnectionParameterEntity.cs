// Stand-in for the maker's mapping API library: one setting of a connection.
using System.Collections.Generic;

namespace Ralralor.Sri.Mapping.Api.Model
{
    public interface IConnectionParameterEntity
    {
        object Value { get; }

        /// <summary>The sub-types (e.g. "DSN", "Driver") the setting belongs to; none means all.</summary>
        ICollection<string> AllowedSubTypes { get; }

        /// <summary>Whether the setting belongs to some sub-types only.</summary>
        bool ForSpecificSubType { get; }

        /// <summary>The values to choose from, if the setting is a choice.</summary>
        ISet<string> AllowedValues { get; }

        /// <summary>Whether the setting has no value (null or empty), so it is left out of a connection string.</summary>
        bool IsItDefault();
    }
}

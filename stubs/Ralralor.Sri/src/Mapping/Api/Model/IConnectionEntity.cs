// Stand-in for the maker's mapping API library: a connection as a form of settings.
using System.Collections.Generic;
using Ralralor.Sri.Mapping.Api.Constant;

namespace Ralralor.Sri.Mapping.Api.Model
{
    public interface IConnectionEntity
    {
        string Name { get; set; }

        string EntityId { get; set; }

        string StoreId { get; set; }

        string Description { get; set; }

        /// <summary>The database type, e.g. "Odbc".</summary>
        string DatabaseVendorType { get; }

        string DbName { get; }

        /// <summary>The chosen sub-type, e.g. "DSN" or "Driver".</summary>
        string SubType { get; }

        /// <summary>The settings by name, compared case-insensitively.</summary>
        IDictionary<string, IConnectionParameterEntity> Settings { get; }

        /// <summary>
        /// Adds the setting, replacing one of the same name. The type and the two flags are hints for
        /// a settings form, which this stand-in does not keep.
        /// </summary>
        IConnectionParameterEntity AddSetting(string name, ParameterType type, object value, bool required = false, bool advanced = false);
    }
}

// Stand-in for the maker's mapping API library: a connection as a form of settings.
using System;
using System.Collections.Generic;
using Ralralor.Sri.Mapping.Api.Constant;

namespace Ralralor.Sri.Mapping.Api.Model
{
    public class ConnectionEntity : IConnectionEntity
    {
        private readonly Dictionary<string, IConnectionParameterEntity> _settings = new Dictionary<string, IConnectionParameterEntity>(StringComparer.OrdinalIgnoreCase);

        private readonly List<string> _subTypeList = new List<string>();

        public string Name { get; set; }

        public string EntityId { get; set; }

        public string StoreId { get; set; }

        public string Description { get; set; }

        public string DatabaseVendorType { get; set; }

        public string DbName { get; set; }

        public string SubType { get; set; }

        /// <summary>The sub-types to choose from.</summary>
        public IList<string> SubTypeList
        {
            get { return this._subTypeList; }
        }

        public IDictionary<string, IConnectionParameterEntity> Settings
        {
            get { return this._settings; }
        }

        public IConnectionParameterEntity AddSetting(string name, ParameterType type, object value, bool required = false, bool advanced = false)
        {
            var setting = new ConnectionParameterEntity { Value = value };
            this._settings[name] = setting;
            return setting;
        }
    }
}

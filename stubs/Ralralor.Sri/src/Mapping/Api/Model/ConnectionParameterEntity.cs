// Stand-in for the maker's mapping API library: one setting of a connection.
using System.Collections.Generic;

namespace Ralralor.Sri.Mapping.Api.Model
{
    internal sealed class ConnectionParameterEntity : IConnectionParameterEntity
    {
        private readonly List<string> _allowedSubTypes = new List<string>();

        private readonly HashSet<string> _allowedValues = new HashSet<string>();

        public object Value { get; set; }

        public ICollection<string> AllowedSubTypes
        {
            get { return this._allowedSubTypes; }
        }

        public bool ForSpecificSubType
        {
            get { return this._allowedSubTypes.Count > 0; }
        }

        public ISet<string> AllowedValues
        {
            get { return this._allowedValues; }
        }

        public bool IsItDefault()
        {
            return this.Value == null || string.Empty.Equals(this.Value);
        }
    }
}

using System.Collections.Generic;

namespace Ralralor.Sri.Security.Model
{
    /// <summary>
    /// A security user with his access rules and the mapping stores he may use.
    /// </summary>
    public class User
    {
        private readonly List<AccessRule> _accessRules = new List<AccessRule>();
        private readonly List<MappingStoreInfo> _mappingStores = new List<MappingStoreInfo>();

        public string Name { get; set; }

        public IList<AccessRule> AccessRules
        {
            get { return this._accessRules; }
        }

        public IList<MappingStoreInfo> MappingStores
        {
            get { return this._mappingStores; }
        }

        public MappingStoreInfo DefaultMappingStore { get; set; }
    }
}

// Stand-in for the maker's mapping API library: checks component mappings before they are used.
using System.Collections.Generic;
using Ralralor.Sri.Mapping.Api.Model;

namespace Ralralor.Sri.Mapping.Api.Manager
{
    public interface IComponentMappingValidationManager
    {
        /// <summary>The errors that keep the mapping set from giving data; empty when there are none.</summary>
        IList<string> Validate(MappingSetEntity mappingSet);
    }
}

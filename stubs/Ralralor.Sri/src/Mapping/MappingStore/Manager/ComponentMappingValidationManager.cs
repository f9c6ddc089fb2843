// Stand-in for the maker's mapping-store library: the checks a mapping set must pass before data is read with it.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralralor.Sri.Mapping.Api.Manager;
using Ralralor.Sri.Mapping.Api.Model;

namespace Ralralor.Sri.Mapping.MappingStore.Manager
{
    /// <summary>
    /// A mapping needs a column or a constant, and a transcoding when it joins several columns or
    /// components (1-N, N-1).
    /// </summary>
    public class ComponentMappingValidationManager : IComponentMappingValidationManager
    {
        public IList<string> Validate(MappingSetEntity mappingSet)
        {
            var errors = new List<string>();
            foreach (var mapping in mappingSet.ComponentMappings.Where(m => m.Components.Count > 0))
            {
                var components = string.Join(", ", mapping.Components.Select(c => c.Id));
                if (mapping.Columns.Count == 0 && mapping.Constant == null)
                {
                    errors.Add(string.Format(CultureInfo.InvariantCulture, "The mapping of {0} has neither a column nor a constant.", components));
                }
                else if ((mapping.Columns.Count > 1 || mapping.Components.Count > 1) && mapping.Transcoding == null)
                {
                    errors.Add(string.Format(CultureInfo.InvariantCulture, "The mapping of {0} to several columns or components needs a transcoding.", components));
                }
            }

            return errors;
        }
    }
}

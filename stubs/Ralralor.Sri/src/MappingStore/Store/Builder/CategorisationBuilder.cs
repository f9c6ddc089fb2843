// Stand-in for the maker's mapping-store library: building the categorisation of a structure under a category.
using Org.Sdmxsource.Sdmx.Api.Model.Objects.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.CategoryScheme;

namespace Ralralor.Sri.MappingStore.Store.Builder
{
    public class CategorisationBuilder
    {
        /// <summary>
        /// The categorisation of <paramref name="target"/> under <paramref name="category"/>, in the
        /// category's agency, version 1.0, its id made of the target, scheme and category ids.
        /// </summary>
        public ICategorisationObject Build(IStructureReference category, IStructureReference target)
        {
            var categorisation = new CategorisationMutableCore
            {
                Id = string.Join("@", target.MaintainableId, category.MaintainableId, category.FullId.Replace('.', '@')),
                AgencyId = category.AgencyId,
                Version = "1.0",
                StructureReference = target,
                CategoryReference = category
            };
            return categorisation.ImmutableInstance;
        }
    }
}

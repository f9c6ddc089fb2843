// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme
{
    public interface ICategorySchemeMutableObject : IItemSchemeMutableObject<ICategoryMutableObject>
    {
        new ICategorySchemeObject ImmutableInstance { get; }
    }

    /// <summary>A category; categories nest.</summary>
    public interface ICategoryMutableObject : IItemMutableObject
    {
        IList<ICategoryMutableObject> Items { get; }

        void AddItem(ICategoryMutableObject item);
    }

    /// <summary>Files a structure (e.g. a dataflow) under a category.</summary>
    public interface ICategorisationMutableObject : IMaintainableMutableObject
    {
        /// <summary>Gets or sets the categorised structure.</summary>
        IStructureReference StructureReference { get; set; }

        IStructureReference CategoryReference { get; set; }

        new ICategorisationObject ImmutableInstance { get; }
    }
}

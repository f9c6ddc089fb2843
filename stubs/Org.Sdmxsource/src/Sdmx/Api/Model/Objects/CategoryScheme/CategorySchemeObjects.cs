// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;

namespace Org.Sdmxsource.Sdmx.Api.Model.Objects.CategoryScheme
{
    public interface ICategorySchemeObject : IMaintainableObject
    {
        IList<ICategoryObject> Items { get; }

        new ICategorySchemeMutableObject MutableInstance { get; }
    }

    /// <summary>A category; its URN holds the ids of its parents, e.g. ...Category=AG:CS(1.0).PARENT.CHILD.</summary>
    public interface ICategoryObject : INameableObject
    {
        IList<ICategoryObject> Items { get; }
    }

    public interface ICategorisationObject : IMaintainableObject
    {
        new ICategorisationMutableObject MutableInstance { get; }
    }
}

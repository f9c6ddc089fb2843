// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace Org.Sdmxsource.Sdmx.Api.Manager.Retrieval
{
    public interface ISdmxObjectRetrievalManager
    {
        /// <summary>Gets the maintainables of type T matching the reference; null parts match anything.</summary>
        ISet<T> GetMaintainableObjects<T>(IMaintainableRefObject maintainableReference) where T : IMaintainableObject;
    }
}

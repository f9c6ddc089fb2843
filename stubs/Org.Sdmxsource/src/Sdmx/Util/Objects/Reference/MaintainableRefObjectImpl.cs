// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Globalization;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace Org.Sdmxsource.Sdmx.Util.Objects.Reference
{
    /// <summary>Agency, id and version of a maintainable; a null part matches anything, so new() matches all.</summary>
    public class MaintainableRefObjectImpl : IMaintainableRefObject
    {
        public MaintainableRefObjectImpl()
        {
        }

        public MaintainableRefObjectImpl(string agencyId, string maintainableId, string version)
        {
            this.AgencyId = agencyId;
            this.MaintainableId = maintainableId;
            this.Version = version;
        }

        public string AgencyId { get; }

        public string MaintainableId { get; }

        public string Version { get; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1}({2})", this.AgencyId, this.MaintainableId, this.Version);
        }
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Model.Header;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Header
{
    public class HeaderImpl : IHeader
    {
        public HeaderImpl(string id, string senderId)
        {
            this.Id = id;
            this.SenderId = senderId;
        }

        public string Id { get; }

        public string SenderId { get; }
    }
}

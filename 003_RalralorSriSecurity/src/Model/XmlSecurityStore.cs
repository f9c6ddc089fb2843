using System;
using System.IO;

namespace Ralralor.Sri.Security.Model
{
    /// <summary>
    /// A security store read from an XML file; it is read only.
    /// </summary>
    public class XmlSecurityStore : ISecurityStore
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSecurityStore"/> class.
        /// </summary>
        /// <param name="dataLocation">delegate that returns the location of the xml file as a <see cref="Stream"/></param>
        public XmlSecurityStore(Func<Stream> dataLocation)
        {
            this.DataLocation = dataLocation;
        }

        public Func<Stream> DataLocation { get; private set; }
    }
}

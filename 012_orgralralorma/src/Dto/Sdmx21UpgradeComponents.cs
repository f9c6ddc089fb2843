using System.Collections.Generic;

namespace org.ralralor.ma.Dto
{
    /// <summary>
    /// What must change in an older store before it becomes an SDMX 2.1 store: artefact versions
    /// and locales, each with the value that replaces it.
    /// </summary>
    public class Sdmx21UpgradeComponents
    {
        public Sdmx21UpgradeComponents(IList<ArtefactVersion> artefactsVersions, IDictionary<string, string> languages)
        {
            this.ArtefactsVersions = artefactsVersions;
            this.Languages = languages;
        }

        /// <summary>Gets the artefacts whose version must change.</summary>
        public IList<ArtefactVersion> ArtefactsVersions { get; private set; }

        /// <summary>Gets the invalid locales, each mapped to the locale that replaces it.</summary>
        public IDictionary<string, string> Languages { get; private set; }
    }
}

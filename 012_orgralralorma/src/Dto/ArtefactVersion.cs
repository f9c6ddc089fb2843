namespace org.ralralor.ma.Dto
{
    /// <summary>
    /// An artefact (ARTEFACT row) with its stored version and the version that replaces it.
    /// </summary>
    public class ArtefactVersion
    {
        public long SysId { get; set; }

        public string Id { get; set; }

        public string Agency { get; set; }

        public string Version { get; set; }

        public string NewVersion { get; set; }
    }
}

namespace Ralralor.Ma.Model.Export
{
    /// <summary>
    /// A row of the period grid: an SDMX period code and the local code mapped to it.
    /// </summary>
    public class PeriodMap
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PeriodMap"/> class.
        /// </summary>
        /// <param name="sdmxCode">The SDMX period code.</param>
        public PeriodMap(string sdmxCode)
        {
            this.SdmxCode = sdmxCode;
        }

        /// <summary>Gets the SDMX period code.</summary>
        public string SdmxCode { get; private set; }

        /// <summary>Gets or sets the local code, edited in the grid.</summary>
        public string LocalCode { get; set; }
    }
}

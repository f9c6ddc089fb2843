using System;

namespace org.ralralor.ma.gui.userControls.mappingSet
{
    /// <summary>
    /// The outcome of the check made before a dataflow is put into production or usage.
    /// </summary>
    public class ProductionActionArgs : EventArgs
    {
        public bool IsValid { get; set; }

        /// <summary>Gets or sets why the check failed.</summary>
        public string Message { get; set; }
    }
}

namespace org.ralralor.ma.Services
{
    using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

    /// <summary>
    /// The out message is always assigned by an implementation, so callers can read it whatever the
    /// boolean result is.
    /// </summary>
    public interface IMappingService
    {
        /// <summary>
        /// Check if a DSD is valid with regards to a mapping set
        /// </summary>
        bool AreMappingsValid(long dsdId, long mappingSetId, out string message);

        /// <summary>
        /// Check if a DSD is valid with regards to a mapping set
        /// </summary>
        bool AreMappingsValid(IStructureReference structureReference, long mappingSetId, out string message);

        /// <summary>
        /// Get the DSD identifier from the id of the datafow
        /// </summary>
        long GetDataStructureId(IStructureReference dataStructureReference);

        /// <summary>
        /// This is the counterpart of SetDataflowInProduction. Like the other dataflow calls here,
        /// it addresses the dataflow by its numeric database id.
        /// </summary>
        void RemoveDataflowFromProduction(long dataFlowId);

        /// <summary>
        /// Add to the dataflow.ann the "external_usage = true" value, without removing any previous annotations
        /// </summary>
        void SetDataflowExternalUsage(long dataFlowId);

        /// <summary>
        /// Set the flag dataflow.is_final = true
        /// </summary>
        void SetDataflowInProduction(long dataFlowId);

        /// <summary>
        /// Add to the dataflow.ann the "in_usage = true" value, without removing any previous annotations
        /// </summary>
        void SetDataflowInUsage(long dataFlowId);
    }
}

/*
 * Checks a mapping set against the components of a data structure definition and switches a
 * dataflow's production and usage flags, using the injected IMappingRepository for reads and
 * writes. The check groups the mapping set's rows by mapping id, sorts the structure's components
 * into unmapped and mapped lists by type, and builds a warning text from those lists. It also adds
 * any multi-column or multi-component mapping that has no transcoding. The flag setters load the
 * dataflow row by id, change one column and write the row back.
 */
namespace org.ralralor.ma.Services.Impl
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using Ralralor.Sri.MappingStore.Store.Engine;

    using org.ralralor.ma.Manager;
    using org.ralralor.ma.Repository;

    using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

    public class MappingService : IMappingService
    {
        /// <summary>
        /// External Usage value for dataflows
        /// </summary>
        public const int ExternalUsageValue = 1;

        /// <summary>
        /// Internal usage value for dataflows
        /// </summary>
        public const int InUsageValue = 0;

        /// <summary>
        /// A value for dataflows not in production area
        /// </summary>
        public const int ProdcutionOutValue = 0;

        /// <summary>
        /// A value for dataflows in production area
        /// </summary>
        public const int ProdcutionSetValue = 1;

        /// <summary>
        /// Mapping repsoitory
        /// </summary>
        private readonly IMappingRepository _mappingRepsitory;

        /// <summary>
        /// Every method reads or writes through this repository, except GetDataStructureId, which
        /// resolves references through the plugin manager.
        /// </summary>
        public MappingService(IMappingRepository mappingRepository)
        {
            _mappingRepsitory = mappingRepository;
        }

        /// <summary>
        /// Resolves the structure reference to its numeric store id and then runs the id-based
        /// check, so both overloads give the same result for the same DSD.
        /// </summary>
        public bool AreMappingsValid(IStructureReference structureReference, long mappingSetId, out string message)
        {
            var dataStructureId = this.GetDataStructureId(structureReference);

            return this.AreMappingsValid(dataStructureId, mappingSetId, out message);
        }

        /// <summary>
        /// Returns true with an empty message only when no warning was built. Example: a DSD has
        /// dimensions FREQ and REF_AREA, primary measure OBS_VALUE and mandatory attribute
        /// OBS_STATUS, and its mapping set maps only FREQ and OBS_VALUE. The message is then the
        /// header, "Dimensions : REF_AREA" and "Mandatory Attributes : OBS_STATUS", and the result
        /// is false.
        /// </summary>
        public bool AreMappingsValid(long dsdId, long mappingSetId, out string message)
        {
            // dims, attrs, cscms and pm collect unmapped components and mdim2 collects unmapped
            // measure dimensions; dims2 and cscms2 collect mapped measure dimensions and mapped
            // cross-sectional measures.
            var dims = new List<string>();
            var attrs = new List<string>();

            var cscms = new List<string>();
            string pm = null;

            var dims2 = new List<string>();
            var mdim2 = new List<string>();
            var cscms2 = new List<string>();
            message = string.Empty;
            var strBuilder = new StringBuilder();
            // This header is prepended only when a component problem was found, so a warning about
            // transcoding alone appears without it.
            string missingComponents = "Warning the following mandatory components were not mapped or the mapping of both is not allowed:\n";

            MaStoreDataSet.NewMappingMappingsOverviewSetDataTable mappingsTable = _mappingRepsitory.GetMappingsByMapSetId(mappingSetId);

            IList<string> mappedComponents = new List<string>();

            IDictionary<long, org.ralralor.ma.gui.userControls.mappingSet.util.MappingItemVO> mappingsDictionary = new Dictionary<long, org.ralralor.ma.gui.userControls.mappingSet.util.MappingItemVO>();

            // Several rows can share a MAP_ID, one per component or column, and they are merged
            // into one MappingItemVO with no repeated ids or names; mappedComponents receives
            // every component id.
            foreach (MaStoreDataSet.NewMappingMappingsOverviewSetRow mappingRow in mappingsTable.Rows)
            {
                mappedComponents.Add(mappingRow.ID);

                if (mappingsDictionary.ContainsKey(mappingRow.MAP_ID))
                {
                    var current = mappingsDictionary[mappingRow.MAP_ID];

                    if (!current.Components.Contains(mappingRow.ID))
                    {
                        current.Components.Add(mappingRow.ID);
                    }

                    if (!current.Columns.Contains(mappingRow.NAME))
                    {
                        current.Columns.Add(mappingRow.NAME);
                    }
                }
                else
                {
                    var mapping = new org.ralralor.ma.gui.userControls.mappingSet.util.MappingItemVO();
                    mapping.Map_id = mappingRow.MAP_ID;
                    mapping.Components.Add(mappingRow.ID);
                    
                    // A first row without a column name is recorded as a constant mapping.
                    if (!mappingRow.IsNAMENull())
                    {
                        mapping.Columns.Add(mappingRow.NAME);
                    }
                    else
                    {
                        mapping.Constant = mappingRow.CONSTANT;
                    }
                    mappingsDictionary.Add(mappingRow.MAP_ID, mapping);
                }
            }

            var dsdCompTable = _mappingRepsitory.GetDsdComponentsByDsd(dsdId);

            MaStoreDataSet.COMPONENTDataTable components = _mappingRepsitory.GetComponents();



            // The type, measure-dimension flag and attribute status come from the full COMPONENT
            // row, which is looked up by COMP_ID.
            foreach (MaStoreDataSet.NewMappingDsdComponentsSetRow dsdComponentsSet in dsdCompTable)
            {
                MaStoreDataSet.COMPONENTRow component = components.FindByCOMP_ID(dsdComponentsSet.COMP_ID);

                // A component counts as mapped if any mapping row carries its id. An unmapped
                // component is placed by the first type test it matches, and a non-mandatory
                // attribute is not reported.
                if (!mappedComponents.Contains(dsdComponentsSet.ID))
                {
                    // A null or 0 IS_MEASURE_DIM marks an ordinary dimension; any other value
                    // marks a measure dimension.
                    if ((component.IsIS_MEASURE_DIMNull() || component.IS_MEASURE_DIM == 0) && component.TYPE.Contains("Dimension"))
                    {
                        dims.Add(dsdComponentsSet.ID);
                    }
                    else if (component.TYPE.Equals("CrossSectionalMeasure", StringComparison.InvariantCultureIgnoreCase))
                    {
                        cscms.Add(dsdComponentsSet.ID);
                    }
                    else if (component.TYPE.Equals("PrimaryMeasure", StringComparison.InvariantCultureIgnoreCase))
                    {
                        pm = dsdComponentsSet.ID;
                    }
                    else if (component.TYPE.Equals("Attribute", StringComparison.InvariantCultureIgnoreCase) && !component.IsATT_STATUSNull() && component.ATT_STATUS.Equals("Mandatory", StringComparison.InvariantCultureIgnoreCase))
                    {
                        attrs.Add(dsdComponentsSet.ID);
                    }
                    else if (!component.IsIS_MEASURE_DIMNull() && component.IS_MEASURE_DIM != 0 &&  component.TYPE.Contains("Dimension"))
                    {
                        mdim2.Add(dsdComponentsSet.ID);
                    }
                }
                else
                {
                    // Among mapped components, only measure dimensions and cross-sectional
                    // measures feed the measure rules below.
                    if (!component.IsIS_MEASURE_DIMNull() && component.IS_MEASURE_DIM != 0 && component.TYPE.Contains("Dimension"))
                    {
                        dims2.Add(dsdComponentsSet.ID);
                    }
                    else if (component.TYPE.Equals("CrossSectionalMeasure", StringComparison.InvariantCultureIgnoreCase))
                    {
                        cscms2.Add(dsdComponentsSet.ID);
                    }
                }
            }

            if (dims.Count > 0)
            {
                strBuilder.AppendFormat("Dimensions : {0}\n", string.Join(", ", dims.ToArray()));
            }

            // At most one of these measure messages is written. Unmapped measure dimensions are
            // reported when the primary measure is mapped or absent.
            if (mdim2.Count > 0 && pm == null)
            {
                strBuilder.AppendFormat("Dimension Measure(s): {0} not mapped\n", string.Join(", ", mdim2.ToArray()));
            }
            else if (cscms.Count > 0 && dims2.Count == 0)
            {
                if (pm != null)
                {
                    strBuilder.AppendFormat(
                    "Cross Sectional Measures : {0} were not mapped\n- or - Primary Measure: {1} and Measure Dimension: {2} were not mapped\n",
                    string.Join(", ", cscms.ToArray()),
                    pm,
                    string.Join(", ", mdim2.ToArray()));
                }
            }
            else if (cscms2.Count == 0 && pm != null)
            {
                if (cscms.Count > 0 && dims2.Count == 0)
                {
                    strBuilder.AppendFormat("Cross Sectional Measures : {0} -or-\n", string.Join(", ", cscms.ToArray()));
                }

                // Reached when the primary measure is unmapped and no cross-sectional measure is
                // mapped.
                strBuilder.AppendFormat("Primary Measure: {0} was not mapped\n", pm);
            }
            else if (cscms2.Count > 0 && dims2.Count > 0)
            {
                // Having both cross-sectional measures and measure dimensions mapped is itself
                // reported.
                strBuilder.AppendFormat(
               "Cross-Sectional measure(s) : {0}\n and Dimension Measure(s): {1}\n",
               string.Join(", ", cscms2.ToArray()),
               string.Join(", ", dims2.ToArray()));
            }
            if (attrs.Count > 0)
            {
                strBuilder.AppendFormat("Mandatory Attributes : {0}\n", string.Join(", ", attrs.ToArray()));
            }
            

            // This text is appended after the header is inserted, so the header depends only on
            // component problems.
            string transCodingIsMissing = this.CheckIfTranscodingIsMissing(mappingsDictionary);



            if (strBuilder.Length > 0)
            {
                strBuilder.Insert(0, missingComponents);
            }

            if (transCodingIsMissing.Length > 0)
            {
                strBuilder.Append(transCodingIsMissing);
            }

            // populate the message
            if (strBuilder.Length > 0)
            {
                message = strBuilder.ToString();
            }

            if (message.Length > 0)
            {
                return false;
            }

            return true;
        }

        public long GetDataStructureId(IStructureReference dataStructureReference)
        {
            var pluginManager = new PluginManager();
            var maintainableRefRetrieverEngine = pluginManager.GetInstance<MaintainableRefRetrieverEngine>();
            return maintainableRefRetrieverEngine.Retrieve(dataStructureReference);
        }

        public void RemoveDataflowFromProduction(long dataFlowId)
        {
            this.UpdateDataflowProduction(dataFlowId, ProdcutionOutValue);

        }

        public void SetDataflowExternalUsage(long dataFlowId)
        {
            this.UpdateDataflowUsage(dataFlowId, ExternalUsageValue);
        }

        public void SetDataflowInProduction(long dataFlowId)
        {
            this.UpdateDataflowProduction(dataFlowId, ProdcutionSetValue);
        }

        public void SetDataflowInUsage(long dataFlowId)
        {
            this.UpdateDataflowUsage(dataFlowId, InUsageValue);
        }

        /// <summary>
        /// Flags mappings that join more than one column or more than one component. When Map_id is
        /// above 0, the transcoding rows are read and an empty table is reported; otherwise the
        /// mapping is reported without a lookup. Example: a mapping joining columns YEAR and PERIOD
        /// to TIME_PERIOD that has no transcoding rows adds the line "TIME_PERIOD".
        /// </summary>
        private string CheckIfTranscodingIsMissing(IDictionary<long, org.ralralor.ma.gui.userControls.mappingSet.util.MappingItemVO> mappingsDict)
        {
            StringBuilder strBuilder = new StringBuilder();
            // Check if we have mappings that should have transcoding dictionaries
            // that is we have N-1 or 1-N mappings
            foreach (var mapp1ToM in mappingsDict)
            {
                if (mapp1ToM.Value.Columns.Count > 1 || mapp1ToM.Value.Components.Count > 1)
                {
                    if (mapp1ToM.Value.Map_id > 0)
                    {
                        var transTable = _mappingRepsitory.GetTrasncoding(mapp1ToM.Value.Map_id);
                        if (transTable.Count == 0)
                        {
                            strBuilder.AppendLine(string.Join(",",mapp1ToM.Value.Components.ToArray()));
                        }
                    }
                    else
                    {
                        strBuilder.AppendLine(string.Join(",", mapp1ToM.Value.Components.ToArray()));
                    }
                }
            }

            if (strBuilder.Length > 0)
            {
                strBuilder.Insert(0, "N-1 or 1-N mapping without transcoding found for components :\n");
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// When no dataflow row is found, the method returns and nothing is written.
        /// </summary>
        private void UpdateDataflowProduction(long dataFlowId, int value)
        {
            MaStoreDataSet.DATAFLOWRow dr = _mappingRepsitory.GetDataFlowById(dataFlowId);
            if (dr == null)
            {
                return;
            }

            dr.PRODUCTION = value;
            _mappingRepsitory.UpdateDataflow(dr);
        }

        /// <summary>
        /// Uses the same pattern for EXTERNAL_USAGE, which the public setters set to 1 for external
        /// use or 0 for internal use.
        /// </summary>
        private void UpdateDataflowUsage(long dataFlowId, int value)
        {
            MaStoreDataSet.DATAFLOWRow dr = _mappingRepsitory.GetDataFlowById(dataFlowId);
            if (dr == null)
            {
                return;
            }

            dr.EXTERNAL_USAGE = value;
            _mappingRepsitory.UpdateDataflow(dr);
        }
    }
}

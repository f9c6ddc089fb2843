// Stand-in for the maker's mapping-store library: component mappings read from the store's mapping tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
using Ralralor.Sri.Mapping.Api.Manager;
using Ralralor.Sri.Mapping.Api.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;

namespace Ralralor.Sri.Mapping.MappingStore.Manager
{
    /// <summary>
    /// Reads a dataflow's mapping set. Period rules of a time transcoding point to codes of the
    /// codelists CL_PERIOD_&lt;frequency&gt;; other rules point to codes of the components' codelists.
    /// </summary>
    public class ComponentMappingManager : IComponentMappingManager
    {
        private const string PeriodCodelistPrefix = "CL_PERIOD_";

        private const string SqlMappingSet = "select MS.MAP_SET_ID, DS.QUERY, C.NAME, C.DB_TYPE, C.ADO_CONNECTION_STRING from DATAFLOW DF inner join ARTEFACT A on A.ART_ID = DF.DF_ID inner join MAPPING_SET MS on MS.MAP_SET_ID = DF.MAP_SET_ID inner join DATASET DS on DS.DS_ID = MS.DS_ID inner join DB_CONNECTION C on C.CONNECTION_ID = DS.CONNECTION_ID where A.ID = {0} and A.AGENCY = {1} and A.VERSION = {2}";

        private const string SqlMappings = "select CM.MAP_ID, CM.CONSTANT, CM.DEFAULT_VALUE, T.TR_ID from COMPONENT_MAPPING CM left outer join TRANSCODING T on T.MAP_ID = CM.MAP_ID where CM.MAP_SET_ID = {0}";

        private const string SqlComponents = "select CM.MAP_ID, C.COMP_ID, C.ID, C.TYPE, C.CL_ID, C.IS_FREQ_DIM from COMPONENT_MAPPING CM inner join COM_COL_MAPPING_COMPONENT MC on MC.MAP_ID = CM.MAP_ID inner join COMPONENT C on C.COMP_ID = MC.COMP_ID where CM.MAP_SET_ID = {0} order by C.COMP_ID";

        private const string SqlColumns = "select CM.MAP_ID, DC.COL_ID, DC.NAME from COMPONENT_MAPPING CM inner join COM_COL_MAPPING_COLUMN MC on MC.MAP_ID = CM.MAP_ID inner join DATASET_COLUMN DC on DC.COL_ID = MC.COL_ID where CM.MAP_SET_ID = {0} order by DC.COL_ID";

        private const string SqlTimeTranscodings = "select T.MAP_ID, TT.FREQ, TT.YEAR_COL_ID, TT.PERIOD_COL_ID, TT.DATE_COL_ID, TT.EXPRESSION from TIME_TRANSCODING TT inner join TRANSCODING T on T.TR_ID = TT.TR_ID inner join COMPONENT_MAPPING CM on CM.MAP_ID = T.MAP_ID where CM.MAP_SET_ID = {0}";

        private const string SqlRuleLocalCodes = "select T.MAP_ID, TR.TR_RULE_ID, LC.COLUMN_ID, I.ID from TRANSCODING_RULE TR inner join TRANSCODING_RULE_LOCAL_CODE RL on RL.TR_RULE_ID = TR.TR_RULE_ID inner join LOCAL_CODE LC on LC.LCD_ID = RL.LCD_ID inner join ITEM I on I.ITEM_ID = LC.LCD_ID inner join TRANSCODING T on T.TR_ID = TR.TR_ID inner join COMPONENT_MAPPING CM on CM.MAP_ID = T.MAP_ID where CM.MAP_SET_ID = {0}";

        private const string SqlRuleDsdCodes = "select T.MAP_ID, TR.TR_RULE_ID, DC.CL_ID, A.ID, I.ID from TRANSCODING_RULE TR inner join TRANSCODING_RULE_DSD_CODE RD on RD.TR_RULE_ID = TR.TR_RULE_ID inner join DSD_CODE DC on DC.LCD_ID = RD.CD_ID inner join ITEM I on I.ITEM_ID = DC.LCD_ID inner join ARTEFACT A on A.ART_ID = DC.CL_ID inner join TRANSCODING T on T.TR_ID = TR.TR_ID inner join COMPONENT_MAPPING CM on CM.MAP_ID = T.MAP_ID where CM.MAP_SET_ID = {0}";

        public MappingSetEntity GetMappingSet(Database mappingStore, IDataflowObject dataflow)
        {
            MappingSetEntity mappingSet = null;
            Read(
                mappingStore,
                SqlMappingSet,
                reader => mappingSet = new MappingSetEntity
                    {
                        MappingSetId = Long(reader, 0),
                        DataSetQuery = Text(reader, 1),
                        Connection = new DdbConnectionEntity { Name = Text(reader, 2), DbType = Text(reader, 3), AdoConnString = Text(reader, 4) }
                    },
                mappingStore.CreateInParameter("p_id", DbType.String, dataflow.Id),
                mappingStore.CreateInParameter("p_agency", DbType.String, dataflow.AgencyId),
                mappingStore.CreateInParameter("p_version", DbType.String, dataflow.Version));
            if (mappingSet == null)
            {
                return null;
            }

            var mappings = new Dictionary<long, ComponentMappingEntity>();
            var rules = new Dictionary<long, TranscodingRuleEntity>();
            Action<string, Action<IDataReader>> read = (sql, action) => Read(mappingStore, sql, action, mappingStore.CreateInParameter("p_map_set_id", DbType.Int64, mappingSet.MappingSetId));
            read(SqlMappings, reader =>
                {
                    var mapping = new ComponentMappingEntity { MappingId = Long(reader, 0), Constant = Text(reader, 1), DefaultValue = Text(reader, 2) };
                    mapping.Transcoding = reader.IsDBNull(3) ? null : new TranscodingEntity();
                    mappings.Add(mapping.MappingId, mapping);
                    mappingSet.ComponentMappings.Add(mapping);
                });
            read(SqlComponents, reader => mappings[Long(reader, 0)].Components.Add(new ComponentEntity
                {
                    SysId = Long(reader, 1),
                    Id = Text(reader, 2),
                    Type = Text(reader, 3),
                    CodelistId = reader.IsDBNull(4) ? (long?)null : Long(reader, 4),
                    IsFrequency = (!reader.IsDBNull(5) && Long(reader, 5) == 1) || Text(reader, 2) == "FREQ"
                }));
            read(SqlColumns, reader => mappings[Long(reader, 0)].Columns.Add(new DataSetColumnEntity { SysId = Long(reader, 1), Name = Text(reader, 2) }));
            read(SqlTimeTranscodings, reader => mappings[Long(reader, 0)].Transcoding.TimeTranscodings[Text(reader, 1)] = new TimeTranscodingEntity
                {
                    FrequencyValue = Text(reader, 1),
                    YearColumnId = reader.IsDBNull(2) ? (long?)null : Long(reader, 2),
                    PeriodColumnId = reader.IsDBNull(3) ? (long?)null : Long(reader, 3),
                    DateColumnId = reader.IsDBNull(4) ? (long?)null : Long(reader, 4),
                    Expression = Text(reader, 5)
                });
            read(SqlRuleLocalCodes, reader =>
                {
                    TranscodingRuleEntity rule;
                    if (!rules.TryGetValue(Long(reader, 1), out rule))
                    {
                        rule = new TranscodingRuleEntity();
                        rules.Add(Long(reader, 1), rule);
                    }

                    rule.LocalCodes[Long(reader, 2)] = Text(reader, 3);
                });
            read(SqlRuleDsdCodes, reader =>
                {
                    var mapping = mappings[Long(reader, 0)];
                    TranscodingRuleEntity rule;
                    if (!rules.TryGetValue(Long(reader, 1), out rule))
                    {
                        return;
                    }

                    var codelistId = Long(reader, 2);
                    var codelist = Text(reader, 3);
                    var code = Text(reader, 4);
                    var components = mapping.Components.Where(c => c.CodelistId == codelistId).ToList();
                    if (components.Count == 0 && codelist.StartsWith(PeriodCodelistPrefix, StringComparison.Ordinal))
                    {
                        IDictionary<string, string> periods;
                        var frequency = codelist.Substring(PeriodCodelistPrefix.Length);
                        if (!mapping.Transcoding.PeriodMap.TryGetValue(frequency, out periods))
                        {
                            periods = new Dictionary<string, string>();
                            mapping.Transcoding.PeriodMap.Add(frequency, periods);
                        }

                        periods[rule.LocalCodes.Values.First()] = code;
                        return;
                    }

                    if (rule.DsdCodes.Count == 0 && components.Count > 0)
                    {
                        mapping.Transcoding.Rules.Add(rule);
                    }

                    foreach (var component in components)
                    {
                        rule.DsdCodes[component.SysId] = code;
                    }
                });
            return mappingSet;
        }

        private static void Read(Database database, string sqlFormat, Action<IDataReader> action, params DbParameter[] parameters)
        {
            using (var command = database.GetSqlStringCommandFormat(sqlFormat, parameters))
            using (var reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    action(reader);
                }
            }
        }

        private static long Long(IDataRecord reader, int index)
        {
            return Convert.ToInt64(reader.GetValue(index), CultureInfo.InvariantCulture);
        }

        private static string Text(IDataRecord reader, int index)
        {
            return reader.IsDBNull(index) ? null : Convert.ToString(reader.GetValue(index), CultureInfo.InvariantCulture);
        }
    }
}

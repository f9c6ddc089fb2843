using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Ma.Transcoding.Engine;
using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

using Org.Sdmxsource.Sdmx.Api.Constants;

namespace Ralralor.Ma.Transcoding.Manager
{
    /// <summary>
    /// Manages the transcoding of time dimension
    /// </summary>
    public class TimeTranscodingEntityManager
    {
        /// <summary>
        /// The sdmx code dictionary
        /// </summary>
        private readonly IDictionary<TimeFormatEnumType, IDictionary<string, long>> _sdmxCodeDictionary;

        /// <summary>
        /// The sdmx code dictionary reverse
        /// </summary>
        private readonly IDictionary<TimeFormatEnumType, IDictionary<long, string>> _sdmxCodeDictionaryReverse;

        /// <summary>
        /// The mapping store database
        /// </summary>
        private readonly Database _mappingStoreDatabase;
        /// <summary>
        /// The transcoding table information
        /// </summary>
        private readonly TranscodingTableInfo _transcodingTableInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeTranscodingEntityManager" /> class.
        /// </summary>
        public TimeTranscodingEntityManager(TranscodingTableInfo transcodingTableInfo)
        {
            // Building an instance opens the mapping store through the default connection manager
            // and reads the whole code-to-system-id map once. The map is then kept in both
            // directions for lookups.
            this._transcodingTableInfo = transcodingTableInfo;
            var connectionManager = new MappingStoreConnectionManager();
            this._mappingStoreDatabase = connectionManager.MappingStoreDatabase;
            var sdmxCodeEnumeration = new SdmxCodeMapRetriever(this._mappingStoreDatabase);
            this._sdmxCodeDictionary = sdmxCodeEnumeration.BuildSdmxCodeIdToSysIdMap();
            var reverseCodeMap = this.GetReverseCodeMap();
            this._sdmxCodeDictionaryReverse = reverseCodeMap;

        }

        /// <summary>
        /// Adds the specified time dimension transcoding.
        /// </summary>
        public TimeTranscodingEntity Add(TimeDimensionTranscoding timeDimensionTranscoding)
        {
            var mapping = this._transcodingTableInfo.ComponentMapping;
            // With no component mapping nothing is added and the caller gets null.
            if (mapping == null)
            {
                return null;
            }
            
            // Removing by frequency code first lets a new rule for the same frequency replace the
            // old one instead of sitting beside it.
            var key = timeDimensionTranscoding.Freq.FrequencyCode;
            var e = timeDimensionTranscoding.ToTimeTranscodingEntity(mapping.TranscodingId);
            mapping.TimeTranscodingCollection.Remove(key);
            mapping.TimeTranscodingCollection.Add(e);

            // Yearly and date-time rules carry no period code list, so only other frequencies add
            // rows. For example, a mapping of "Q1" to the local value "01" adds one row: "01" in
            // the period column and the system id of "Q1" in the time dimension column.
            if (timeDimensionTranscoding.Freq.EnumType != TimeFormatEnumType.Year && !timeDimensionTranscoding.IsDateTime)
            {
                var periodColumn = this._transcodingTableInfo.Columns[timeDimensionTranscoding.PeriodColumnId];
                // The time dimension is taken to be the first component in the collection.
                var dsdTimeDimension = this._transcodingTableInfo.ComponentsAsCollection[0];
                // Rows of an earlier rule for the same frequency are dropped so only the new ones remain.
                var staleRows = this._transcodingTableInfo.TranscodingDataTable.Rows.Cast<DataRow>()
                    .Where(row => row[dsdTimeDimension.Position] is long && this.GetCodeId(timeDimensionTranscoding.Freq.EnumType, (long)row[dsdTimeDimension.Position]) != null)
                    .ToList();
                foreach (var staleRow in staleRows)
                {
                    this._transcodingTableInfo.TranscodingDataTable.Rows.Remove(staleRow);
                }

                foreach (var codeMapping in timeDimensionTranscoding.PeriodCodeMapping)
                {
                    var newRow = this._transcodingTableInfo.TranscodingDataTable.NewRow();
                    newRow[periodColumn.Position] = codeMapping.Value;
                    // The column right after the period column is always left null for these rows.
                    // Cells are set by position, so this column order must hold.
                    newRow[periodColumn.Position + 1] = DBNull.Value;
                    // GetSysId throws when the frequency or the code has no entry in the map. Rows
                    // added for earlier codes in this loop stay in the table.
                    newRow[dsdTimeDimension.Position] = this.GetSysId(timeDimensionTranscoding.Freq.EnumType, codeMapping.Key);
                    this._transcodingTableInfo.TranscodingDataTable.Rows.Add(newRow);
                }
            }
            return e;
        }

        /// <summary>
        /// Retrieves the specified time dimension transcoding.
        /// </summary>
        /// <returns>The <see cref="TimeDimensionTranscoding"/></returns>
        public TimeDimensionTranscoding Retrieve(TimeTranscodingEntity entity)
        {
            TimeDimensionTranscoding result = new TimeDimensionTranscoding(entity);
            // A period column id of zero or less, or a yearly frequency, returns only what the
            // entity itself holds.
            if (result.PeriodColumnId > 0  && result.Freq.EnumType != TimeFormatEnumType.Year)
            {
                var periodColumn = this._transcodingTableInfo.Columns[result.PeriodColumnId];
                var dsdTimeDimension = this._transcodingTableInfo.ComponentsAsCollection[0];
                // Every row of the table is read. Rows whose system id has no code under this
                // frequency are skipped rather than failing.
                foreach (DataRow sdmxPeriod in this._transcodingTableInfo.TranscodingDataTable.Rows)
                {
                    // The cast throws if the time dimension cell is null or holds anything but a
                    // long.
                    var sysId = (long)sdmxPeriod[dsdTimeDimension.Position];
                    var sourceCode = sdmxPeriod[periodColumn.Position] as string;
                    var targetCodeId = this.GetCodeId(result.Freq.EnumType, sysId);
                    if (targetCodeId != null)
                    {
                        result.PeriodCodeMapping.Add(new KeyValuePair<string, string>(targetCodeId, sourceCode));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the code value given a <see cref="TimeFormatEnumType"/> and the sysyem id. This method use <see cref="_sdmxCodeDictionaryReverse"/>
        /// </summary>
        /// <param name="freq">The frequency.</param>
        /// <param name="sysId">The system id.</param>
        /// <returns>the Code value otherwise; <c>null</c>.</returns>
        private string GetCodeId(TimeFormatEnumType freq, long sysId)
        {
            IDictionary<long, string> dictionary;
            string codeId;
            // Returns null both when the frequency is unknown and when the system id is missing
            // under it.
            if (this._sdmxCodeDictionaryReverse.TryGetValue(freq, out dictionary) && dictionary.TryGetValue(sysId, out codeId))
            {
                return codeId;
            }

            return null;
        }

        /// <summary>
        /// Gets the reverse code map.
        /// </summary>
        /// <returns>The reverse of <see cref="_sdmxCodeDictionary"/>; Thus a mapping from <see cref="long"/> to <see cref="string"/>. The strings should the same as they were given from <see cref="_sdmxCodeDictionary"/></returns>
        private Dictionary<TimeFormatEnumType, IDictionary<long, string>> GetReverseCodeMap()
        {
            // Dictionary.Add throws on a repeated system id within one frequency, so the map must
            // be one-to-one per frequency. For example, "A" → 5 and "B" → 5 under the same
            // frequency make the constructor fail.
            var result = new Dictionary<TimeFormatEnumType, IDictionary<long, string>>();
            foreach (var dictionary in this._sdmxCodeDictionary)
            {
                IDictionary<long, string> reverseDictionary = new Dictionary<long, string>();
                result.Add(dictionary.Key, reverseDictionary);
                foreach (var valuePair in dictionary.Value)
                {
                    reverseDictionary.Add(valuePair.Value, valuePair.Key);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the sdmx system identifier.
        /// </summary>
        /// <param name="freq">The frequency.</param>
        /// <param name="codeId">The code identifier.</param>
        /// <returns>The system id given the <see cref="TimeFormatEnumType"/> and the item/code id</returns>
        /// <exception cref="System.InvalidOperationException">_sdmxCodeDictionary not initialized</exception>
        private long GetSysId(TimeFormatEnumType freq, string codeId)
        {
            IDictionary<string, long> sourceDictionary;
            long value;
            if (this._sdmxCodeDictionary.TryGetValue(freq, out sourceDictionary) && sourceDictionary.TryGetValue(codeId, out value))
            {
                return value;
            }

            // Reached whenever the frequency or the code has no entry, whatever the message says.
            throw new InvalidOperationException("_sdmxCodeDictionary not initialized");
        }
    }
}

/*
 * Holds the editable time-dimension transcoding rules for one mapping item. The rules record which
 * supported frequencies are enabled and how each one reads year, period or date values from
 * dataset columns. Load fills per-column sample values from the local database, reads the stored
 * rules from the mapping store and rebuilds one FrequencyInfo per saved frequency. Save validates
 * each enabled frequency, rebuilds the table's time rules and persists them, or deletes the
 * transcoding when Enabled is false. Load must run before Save, because Save depends on the table
 * info and entity manager that Load creates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Ma.PluginAPI.Controller;
using Ralralor.Ma.Transcoding.Manager;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Util.Collections;
using Org.Sdmxsource.Util.Extensions;
using org.ralralor.ma.gui.userControls.mappingSet.util;
using org.ralralor.ma.Properties;
using DataSetColumn = Ralralor.Ma.Model.DataSetColumn;
using TranscodingTableInfo = Ralralor.Ma.Model.TranscodingTableInfo;

namespace org.ralralor.ma.gui.userControls.mappingSet.transcoding
{
    public class TimeTranscodingInfo
    {
        private readonly bool _canAccess;
        private readonly DeleteTimeTranscodingManager _deleteTimeTranscodingManager;
        private readonly ExistingTimeTranscodingManager _existingRuleManager;

        private readonly ILocalDatabaseController _localDatabaseController;
        private readonly MappingItemVO _mappingItem;
        private readonly string _query;
        private readonly SaveTimeRulesManager _saveRulesManager;

        /// <summary>
        /// Its connection settings are read once in the constructor and shared by the
        /// existing-rule, save and delete managers.
        /// </summary>
        readonly MappingStoreConnectionManager _mappingStoreConnectionManager = new MappingStoreConnectionManager();
        /// <summary>
        /// Maps each mapping-item column name to its distinct values, filled by Load; ordinal
        /// comparison makes the keys case-sensitive.
        /// </summary>
        readonly DictionaryOfLists<string, string> _samples = new DictionaryOfLists<string, string>(StringComparer.Ordinal);
        
        /// <summary>
        /// The frequencies GetFrequencies offers, in this order; IsSupportedFrequency accepts
        /// exactly these four.
        /// </summary>
        private static readonly TimeFormatEnumType[] _supportedFrequencies = {
           TimeFormatEnumType.Year,TimeFormatEnumType.DateTime,
           TimeFormatEnumType.TimesPerYear, TimeFormatEnumType.TimesPerHalfYear
           };

        /// <summary>
        /// Enabled frequencies keyed by format enum type; a key being present is what
        /// IsEnabledFrequency treats as enabled.
        /// </summary>
        readonly IDictionary<TimeFormatEnumType, FrequencyInfo> _timeDimensionTranscodings = new Dictionary<TimeFormatEnumType, FrequencyInfo>();
        /// <summary>
        /// The entity manager and table info stay null until Load runs.
        /// </summary>
        private TimeTranscodingEntityManager _entityManager;
        private bool _existing;
        private TranscodingTableInfo _transcodingTableInfo;


        public TimeTranscodingInfo(MappingItemVO mappingItem, ILocalDatabaseController localDatabaseController,
            string query, bool canAccess)
        {
            _mappingItem = mappingItem;
            _localDatabaseController = localDatabaseController;
            _query = query;
            _canAccess = canAccess;
            var mappingStore = _mappingStoreConnectionManager.MappingStoreConnectionStringSettings;
            _existingRuleManager = new ExistingTimeTranscodingManager(mappingStore);
            _saveRulesManager = new SaveTimeRulesManager(mappingStore);
            _deleteTimeTranscodingManager = new DeleteTimeTranscodingManager(mappingStore);
        }

        public bool CanAccess
        {
            get { return _canAccess; }
        }

        /// <summary>
        /// When false at Save time, the stored transcoding is deleted instead of rules being saved.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Set only by Load, so it reports whether a transcoding existed when loaded, even if
        /// Enabled changes afterwards.
        /// </summary>
        public bool Existing
        {
            get { return _existing; }
        }

        public void DisableFrequency(TimeFormat format)
        {
            // Removing a frequency that is not enabled does nothing, so disabling twice is
            // harmless.
            _timeDimensionTranscodings.Remove(format.EnumType);
        }

        public void EnableFrequency(TimeFormat format)
        {
            // Dictionary.Add throws if the frequency is already enabled; SetTranscoding overwrites
            // instead.
            _timeDimensionTranscodings.Add(format.EnumType, new FrequencyInfo(format, this));
        }

        public IList<string> GetColumns()
        {
            return _mappingItem.Columns;
        }

        /// <summary>
        /// Returns one pair per supported frequency, with true when that frequency currently has an
        /// entry in the enabled map.
        /// </summary>
        public IList<KeyValuePair<TimeFormat, bool>> GetFrequencies()
        {
            IList<KeyValuePair<TimeFormat, bool>> list = new List<KeyValuePair<TimeFormat, bool>>();
            foreach (var format in _supportedFrequencies)
            {
                var timeFormat = TimeFormat.GetFromEnum(format);
                list.Add(new KeyValuePair<TimeFormat, bool>(timeFormat, IsEnabledFrequency(timeFormat)));
            }

            return list;
        }

        public FrequencyInfo GetTranscoding(TimeFormat timeFormat)
        {
            FrequencyInfo timeDimensionTranscoding;
            // A frequency that is not enabled gets a fresh FrequencyInfo that is not stored; the
            // caller must pass it to SetTranscoding to keep it.
            if (!_timeDimensionTranscodings.TryGetValue(timeFormat.EnumType, out timeDimensionTranscoding))
            {
                timeDimensionTranscoding = new FrequencyInfo(timeFormat, this);
            }

            return timeDimensionTranscoding;
        }

        public IList<string> GetValidCodes(string dataSetColumnId)
        {
            IList<string> codes;
            // An unknown column, or any column before Load, yields an empty array rather than
            // null.
            if (_samples.TryGetValue(dataSetColumnId, out codes))
            {
                return codes;
            }

            return new string[0];
        }

        public bool IsEnabledFrequency(TimeFormat format)
        {
            return _timeDimensionTranscodings.ContainsKey(format.EnumType);
        }

        public void Load()
        {
            // Each column is queried separately with no row limit, so the sample lists hold every
            // available value.
            foreach (var column in _mappingItem.Columns)
            {
                var distinctValues = GetDDBCodes(column);
                _samples.Add(column, distinctValues);
            }

            // The loaded table info is kept for Save, which clears and refills its data table and
            // time rule collection.
            _transcodingTableInfo = _existingRuleManager.Run(_mappingItem.Map_id);

            _entityManager = new TimeTranscodingEntityManager(_transcodingTableInfo);

            // A stored transcoding id means rules exist, and they are then loaded as enabled
            // frequencies.
            Enabled = _transcodingTableInfo.ComponentMapping.HasTranscodingId;
            _existing = _transcodingTableInfo.ComponentMapping.HasTranscodingId;
            if (Enabled)
            {
                foreach (var timeTranscodingEntity in _transcodingTableInfo.ComponentMapping.TimeTranscodingCollection)
                {
                    var timeDimensionTranscodingEntity = _entityManager.Retrieve(timeTranscodingEntity);
                    // The frequency comes from the stored frequency code, not from the rule's
                    // position.
                    var enumType = TimeFormat.GetTimeFormatFromCodeId(timeTranscodingEntity.FrequencyValue);

                    var frequencyInfo = new FrequencyInfo(enumType, this);
                    frequencyInfo.IsDateTime = timeDimensionTranscodingEntity.IsDateTime;
                    // Date-time rules use only a date column; other rules use a year column with
                    // start and length, and period fields only when the frequency has periods.
                    if (frequencyInfo.IsDateTime)
                    {
                        // Stored rules reference columns by id; the column name is what
                        // FrequencyInfo keeps and what Save looks up again.
                        frequencyInfo.DateColumn =
                            _transcodingTableInfo.Columns[timeDimensionTranscodingEntity.DateColumnId].Name;
                    }
                    else
                    {
                        frequencyInfo.YearColumn =
                            _transcodingTableInfo.Columns[timeDimensionTranscodingEntity.YearColumnId].Name;
                        frequencyInfo.YearLen = timeDimensionTranscodingEntity.YearLen;
                        frequencyInfo.YearStart = timeDimensionTranscodingEntity.YearStart;
                        if (frequencyInfo.HasPeriods)
                        {
                            frequencyInfo.PeriodColumn =
                                _transcodingTableInfo.Columns[timeDimensionTranscodingEntity.PeriodColumnId].Name;
                            frequencyInfo.PeriodLen = timeDimensionTranscodingEntity.PeriodLen;
                            frequencyInfo.PeriodStart = timeDimensionTranscodingEntity.PeriodStart;
                            foreach (var pair in timeDimensionTranscodingEntity.PeriodCodeMapping)
                            {
                                frequencyInfo.PeriodMapping[pair.Key] = pair.Value;
                            }
                        }
                    }

                    // Two stored rules with the same frequency would make this Add throw.
                    _timeDimensionTranscodings.Add(enumType.EnumType, frequencyInfo);
                }
            }
        }

        public ValidationStatus Save()
        {
            if (Enabled)
            {
                // Enabled with no frequency selected is rejected before anything is cleared or
                // written.
                if (_timeDimensionTranscodings.Count == 0)
                {
                    return new ValidationStatus(ValidationState.NonEditable, "No transcoding rules found. Please either enable at least one frequency to trans-code or 'Clear transcoding'.");
                }

                var builder = new StringBuilder();
                var invalidCodesBuilder = new StringBuilder();
                invalidCodesBuilder.Append(Resources.InvalidCodes);
                ValidationState state = ValidationState.Ok;
                // Translates the column names held in each FrequencyInfo back into dataset column
                // ids; ToDictionary throws if two columns share a name.
                var lookup = _transcodingTableInfo.Columns.ToDictionary(setColumn => setColumn.Name, StringComparer.Ordinal);

                // Existing rows and rules are dropped so the saved set matches exactly the
                // currently enabled frequencies.
                _transcodingTableInfo.TranscodingDataTable.Clear();
                _transcodingTableInfo.ComponentMapping.TimeTranscodingCollection.Clear();
                foreach (var pair in _timeDimensionTranscodings)
                {
                    var freq = pair.Value;
                    // Throws ArgumentOutOfRangeException for a format outside the supported four;
                    // the return value is not used.
                    IsSupportedFrequency(freq);
                    var status = freq.Validate();
                    // A NonEditable result stops before _saveRulesManager.Save runs, so nothing is
                    // persisted.
                    if (status.State == ValidationState.NonEditable)
                    {
                        return status;
                    }

                    // Rules that are Invalid or Warn are still added and saved; only the returned
                    // status reports them.
                    var timeDimensionTranscoding = SaveTranscodingRules(freq, lookup);
                    _entityManager.Add(timeDimensionTranscoding);
                    if (status.State == ValidationState.Invalid)
                    {
                        state = ValidationState.Invalid;
                        builder.Append(status.ErrorMessage);
                        builder.Append("\n");
                    }
                    else if (status.State == ValidationState.Warn)
                    {
                        state = ValidationState.Warn;
                        invalidCodesBuilder.Append(TimeFormat.GetFromEnum(pair.Key).ReadableCode);
                        invalidCodesBuilder.Append(", ");
                    }
                }

                _saveRulesManager.Save(_transcodingTableInfo);

                // Trims the trailing separator, so a message built as "…A, B, " becomes "…A, B. "
                // and then gets the save question appended.
                if (state == ValidationState.Warn)
                {
                    invalidCodesBuilder.Remove(invalidCodesBuilder.Length - 2, 2);
                    invalidCodesBuilder.Append(". ");
                    invalidCodesBuilder.Append(Resources.InvalidCodesSaveQuestion);
                    return new ValidationStatus(state, invalidCodesBuilder.ToString());
                }

                // With Ok the builder is empty, so the message is empty; with Invalid it holds
                // each error message on its own line.
                return new ValidationStatus(state, builder.ToString());
            }

            // Uses the table info from Load to remove the stored time transcoding.
            _deleteTimeTranscodingManager.Save(_transcodingTableInfo);
            return new ValidationStatus(ValidationState.Ok, string.Empty);
        }

        public void SetTranscoding(TimeFormat timeFormat, FrequencyInfo timeDimensionTranscoding)
        {
            // Adds the frequency or replaces an existing entry for it, unlike EnableFrequency.
            _timeDimensionTranscodings[timeFormat.EnumType] = timeDimensionTranscoding;
        }


        private static void IsSupportedFrequency(FrequencyInfo freq)
        {
            switch (freq.TimeFormat.EnumType)
            {
                case TimeFormatEnumType.DateTime:
                case TimeFormatEnumType.Year:
                case TimeFormatEnumType.TimesPerYear:
                case TimeFormatEnumType.TimesPerHalfYear:    
                    break;
                default:
                    throw new ArgumentOutOfRangeException("freq", freq.TimeFormat.EnumType, Resources.ExceptionUnsupportedTimeTranscoding);
            }
        }

        /// <summary>
        /// Builds the stored rule from a FrequencyInfo; if a column name is not in the lookup, its
        /// id and the related start and length fields are left unset.
        /// </summary>
        private static TimeDimensionTranscoding SaveTranscodingRules(FrequencyInfo freq,
            IDictionary<string, DataSetColumn> lookup)
        {
            var timeDimensionTranscoding = new TimeDimensionTranscoding()
                {Freq = freq.TimeFormat};
            if (freq.IsDateTime)
            {
                timeDimensionTranscoding.IsDateTime = true;
                DataSetColumn col;
                if (lookup.TryGetValue(freq.DateColumn, out col))
                {
                    timeDimensionTranscoding.DateColumnId = col.DatasetColumnId;
                }
            }
            else
            {
                timeDimensionTranscoding.IsDateTime = false;
                DataSetColumn col;
                if (lookup.TryGetValue(freq.YearColumn, out col))
                {
                    timeDimensionTranscoding.YearColumnId = col.DatasetColumnId;
                    timeDimensionTranscoding.YearStart = freq.YearStart;
                    timeDimensionTranscoding.YearLen = freq.YearLen;
                }

                // The period column is optional; a null or empty name skips all period fields,
                // including the code mapping.
                if (!string.IsNullOrEmpty(freq.PeriodColumn) && lookup.TryGetValue(freq.PeriodColumn, out col))
                {
                    timeDimensionTranscoding.PeriodColumnId = col.DatasetColumnId;
                    timeDimensionTranscoding.PeriodStart = freq.PeriodStart;
                    timeDimensionTranscoding.PeriodLen = freq.PeriodLen;
                    // The period code mapping is cleared and then copied from the FrequencyInfo's
                    // PeriodMapping.
                    timeDimensionTranscoding.PeriodCodeMapping.Clear();
                    timeDimensionTranscoding.PeriodCodeMapping.AddAll(freq.PeriodMapping);
                }
            }

            return timeDimensionTranscoding;
        }

        private List<string> GetDDBCodes(string column)
        {
            var codes =
                _localDatabaseController.GetAvailableCodes(_query, column, int.MaxValue);
            // Values are converted with the invariant culture so the sample strings do not depend
            // on the user's locale.
            return codes.ConvertAll(input => Convert.ToString(input, CultureInfo.InvariantCulture));
        }
    }
}

// Stand-in for the maker's data retriever library: reads a dataflow's data through its mapping set.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Org.Sdmxsource.Sdmx.Api.Model.Data.Query;
using Ralralor.Quavevio.DataRetriever.Model;
using Ralralor.Sri.Mapping.Api.Model;
using Ralralor.Sri.MappingStoreRetrieval.Extensions;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;
using Ralralor.Sri.TabularWriters.Engine;
using Ralralor.Sri.Utils.Helper;

namespace Ralralor.Quavevio.DataRetriever
{
    /// <summary>
    /// Runs the dataset query of the dataflow's mapping set on its dissemination database and maps
    /// each row to the components: constants, plain values, coded transcoding rules (a row whose
    /// local codes have no rule is left out), time transcoding and default values. Then it keeps
    /// the rows that the query's selections and time range allow, up to the record limit.
    /// </summary>
    public class DataRetrieverCore : IDataRetrieverTabular
    {
        private const string TimeDimension = "TimeDimension";

        /// <summary>An SDMX period: 2001, 2001-S1 (or H1), 2001-T1, 2001-Q1, 2001-W01, 2001-01, 2001-01-31.</summary>
        private static readonly Regex _periodPattern = new Regex(@"^(\d{4})(?:-(?:([SHTQW])(\d{1,2})|(\d{2})(?:-(\d{2}))?))?$");

        private readonly DataRetrieverSettings _settings;

        public DataRetrieverCore(DataRetrieverSettings settings)
        {
            this._settings = settings;
        }

        public void RetrieveData(IDataQuery query, ITabularWriter writer, bool showOriginal)
        {
            var mappingSet = this._settings.ComponentMappingManager.GetMappingSet(new Database(this._settings.MappingStore), query.Dataflow);
            if (mappingSet == null)
            {
                throw new InvalidOperationException("The dataflow " + query.Dataflow.Id + " has no mapping set.");
            }

            var errors = this._settings.ComponentMappingValidationManager.Validate(mappingSet);
            if (errors.Count > 0)
            {
                throw new InvalidOperationException(string.Join(Environment.NewLine, errors));
            }

            // The time dimension comes last, since the frequency chooses its time transcoding.
            var mappings = mappingSet.ComponentMappings.Where(m => m.Components.Count > 0).OrderBy(m => m.Components.Any(c => c.Type == TimeDimension)).ToList();
            var components = mappings.SelectMany(m => m.Components).OrderBy(c => c.SysId).ToList();
            var columns = mappings.SelectMany(m => m.Columns).GroupBy(c => c.SysId).Select(g => g.First()).OrderBy(c => c.SysId).ToList();
            var originals = showOriginal ? columns : new List<DataSetColumnEntity>();
            writer.WriteColumns(components.Select(c => c.Id).Concat(originals.Select(c => c.Name)).ToList());
            var frequency = components.FirstOrDefault(c => c.IsFrequency);
            var rules = mappings.Where(m => m.Transcoding != null).ToDictionary(m => m, BuildRuleMap);
            long limit = query.MaxObservations;
            if (this._settings.Limit > 0 && (limit <= 0 || this._settings.Limit < limit))
            {
                limit = this._settings.Limit;
            }

            using (var connection = this.CreateConnection(mappingSet.Connection))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = mappingSet.DataSetQuery;
                    using (var reader = command.ExecuteReader())
                    {
                        var ordinals = columns.ToDictionary(c => c.SysId, c => reader.GetOrdinal(c.Name));
                        var local = new Dictionary<long, object>();
                        var values = new Dictionary<long, string>();
                        while (limit <= 0 || writer.TotalRecordsWritten < limit)
                        {
                            if (!reader.Read())
                            {
                                return;
                            }

                            foreach (var pair in ordinals)
                            {
                                local[pair.Key] = reader.IsDBNull(pair.Value) ? null : reader.GetValue(pair.Value);
                            }

                            values.Clear();
                            if (mappings.All(m => Map(m, rules, local, values, frequency)) && Selected(query, components, values))
                            {
                                writer.WriteRecord(components.Select(c => values[c.SysId]).Concat(originals.Select(c => Text(local[c.SysId]))).ToList());
                            }
                        }

                        // The limit is reached: the rows left need not be read.
                        command.SafeCancel();
                    }
                }
            }
        }

        private DbConnection CreateConnection(DdbConnectionEntity entity)
        {
            if (this._settings.ConnectionBuilder != null)
            {
                return this._settings.ConnectionBuilder.Build(entity);
            }

            return new Database(new ConnectionStringSettings(entity.Name, entity.AdoConnString, DatabaseType.GetProviderName(entity.DbType))).CreateConnection();
        }

        /// <summary>The rules of the mapping by their local codes, in column order.</summary>
        private static IDictionary<string, TranscodingRuleEntity> BuildRuleMap(ComponentMappingEntity mapping)
        {
            var map = new Dictionary<string, TranscodingRuleEntity>(StringComparer.Ordinal);
            foreach (var rule in mapping.Transcoding.Rules)
            {
                string code;
                var key = Key(mapping.Columns.Select(c => rule.LocalCodes.TryGetValue(c.SysId, out code) ? code : null));
                if (!map.ContainsKey(key))
                {
                    map.Add(key, rule);
                }
            }

            return map;
        }

        private static string Key(IEnumerable<string> codes)
        {
            return string.Join("\u0001", codes);
        }

        /// <summary>Sets the values of the mapping's components; false when the row has none.</summary>
        private static bool Map(ComponentMappingEntity mapping, IDictionary<ComponentMappingEntity, IDictionary<string, TranscodingRuleEntity>> rules, IDictionary<long, object> local, IDictionary<long, string> values, ComponentEntity frequency)
        {
            var transcoding = mapping.Transcoding;
            foreach (var component in mapping.Components)
            {
                string value;
                if (mapping.Columns.Count == 0)
                {
                    value = mapping.Constant;
                }
                else if (transcoding == null)
                {
                    value = Text(local[mapping.Columns[0].SysId]);
                }
                else if (transcoding.TimeTranscodings.Count > 0)
                {
                    string frequencyValue;
                    value = GetPeriod(transcoding, frequency != null && values.TryGetValue(frequency.SysId, out frequencyValue) ? frequencyValue : null, local);
                    if (value == null)
                    {
                        return false;
                    }
                }
                else
                {
                    TranscodingRuleEntity rule;
                    if (!rules[mapping].TryGetValue(Key(mapping.Columns.Select(c => Text(local[c.SysId]))), out rule))
                    {
                        return false;
                    }

                    rule.DsdCodes.TryGetValue(component.SysId, out value);
                }

                values[component.SysId] = string.IsNullOrEmpty(value) && mapping.DefaultValue != null ? mapping.DefaultValue : value;
            }

            return true;
        }

        /// <summary>
        /// The SDMX period of the row by the time transcoding of its frequency (the only one when
        /// no frequency is mapped): from a date column, or a year column and a period column whose
        /// local code the period map translates. Null when there is none.
        /// </summary>
        private static string GetPeriod(TranscodingEntity transcoding, string frequency, IDictionary<long, object> local)
        {
            TimeTranscodingEntity time = null;
            if (frequency != null)
            {
                transcoding.TimeTranscodings.TryGetValue(frequency, out time);
            }
            else if (transcoding.TimeTranscodings.Count == 1)
            {
                time = transcoding.TimeTranscodings.Values.First();
            }

            if (time == null)
            {
                return null;
            }

            frequency = time.FrequencyValue;
            if (time.DateColumnId.HasValue)
            {
                return FormatDate(local[time.DateColumnId.Value], frequency);
            }

            var year = Part(local, time.YearColumnId, time.Expression, "YEAR");
            if (year == null || frequency == "A")
            {
                return year;
            }

            IDictionary<string, string> periods;
            string period;
            var localPeriod = Part(local, time.PeriodColumnId, time.Expression, "PERIOD");
            return localPeriod != null && transcoding.PeriodMap.TryGetValue(frequency, out periods) && periods.TryGetValue(localPeriod, out period) ? year + "-" + period : null;
        }

        /// <summary>
        /// The part of the column's value that the expression (e.g. YEAR_START=0;YEAR_LENGTH=4;
        /// PERIOD_START=4;PERIOD_LENGTH=-1) gives: a zero-based start, and a length, or -1 or 0 (no length,
        /// as the time transcoding form stores a part that has a column of its own) to the end.
        /// </summary>
        private static string Part(IDictionary<long, object> local, long? columnId, string expression, string name)
        {
            var text = columnId.HasValue ? Text(local[columnId.Value]) : null;
            if (text == null)
            {
                return null;
            }

            var start = Math.Min(Setting(expression, name + "_START", 0), text.Length);
            var length = Setting(expression, name + "_LENGTH", -1);
            return text.Substring(start, length <= 0 || start + length > text.Length ? text.Length - start : length);
        }

        private static int Setting(string expression, string key, int defaultValue)
        {
            foreach (var pair in (expression ?? string.Empty).Split(';').Select(p => p.Split('=')))
            {
                if (pair.Length == 2 && pair[0].Trim() == key)
                {
                    return int.Parse(pair[1], CultureInfo.InvariantCulture);
                }
            }

            return defaultValue;
        }

        private static string FormatDate(object value, string frequency)
        {
            DateTime date;
            if (value is DateTime)
            {
                date = (DateTime)value;
            }
            else if (value == null || !DateTime.TryParse(Text(value), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return null;
            }

            var culture = CultureInfo.InvariantCulture;
            switch (frequency)
            {
                case "A":
                    return date.ToString("yyyy", culture);
                case "S":
                case "H":
                    return date.ToString("yyyy", culture) + "-S" + ((date.Month + 5) / 6);
                case "T":
                    return date.ToString("yyyy", culture) + "-T" + ((date.Month + 3) / 4);
                case "Q":
                    return date.ToString("yyyy", culture) + "-Q" + ((date.Month + 2) / 3);
                case "M":
                    return date.ToString("yyyy-MM", culture);
                case "W":
                    return date.ToString("yyyy", culture) + "-W" + culture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday).ToString("00", culture);
                case "D":
                case "B":
                    return date.ToString("yyyy-MM-dd", culture);
                default:
                    return date.ToString("yyyy-MM-ddTHH:mm:ss", culture);
            }
        }

        /// <summary>Whether a selection group allows the row; every row when there is none.</summary>
        private static bool Selected(IDataQuery query, IList<ComponentEntity> components, IDictionary<long, string> values)
        {
            if (query.SelectionGroups == null || query.SelectionGroups.Count == 0)
            {
                return true;
            }

            var time = components.FirstOrDefault(c => c.Type == TimeDimension);
            return query.SelectionGroups.Any(
                group => group.Selections.All(
                        selection =>
                            {
                                var component = components.FirstOrDefault(c => c.Id == selection.ComponentId);
                                return component != null && selection.Values.Contains(values[component.SysId] ?? string.Empty);
                            })
                    && InRange(group, time == null ? null : values[time.SysId]));
        }

        /// <summary>Whether the period starts in the group's time range, from the start of its first period to the end of its last.</summary>
        private static bool InRange(IDataQuerySelectionGroup group, string period)
        {
            if (group.DateFrom == null && group.DateTo == null)
            {
                return true;
            }

            DateTime start, end, toStart, toEnd;
            return TryGetPeriod(period, out start, out end)
                && (group.DateFrom == null || start >= group.DateFrom.Date)
                && (group.DateTo == null || (TryGetPeriod(group.DateTo.DateInSdmxFormat, out toStart, out toEnd) ? start < toEnd : start <= group.DateTo.Date));
        }

        private static bool TryGetPeriod(string value, out DateTime start, out DateTime end)
        {
            start = end = DateTime.MinValue;
            var match = _periodPattern.Match(value ?? string.Empty);
            if (!match.Success)
            {
                return false;
            }

            try
            {
                var year = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
                if (match.Groups[2].Success)
                {
                    var number = int.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture);
                    if (match.Groups[2].Value == "W")
                    {
                        // ISO weeks: week 1 holds 4 January.
                        var january4 = new DateTime(year, 1, 4);
                        start = january4.AddDays(-(((int)january4.DayOfWeek + 6) % 7) + (7 * (number - 1)));
                        end = start.AddDays(7);
                        return number >= 1 && number <= 53;
                    }

                    var months = match.Groups[2].Value == "Q" ? 3 : match.Groups[2].Value == "T" ? 4 : 6;
                    start = new DateTime(year, ((number - 1) * months) + 1, 1);
                    end = start.AddMonths(months);
                    return number >= 1 && number <= 12 / months;
                }

                if (!match.Groups[4].Success)
                {
                    start = new DateTime(year, 1, 1);
                    end = start.AddYears(1);
                }
                else if (!match.Groups[5].Success)
                {
                    start = new DateTime(year, int.Parse(match.Groups[4].Value, CultureInfo.InvariantCulture), 1);
                    end = start.AddMonths(1);
                }
                else
                {
                    start = new DateTime(year, int.Parse(match.Groups[4].Value, CultureInfo.InvariantCulture), int.Parse(match.Groups[5].Value, CultureInfo.InvariantCulture));
                    end = start.AddDays(1);
                }

                return true;
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
        }

        private static string Text(object value)
        {
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}

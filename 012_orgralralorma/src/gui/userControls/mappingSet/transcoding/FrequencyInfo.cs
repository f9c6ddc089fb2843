using System;
using System.Collections.Generic;
using System.Linq;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Constants;
using Ralralor.Sri.MappingStoreRetrieval.Model;
using Org.Sdmxsource.Sdmx.Api.Constants;

namespace org.ralralor.ma.gui.userControls.mappingSet.transcoding
{
    /// <summary>
    /// Class defining the periodicity of a period column
    /// </summary>
    public class FrequencyInfo
    {
        /// <summary>
        /// Gets or sets the column containing the date in complete date.
        /// </summary>
        public string DateColumn { get; set; }

        /// <summary>
        /// Indicator which defines if the time is set by one or two cells.
        /// </summary>
        private readonly bool _hasPeriods;

        /// <summary>
        /// Indicator which defines if the period has a date time format.
        /// </summary>
        private bool _isDateTime;

        /// <summary>
        /// Gets a value indicating whether this instance has periods.
        /// </summary>
        /// <value><c>true</c> if this instance has time periods; otherwise, <c>false</c>.</value>
        public bool HasPeriods
        {
            // The period part is ignored when the value is read as a date time, even for a format
            // that has periods.
            get { return this._hasPeriods && !this._isDateTime; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the value is in a date time format.
        /// </summary>
        public bool IsDateTime
        {
            get
            {
                return _isDateTime;
            }

            set
            {
                _isDateTime = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [dataset has one column mapping for year]
        /// </summary>
        /// <value>
        ///   <c>true</c> if [one column mapping]; otherwise, <c>false</c>.
        /// </value>
        public bool OneColumnMapping
        {
            get
            {
                // Year and period are read from the same column. This is also true when both
                // columns are null.
                var columnsAreEqual = string.Equals(this.YearColumn, this.PeriodColumn);
                return columnsAreEqual;
            }
        }


        /// <summary>
        /// Gets the parent.
        /// </summary>
        public TimeTranscodingInfo Parent
        {
            get
            {
                return _parent;
            }
        }


        /// <summary>
        /// Gets or sets the column containing the period portion.
        /// </summary>
        public string PeriodColumn { get; set; }

        /// <summary>
        /// Gets or sets the period length.
        /// </summary>
        public int PeriodLen
        {
            get
            {
                return _periodLen;
            }

            set
            {
                _periodLen = value;
            }
        }

        /// <summary>
        /// Gets the period mapping.
        /// </summary>
        public IDictionary<string, string> PeriodMapping
        {
            get
            {
                PeriodObject values;
                // Fills the mapping with the frequency's codelist codes, each mapped to null, only
                // while it is empty. If SetPeriodMapping runs first, these codes are never added.
                // If the frequency code is unknown, the mapping stays empty and the lookup is
                // tried again on every read.
                if (_periodMapping.Count == 0)
                {
                    if (PeriodCodelist.PeriodCodelistIdMap.TryGetValue(_timeFormat.FrequencyCode, out values))
                    {
                        foreach (var key in values.Codes)
                        {
                            _periodMapping.Add(key, null);
                        }
                    }
                }

                return _periodMapping;
            }
        }

        /// <summary>
        /// Gets or sets the period start.
        /// </summary>
        public int PeriodStart
        {
            get
            {
                return _periodStart;
            }

            set
            {
                _periodStart = value;
            }
        }

        /// <summary>
        /// Gets the SDMX Time Format
        /// </summary>
        public TimeFormat TimeFormat
        {
            get
            {
                return _timeFormat;
            }
        }

        /// <summary>
        /// Gets a list of user defined dataset valid period codes.
        /// </summary>
        public ISet<string> ValidPeriodCodes
        {
            get
            {
                var periodsColumn = this.PeriodColumn;


                // The comparison is ordinal, so codes differing only in case are kept apart.
                ISet<string> userDefinedCodes = new HashSet<string>(StringComparer.Ordinal);
                // Date-time and year-only formats, and a missing period column, yield no codes.
                if (!_isDateTime && _timeFormat.EnumType != TimeFormatEnumType.Year && !string.IsNullOrWhiteSpace(periodsColumn))
                {
                    if (_periodStart < 0)
                    {
                        return userDefinedCodes;
                    }

                    // Only a one-column mapping cuts the period out of each value. A period length
                    // of 0 falls through and uses whole values.
                    if (this.OneColumnMapping && this._periodLen != 0)

                    {
                        // A length of -1 takes the rest of the value. For example, "2020Q1" with
                        // start 4 gives "Q1". Values no longer than the start are dropped.
                        if (this._periodLen == -1)
                        {
                            userDefinedCodes.UnionWith(_parent.GetValidCodes(periodsColumn).Where(s => s.Length > this._periodStart).Select(s => s.Substring(this._periodStart)));
                        }
                        else
                        {
                            // Values shorter than start plus length are skipped. For example,
                            // "2020M01" with start 4 and length 3 gives "M01".
                            userDefinedCodes.UnionWith(
                                _parent.GetValidCodes(periodsColumn).Where(s => s.Length >= this._periodStart + this._periodLen).Select(s => s.Substring(this._periodStart, this._periodLen)));
                        }
                    }
                    else
                    {

                        userDefinedCodes.UnionWith(_parent.GetValidCodes(periodsColumn));
                    }
                }

                return userDefinedCodes;
            }
        }
		
        /// <summary>
        /// Gets or sets the year column.
        /// </summary>
        public string YearColumn { get; set; }

        /// <summary>
        /// Gets or sets the year length.
        /// </summary>
        public int YearLen
        {
            get
            {
                return _yearLen;
            }

            set
            {
                _yearLen = value;
            }
        }

        /// <summary>
        /// Gets or sets the year start.
        /// </summary>
        public int YearStart
        {
            get
            {
                return _yearStart;
            }

            set
            {
                _yearStart = value;
            }
        }

        /// <summary>
        /// Gets a sample of the mapping.
        /// </summary>
        /// <param name="datasetColumn">The dataset column.</param>
        /// <returns>A sample value of the mapping</returns>
        public string GetSample(string datasetColumn)
        {
            var values = this._parent.GetValidCodes(datasetColumn);
            if (!this._isDateTime)
            {
                // For a one-column mapping the period and year columns are the same, so this
                // branch wins and the year sample is never returned.
                if (this._hasPeriods && string.Equals(this.PeriodColumn, datasetColumn))
                {
                    if (this.OneColumnMapping)
                    {
                        return TimeTranscodingHelper.GetPeriodSampleForOneColumn(values, this._yearStart, this._yearLen, this._periodStart, this._periodLen);
                    }

                    return TimeTranscodingHelper.GetPeriodSampleForTwoColumn(values, this._periodStart, this._periodLen);
                }

                if (string.Equals(this.YearColumn, datasetColumn))
                {
                    return TimeTranscodingHelper.GetYearSample(values, this._yearStart, this._yearLen);
                }
            }

            // Date-time values and unrelated columns show the first value, or an empty string when
            // there are none.
            return values.FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// Determines whether [is valid value] [the specified code].
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns><c>true</c> if [is valid value] [the specified code]; otherwise, <c>false</c>.</returns>
        public bool IsValidCode(string code)
        {
            // ValidPeriodCodes is rebuilt from the parent's values on every call.
            return this.ValidPeriodCodes.Contains(code);
        }

        /// <summary>
        /// Sets the period mapping value.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void SetPeriodMapping(string key, string value)
        {
            // Adds or overwrites the entry. The key need not be a codelist code.
            this._periodMapping[key] = value;
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns>A validation status</returns>
        public ValidationStatus Validate()
        {
            // A date-time setup only needs the date column. All year and period settings are
            // ignored.
            if (this.IsDateTime)
            {
                if (string.IsNullOrEmpty(this.DateColumn))
                {
                    return new ValidationStatus(ValidationState.ERROR, "Please select the Date column");
                }

                return new ValidationStatus(ValidationState.VALID, string.Empty);
            }

            if (string.IsNullOrWhiteSpace(this.YearColumn))
            {
                return new ValidationStatus(ValidationState.ERROR, "Please select the year column");
            }

            if (this.TimeFormat.EnumType == TimeFormatEnumType.Null)
            {
                return new ValidationStatus(ValidationState.ERROR, "Please select the type of period you wish to transcode.");
            }

            if (this.HasPeriods)
            {
                if (string.IsNullOrWhiteSpace(this.PeriodColumn))
                {
                    return new ValidationStatus(ValidationState.ERROR, "Please select the period column");
                }
            }

            if (this.OneColumnMapping)
            {

                // A single column must give exactly 4 characters for the year.
                if (this.YearLen != 4)
                {
                    return new ValidationStatus(ValidationState.ERROR, "Please select 4 digits for year");
                }

                if (this.HasPeriods)
                {
                    // Accepts -1 (rest of the value) or a positive length.
                    if (PeriodLen < -1 || PeriodLen == 0 )
                    {
                        return new ValidationStatus(ValidationState.ERROR, "Please select the period");
                    }
                }
            }

            if (this.HasPeriods)
            {
                var duplicateTest = new Dictionary<string, string>(StringComparer.Ordinal);
                var userPeriodCodes = this.PeriodMapping;
                IList<string> newPeriods = new List<string>();
                foreach (var pair in userPeriodCodes)
                {
                    var userCode = pair.Value;
                    var checkedCode = pair.Key;
                    // Periods left unmapped (null or empty) are skipped.
                    if (string.IsNullOrEmpty(userCode))
                    {
                        continue;
                    }
					
                    if (!duplicateTest.ContainsKey(userCode))
                    {
                        duplicateTest.Add(userCode, checkedCode);
                    }
                    else
                    {
                        // Two periods mapped to the same local code are an error. The first
                        // duplicate found is returned before any unknown-code warning.
                        return new ValidationStatus(ValidationState.ERROR, string.Format("Duplicate local period code '{0}' found for periods '{1}' and '{2}'.", userCode, checkedCode, duplicateTest[userCode]));
                    }

                    // Local codes not found in the column's values only produce a warning, so
                    // codes missing from the current data can still be mapped.
                    if (!this.IsValidCode(userCode))
                    {
                        newPeriods.Add(userCode);
                    }
                }
                if (newPeriods.Count > 0)
                {
                    return new ValidationStatus(ValidationState.WARNING, string.Empty);
                }
            }

            return new ValidationStatus(ValidationState.VALID, string.Empty);
        }

        /// <summary>
        /// Defines period start.
        /// </summary>
        private int _periodStart;

        /// <summary>
        /// Defines period length.
        /// </summary>
        private int _periodLen;

        /// <summary>
        /// Defines year start.
        /// </summary>
        private int _yearStart;

        /// <summary>
        /// Defines year length.
        /// </summary>
        private int _yearLen;

        /// <summary>
        /// The period mapping.
        /// </summary>
        private readonly IDictionary<string, string> _periodMapping = new Dictionary<string, string>(StringComparer.Ordinal);

        /// <summary>
        /// The transcoding parent object.
        /// </summary>
        private readonly TimeTranscodingInfo _parent;

        private readonly TimeFormat _timeFormat;

        public FrequencyInfo(TimeFormat timeFormat, TimeTranscodingInfo parent)
        {
            this._timeFormat = timeFormat;
            this._parent = parent;
            // Fixed at construction: a Year format has no period part. Only IsDateTime can change
            // HasPeriods later.
            this._hasPeriods = !Equals(timeFormat.EnumType, TimeFormatEnumType.Year);
        }
    }
}

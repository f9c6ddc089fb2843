namespace Ralralor.Ma.Helpers
{
    using System.Collections.Generic;
    using System.Data;

    using Org.Sdmxsource.Sdmx.Api.Constants;

    using Ralralor.Sri.MappingStoreRetrieval.Constants;
    using Ralralor.Sri.MappingStoreRetrieval.Manager;

    /// <summary>
    /// Reads the system ids of the SDMX period codes, which time transcoding rules point to.
    /// The codes of frequency F are the codes of the codelist MA:CL_PERIOD_F in the mapping
    /// store (e.g. MA:CL_PERIOD_Q holding Q1..Q4).
    /// </summary>
    public class SdmxCodeMapRetriever
    {
        /// <summary>
        /// The agency of the period codelists.
        /// </summary>
        private const string PeriodCodelistAgency = "MA";

        /// <summary>
        /// The id of a frequency's period codelist without the frequency code.
        /// </summary>
        private const string PeriodCodelistIdPrefix = "CL_PERIOD_";

        private const string SqlForCodes = "select I.ID, DC.LCD_ID from DSD_CODE DC inner join ITEM I on I.ITEM_ID = DC.LCD_ID inner join ARTEFACT A on A.ART_ID = DC.CL_ID where A.AGENCY = {0} and A.ID = {1}";

        private readonly Database _mappingStoreDatabase;

        /// <summary>
        /// Initializes a new instance of the <see cref="SdmxCodeMapRetriever"/> class.
        /// </summary>
        /// <param name="mappingStoreDatabase">The mapping store database.</param>
        public SdmxCodeMapRetriever(Database mappingStoreDatabase)
        {
            this._mappingStoreDatabase = mappingStoreDatabase;
        }

        /// <summary>
        /// Returns, per time format that has periods, the system id of each period code found.
        /// </summary>
        /// <returns>Period code to system id, per time format.</returns>
        public IDictionary<TimeFormatEnumType, IDictionary<string, long>> BuildSdmxCodeIdToSysIdMap()
        {
            var result = new Dictionary<TimeFormatEnumType, IDictionary<string, long>>();
            foreach (var frequency in PeriodCodelist.PeriodCodelistIdMap.Keys)
            {
                var timeFormat = TimeFormat.GetTimeFormatFromCodeId(frequency);
                if (timeFormat.EnumType == TimeFormatEnumType.Null)
                {
                    continue;
                }

                var codes = new Dictionary<string, long>();
                var database = this._mappingStoreDatabase;
                using (var command = database.GetSqlStringCommandFormat(
                    SqlForCodes,
                    database.CreateInParameter("p_agency", DbType.String, PeriodCodelistAgency),
                    database.CreateInParameter("p_id", DbType.String, PeriodCodelistIdPrefix + frequency)))
                using (var reader = database.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        codes[reader.GetString(0)] = reader.GetInt64(1);
                    }
                }

                result.Add(timeFormat.EnumType, codes);
            }

            return result;
        }
    }
}

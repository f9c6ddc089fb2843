using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Dapper;
using org.ralralor.ma.Dto;
using org.ralralor.ma.helpers;

namespace org.ralralor.ma.Controller
{
    /// <summary>
    /// Finds what an SDMX 2.1 store would reject in an older store: artefact versions that are not
    /// dot-separated numbers, and invalid locales.
    /// </summary>
    public class Sdmx21UpgradeHelper
    {
        private static readonly Regex _sdmx21Version = new Regex(@"^[0-9]+(\.[0-9]+)*$");

        /// <summary>
        /// The artefacts whose VERSION is invalid in SDMX 2.1, each with a proposed new version
        /// made of the numbers in the old one ("1.0a" gives "1.0", none gives "1.0").
        /// </summary>
        public IList<ArtefactVersion> GetArtefactsWithInvalidVersions(DbConnection connection)
        {
            var artefacts = connection.Query<ArtefactVersion>("SELECT ART_ID AS SysId, ID AS Id, AGENCY AS Agency, VERSION AS Version FROM ARTEFACT")
                .Where(artefact => !_sdmx21Version.IsMatch(artefact.Version ?? string.Empty)).ToList();
            foreach (var artefact in artefacts)
            {
                var numbers = Regex.Matches(artefact.Version ?? string.Empty, "[0-9]+").Cast<Match>().Select(match => match.Value).ToArray();
                artefact.NewVersion = numbers.Length == 0 ? "1.0" : string.Join(".", numbers);
            }

            return artefacts;
        }

        /// <summary>
        /// The invalid locales of LOCALISED_STRING, each mapped to itself until the user corrects it.
        /// </summary>
        public IDictionary<string, string> GetInvalidLocales(DbConnection connection)
        {
            var validator = new LocaleValidationHelper(new DataTable().DefaultView, "LANGUAGE");
            return connection.Query<string>("SELECT DISTINCT LANGUAGE FROM LOCALISED_STRING")
                .Where(language => !validator.IsValidLocale(language)).ToDictionary(language => language, language => language);
        }
    }
}

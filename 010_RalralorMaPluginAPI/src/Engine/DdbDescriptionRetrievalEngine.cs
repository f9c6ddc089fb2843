using System;
using System.Collections.Generic;
using System.Globalization;
using Ralralor.Ma.DataSet.Engine;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.PluginAPI.Engine
{
    /// <summary>
    /// Reads code descriptions from a table of the dissemination database.
    /// </summary>
    public class DdbDescriptionRetrievalEngine : IDescriptionRetrievalEngine
    {
        /// <summary>
        /// The dissemination database.
        /// </summary>
        private readonly Database _database;

        /// <summary>
        /// Initializes a new instance of the <see cref="DdbDescriptionRetrievalEngine"/> class.
        /// </summary>
        /// <param name="database">The dissemination database.</param>
        public DdbDescriptionRetrievalEngine(Database database)
        {
            this._database = database;
        }

        /// <summary>
        /// Sets the description of each code found in the description table. A source naming no
        /// table is replaced by the column's DESC_SOURCE row in the mapping store; without one
        /// the codes keep no description.
        /// </summary>
        /// <param name="descriptionSource">The description source.</param>
        /// <param name="localCodelist">The codes to describe.</param>
        public void FillDescription(IDescriptionSource descriptionSource, LocalCodesList localCodelist)
        {
            var source = descriptionSource;
            if (string.IsNullOrEmpty(source.DescriptionTableName) && source.ColumnId > 0)
            {
                source = new DescriptionSourceRetriever(new MappingStoreConnectionManager().MappingStoreDatabase).GetDescriptionSource(source.ColumnId);
            }

            if (string.IsNullOrEmpty(source.DescriptionTableName) || string.IsNullOrEmpty(source.RelatedFieldName) || string.IsNullOrEmpty(source.DescriptionFieldName))
            {
                return;
            }

            var descriptions = new Dictionary<string, string>(StringComparer.Ordinal);
            using (var connection = this._database.CreateConnection())
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, "select {0}, {1} from {2}", source.RelatedFieldName, source.DescriptionFieldName, DbHelper.NormaliseFromValue(source.DescriptionTableName));
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var code = Convert.ToString(reader.GetValue(0));
                            if (!descriptions.ContainsKey(code) && !reader.IsDBNull(1))
                            {
                                descriptions.Add(code, Convert.ToString(reader.GetValue(1)));
                            }
                        }
                    }
                }
            }

            foreach (var localCode in localCodelist.Codes)
            {
                string description;
                if (descriptions.TryGetValue(localCode.Code, out description))
                {
                    localCode.Description = description;
                }
            }
        }
    }
}

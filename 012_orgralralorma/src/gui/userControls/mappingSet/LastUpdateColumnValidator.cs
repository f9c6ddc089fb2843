/*
 * Decides whether a dataset column of a mapping set holds date/time values. It reads the mapping
 * set's dataset query and connection row from the mapping store. It then builds a Database for
 * that connection, using a provider chosen by DB_TYPE, and samples the column through that
 * provider's local database controller.
 */
using System;
using System.Configuration;
using System.Linq;
using Dapper;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.PluginAPI.Manager;
using org.ralralor.ma.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.Utils.Helper;

namespace org.ralralor.ma.gui.userControls.mappingSet
{
	public class LastUpdateColumnValidator
	{
		private readonly DdbProviderManager _ddbProviderManager = new DdbProviderManager();

		public bool IsDateTimeColumn(string columnId, string mappingSet)
		{
			MappingStoreConnectionManager mappingStoreConnectionManager = new MappingStoreConnectionManager();
			Database mappingStoreDatabase = mappingStoreConnectionManager.MappingStoreDatabase;
			dynamic mappingSetConnectionData;
			using (
				var connection =
					mappingStoreDatabase.CreateConnection())
			{
				var mapSetIdParameterName = mappingStoreDatabase.BuildParameterName("MapSetId");
				connection.Open();
				string sqlQuery =
					"select DS.QUERY, C.NAME, C.ADO_CONNECTION_STRING, C.DB_TYPE FROM DB_CONNECTION C " +
					"INNER JOIN DATASET DS ON DS.CONNECTION_ID = C.CONNECTION_ID INNER JOIN MAPPING_SET MS ON MS.DS_ID = DS.DS_ID " +
					"WHERE MS.ID = " + mapSetIdParameterName;
				// The mapping set id is bound as an ANSI string parameter, and FirstOrDefault
				// yields null when no mapping set, dataset and connection rows join.
				mappingSetConnectionData =
					connection.Query(sqlQuery, new { MapSetId = new DbString { Value = mappingSet, IsAnsi = true } })
						.FirstOrDefault();
			}

			// A missing row or an unknown DB_TYPE gives false rather than an error.
			if (mappingSetConnectionData == null)
			{
				return false;
			}

			var provider = DatabaseType.GetProviderName(mappingSetConnectionData.DB_TYPE);
			IDdbProvider instance = _ddbProviderManager.GetInstance(mappingSetConnectionData.DB_TYPE as string);
			if (instance == null)
			{
				return false;
			}

			var databse = new Database(
				new ConnectionStringSettings(
					mappingSetConnectionData.NAME,
					mappingSetConnectionData.ADO_CONNECTION_STRING,
					provider)
			);

			// Every returned value must be a DateTime or a DateTimeOffset; if no values come back,
			// TrueForAll yields true.
			return instance.GetLocalDatabaseController(databse).GetAvailableCodes(mappingSetConnectionData.QUERY as string, columnId, 1).TrueForAll(o => o is DateTime || o is DateTimeOffset);
		}
	}
}

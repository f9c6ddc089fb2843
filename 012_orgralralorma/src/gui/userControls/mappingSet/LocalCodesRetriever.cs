/*
 * Lists the codes found in one column of a dataset, for a picker with a leading "None" entry. The
 * connection row and the dataset query come from the in-memory MaStoreDataSet, and the provider
 * plugin chosen by the connection's DB_TYPE runs the query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ralralor.ma.Builder;
using org.ralralor.ma.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace org.ralralor.ma.gui.userControls.mappingSet
{
	class LocalCodesRetriever
	{
		private readonly long _connectionId;
		private readonly MaStoreDataSet _storeDataSet;
		private readonly long _datasetId;

		public LocalCodesRetriever(long connectionId, MaStoreDataSet storeDataSet, long datasetId)
		{
			_connectionId = connectionId;
			_storeDataSet = storeDataSet;
			_datasetId = datasetId;
		}

		public List<String> Get(string columnName, long columnId)
		{

			MaStoreDataSet.DB_CONNECTIONRow connectionsRow = _storeDataSet.DB_CONNECTION.FindByCONNECTION_ID(_connectionId);

			DdbProviderManager manager = new DdbProviderManager();
			DdbDatabaseBuilder builder = new DdbDatabaseBuilder();
			Database database = builder.Build(connectionsRow);
			var ddbProvider = manager.GetInstance(connectionsRow.DB_TYPE);
			// An unknown DB_TYPE yields an empty list, without the None entry.
			if (ddbProvider != null)
			{
				var filter = _storeDataSet.DATASET.FindByDS_ID(_datasetId).QUERY;
				var codesAndCount = ddbProvider.GetLocalDatabaseController(database).GetAvailableCodesWithDescription(filter, columnName, columnId, String.Empty, String.Empty, String.Empty);
				var codesTmpList = codesAndCount.Codes.Select(x => x.Code).ToList();
				// For codes A and B the result is None, A, B.
				codesTmpList.Insert(0, "None");
				return codesTmpList;
			}

			return new List<string>();
		}
	}
}

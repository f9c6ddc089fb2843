/*
 * Front for reading dataset column information from the mapping store: columns that have local
 * codes, columns that take part in transcoding, and a column's description source. The constructor
 * builds one Database from the connection settings and shares it among the three retrievers. Each
 * public method hands its id straight to the matching retriever.
 */
using System.Configuration;
using Ralralor.Ma.DataSet.Engine;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.DataSet.Manager
{
	public class DataSetColumnManager
	{
		#region Constructors and Destructors

		public DataSetColumnManager(ConnectionStringSettings connectionStringSettings)
		{
			var database = DbHelper.CreateDatabase(connectionStringSettings);
			_columnWithCodesRetriever = new ColumnWithCodesRetriever(database);
			_dataSetColumnTranscodingRetriever = new DataSetColumnTranscodingRetriever(database);
			_descriptionSourceRetriever = new DescriptionSourceRetriever(database);
		}

		#endregion

		#region Implemented Interfaces
		#endregion

		#region Methods

		public DataSetColumnCollection ColumnsWithLocalCodes(long dataSetId)
		{
			return ColumnRetriever(_columnWithCodesRetriever, dataSetId);
		}

		public DataSetColumnCollection ColumnsWithTranscoding(long dataSetId)
		{
			return ColumnRetriever(_dataSetColumnTranscodingRetriever, dataSetId);
		}

		public IDescriptionSource GetDescriptionSource(long columnId)
		{
			return _descriptionSourceRetriever.GetDescriptionSource(columnId);
		}

		/// <summary>
		/// Both column queries pass through here, so only the retriever instance passed in decides
		/// which columns come back.
		/// </summary>
		private static DataSetColumnCollection ColumnRetriever(IColumnRetriever columnRetriever, long dataSetId)
		{
			return columnRetriever.Retrieve(dataSetId);
		}

		#endregion

		private readonly IColumnRetriever _columnWithCodesRetriever;
		private readonly IColumnRetriever _dataSetColumnTranscodingRetriever;
		private readonly DescriptionSourceRetriever _descriptionSourceRetriever;
	}
}

/*
 * Deletes all header information stored for one dataflow within a single transaction. It first
 * removes localised strings tied to that dataflow's contacts, parties or headers, and then removes
 * the HEADER rows themselves.
 */
using System;
using System.Data;
using System.Data.Common;
using Ralralor.Ma.Helpers;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace org.ralralor.ma.Manager
{
    public class HeaderInformationDialogManager
    {
        private readonly Ralralor.Sri.MappingStoreRetrieval.Manager.Database _mappingStoreDatabase;

        public HeaderInformationDialogManager()
        {
            var manager = new MappingStoreConnectionManager();
            _mappingStoreDatabase = manager.MappingStoreDatabase;
        }

        /// <summary>
        /// The single {0} placeholder appears three times and is filled by the one p_dfId
        /// parameter. A string row is removed if its contact, party or header id leads to a header
        /// of that dataflow.
        /// </summary>
        private const string DeleteLocalisedStringQueryFormat = "delete from HEADER_LOCALISED_STRING where CONTACT_ID in (select CONTACT_ID from CONTACT c inner join PARTY p on c.PARTY_ID= p.PARTY_ID inner join HEADER h on p.HEADER_ID = h.HEADER_ID WHERE h.DF_ID={0}) OR PARTY_ID in (select PARTY_ID from PARTY p inner join HEADER h on p.HEADER_ID = h.HEADER_ID WHERE h.DF_ID={0}) OR HEADER_ID in (select HEADER_ID from HEADER h WHERE h.DF_ID={0})";


        public void DeleteByDataflowId(long dataflowId)
        {
            using (DbConnection connection = _mappingStoreDatabase.CreateConnection())
            {
                connection.Open();
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    Database mappingStoreDatabase = new Database(_mappingStoreDatabase, transaction);
                    Database database = _mappingStoreDatabase;
                    // Runs before the HEADER delete because every subquery joins through HEADER;
                    // once the headers are gone, these strings could no longer be matched.
                    using (DbCommand command = mappingStoreDatabase.GetSqlStringCommandFormat(DeleteLocalisedStringQueryFormat, database.CreateInParameter<long>("p_dfId", DbType.Int64, dataflowId)))
                    {
                        command.ExecuteNonQuery();
                    }

                    Database database2 = _mappingStoreDatabase;
                    using (DbCommand command = mappingStoreDatabase.GetSqlStringCommandFormat("delete from HEADER where DF_ID={0}", database2.CreateInParameter<long>("p_dfId", DbType.Int64, dataflowId)))
                    {
                        command.ExecuteNonQuery();
                    }

                    // Both deletes are committed together; a failure in either one commits
                    // neither.
                    transaction.Commit();
                }
            }
        }
    }
}

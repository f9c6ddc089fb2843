/*
 * Adapts the PARTY table, keyed by PARTY_ID, and adds two header-scoped operations: filling the
 * senders or receivers of one header with their English texts and contact details, and deleting
 * every party of one type from a header. Both use the TYPE strings 'Sender' and 'Receiver', so a
 * caller of DeleteByHeader must pass one of those to match the rows FillByHeader reads.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class PARTYTableAdapter : MaGuiDataAdapter
    {
        public PARTYTableAdapter()
            : base(true, "PARTY", "PARTY_ID")
        {
        }

        /// <summary>
        /// Fills the senders or receivers of a header, one row per party with the English names of the
        /// party and of its contact, and the contact's department, role and e-mail.
        /// </summary>
        public virtual int FillByHeader(DataTable dataTable, long headerId, bool isSender)
        {
            DbDataAdapter adapter = this.AdapterCollection["FillByHeader"];
            var parameters = new List<MaGuiParameter>
            {
                new MaGuiParameter("header_id", DbType.Int64, headerId),
                new MaGuiParameter("type", DbType.String, isSender ? "Sender" : "Receiver")
            };
            this.AddParametersToAdapter(parameters, adapter);
            if (this.ClearBeforeFill)
            {
                dataTable.Clear();
            }

            return adapter.Fill(dataTable);
        }

        /// <summary>
        /// Deletes the parties of one type ("Sender" or "Receiver") of a header.
        /// </summary>
        public virtual int DeleteByHeader(long headerId, string type)
        {
            DbCommand cmd = this.CommandCollection["DeleteByHeader"];
            var parameters = new List<MaGuiParameter>
            {
                new MaGuiParameter("header_id", DbType.Int64, headerId),
                new MaGuiParameter("type", DbType.String, type)
            };
            this.AddParametersToCommand(parameters, cmd);
            return MaGuiDataAdapter.CommandExecuteNonQuery(cmd);
        }

        protected override void CreateExtraCommands()
        {
            base.CreateExtraCommands();
            this.CommandCollection.Add("DeleteByHeader", this.CreateCommandForCustomMethod("delete from PARTY where HEADER_ID = @header_id and TYPE = @type"));
        }

        protected override void CreateExtraDataAdapters()
        {
            base.CreateExtraDataAdapters();
            // Every text is fixed to language 'en' whatever the current language. Each left join
            // can multiply rows: a party with two contacts, or a contact with two e-mail details,
            // yields one row for each, and a party with no contact still yields one row with
            // nulls.
            this.AdapterCollection.Add("FillByHeader", this.CreateDataAdapterForCustomFillMethod(
@"SELECT p.ID, pn.TEXT AS PNAME, cn.TEXT AS CNAME, cd.VALUE AS EMAIL, dp.TEXT AS DEPARTMENT, rl.TEXT AS ROLE
FROM PARTY p
LEFT OUTER JOIN HEADER_LOCALISED_STRING pn ON pn.PARTY_ID = p.PARTY_ID AND pn.TYPE = 'Name' AND pn.LANGUAGE = 'en'
LEFT OUTER JOIN CONTACT c ON c.PARTY_ID = p.PARTY_ID
LEFT OUTER JOIN HEADER_LOCALISED_STRING cn ON cn.CONTACT_ID = c.CONTACT_ID AND cn.TYPE = 'Name' AND cn.LANGUAGE = 'en'
LEFT OUTER JOIN HEADER_LOCALISED_STRING dp ON dp.CONTACT_ID = c.CONTACT_ID AND dp.TYPE = 'Department' AND dp.LANGUAGE = 'en'
LEFT OUTER JOIN HEADER_LOCALISED_STRING rl ON rl.CONTACT_ID = c.CONTACT_ID AND rl.TYPE = 'Role' AND rl.LANGUAGE = 'en'
LEFT OUTER JOIN CONTACT_DETAIL cd ON cd.CONTACT_ID = c.CONTACT_ID AND cd.TYPE = 'Email'
WHERE p.HEADER_ID = @header_id AND p.TYPE = @type
ORDER BY p.PARTY_ID"));
        }
    }
}

/*
 * Deletes contacts by header. CreateExtraCommands registers a DELETE command under a key, and
 * DeleteContactByHeaderId fetches it by that key, binds the header id and type, and runs it.
 */
using System;
using System.Data;
using System.Data.Common;

using Org.Ralralor.Ma.Core;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    class CONTACTTableAdapter : MaGuiDataAdapter
    {
        public CONTACTTableAdapter()
            : base(true, "CONTACT", "CONTACT_ID")
        {
        }

        /// <summary>
        /// Removes every CONTACT row whose PARTY_ID belongs to a PARTY matching both the given
        /// HEADER_ID and TYPE; parties that match only one of the two keep their contacts.
        /// </summary>
        public virtual int DeleteContactByHeaderId(Int64 header_id, string type)
        {
            DbCommand cmd = this.CommandCollection["DeleteContactByHeaderId"];
            System.Collections.Generic.List<MaGuiParameter> parameters = new System.Collections.Generic.List<MaGuiParameter>();

            parameters.Add(new MaGuiParameter("header_id", System.Data.DbType.Int64, header_id));
            parameters.Add(new MaGuiParameter("type", System.Data.DbType.String, type));

            AddParametersToCommand(parameters, cmd);

            return MaGuiDataAdapter.CommandExecuteNonQuery(cmd);
        }

        protected override void CreateExtraCommands()
        {
            base.CreateExtraCommands();

            // The @header_id and @type placeholders must stay in step with the parameter names
            // bound in DeleteContactByHeaderId.
            DbCommand delContactByHeaderCmd = CreateCommandForCustomMethod("delete from CONTACT where PARTY_ID IN (SELECT PARTY_ID FROM PARTY WHERE HEADER_ID = @header_id and TYPE=@type)");
            this.CommandCollection.Add("DeleteContactByHeaderId", delContactByHeaderCmd);
        }
    }
}

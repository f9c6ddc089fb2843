// Stand-in for the maker's mapping-store library: the actions of the Updated Status mapping.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Ralralor.Sri.MappingStore.Store.Extension;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure.Retrieval
{
    /// <summary>Reads the codes of the update-status codelist CL_UPDATE_STATUS inside a transaction.</summary>
    public class UpdateStatusColumnsIdsWithAction
    {
        private readonly DbTransaction _transaction;

        public UpdateStatusColumnsIdsWithAction(DbTransaction transaction)
        {
            this._transaction = transaction;
        }

        /// <summary>Item1 is a code's system id (DSD_CODE.LCD_ID), Item2 its id, the action (Append, Replace, Delete).</summary>
        public List<Tuple<object, object>> Get(Database database)
        {
            return new Database(database, this._transaction).Query(
                    "SELECT D.LCD_ID, I.ID FROM DSD_CODE D INNER JOIN ITEM I ON I.ITEM_ID = D.LCD_ID INNER JOIN ARTEFACT A ON A.ART_ID = D.CL_ID WHERE A.ID = @codelist ORDER BY D.LCD_ID",
                    new { codelist = "CL_UPDATE_STATUS" })
                .Select(r => Tuple.Create((object)r.LCD_ID, (object)r.ID)).ToList();
        }
    }
}

#region using

using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;

using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure;

#endregion

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Transcoding ID writer
    /// </summary>
    public class TranscodingWriter : TranscodingWriterBase
    {
        /// <summary>
        /// The _stored procedures.
        /// </summary>
        private static readonly StoredProcedures _storedProcedures = new StoredProcedures();

        /// <summary>
        /// Initializes a new instance of the <see cref="TranscodingWriter"/> class.
        /// </summary>
        /// <param name="connectionStringSettings">
        /// The connection string settings.
        /// </param>
        public TranscodingWriter(ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TranscodingWriter"/> class.
        /// </summary>
        /// <param name="database">
        /// The database.
        /// </param>
        public TranscodingWriter(Database database)
            : base(database)
        {
        }

        /// <summary>
        /// Writes the transcoding ID and expression.
        /// </summary>
        /// <param name="tableInfo">
        /// The table information.
        /// </param>
        /// <param name="connection">
        /// The <see cref="DbConnection"/>.
        /// </param>
        /// <param name="transaction">
        /// The transaction.
        /// </param>
        public override void Write(TranscodingTableInfo tableInfo, DbConnection connection, DbTransaction transaction)
        {
            // check it doesn't already have an id
            if (!tableInfo.ComponentMapping.HasTranscodingId)
            {
                // No id yet, so insert and keep the returned id. TranscodingRuleWriter.SaveRules
                // reads ComponentMapping.TranscodingId, so this writer has to run first when both
                // write the same mapping.
                InsertTranscoding(tableInfo, connection, transaction);
            }
            else if (tableInfo.ComponentMapping.Status == RecordStatus.Modified)
            {
                // An existing transcoding is rewritten only when its status is Modified; otherwise
                // nothing is written.
                this.UpdateTranscoding(tableInfo, connection, transaction);
            }
        }

        /// <summary>
        /// Inserts the transcoding.
        /// </summary>
        /// <param name="tableInfo">
        /// The table information.
        /// </param>
        /// <param name="connection">
        /// The connection.
        /// </param>
        /// <param name="transaction">
        /// The transaction.
        /// </param>
        private static void InsertTranscoding(TranscodingTableInfo tableInfo, DbConnection connection, DbTransaction transaction)
        {
            // build insert proc
            InsertTranscoding procedure = _storedProcedures.InsertTranscoding;

            using (DbCommand procCommand = procedure.CreateCommand(connection, transaction))
            {
                // A null expression is sent as DBNull, because ADO.NET does not treat a null
                // parameter Value as a database null. The output value is cast to long, so the
                // provider must return that type.
                DbParameter expressionParam = procedure.CreateExpressionParameter(procCommand);
                DbParameter mapIdParam = procedure.CreateMapIdParameter(procCommand);

                // output param id 
                DbParameter outputParam = procedure.CreateOutputParameter(procCommand);

                // set the parameter values
                expressionParam.Value = (object)tableInfo.ComponentMapping.Expression ?? DBNull.Value;

                // set the mapping id
                mapIdParam.Value = tableInfo.ComponentMapping.MappingId;

                // execute the proc
                procCommand.ExecuteNonQuery();

                // grab the pk from the output param
                tableInfo.ComponentMapping.TranscodingId = Convert.ToInt64(outputParam.Value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Updates the transcoding.
        /// </summary>
        /// <param name="tableInfo">
        /// The table information.
        /// </param>
        /// <param name="connection">
        /// The connection.
        /// </param>
        /// <param name="transaction">
        /// The transaction.
        /// </param>
        private void UpdateTranscoding(TranscodingTableInfo tableInfo, DbConnection connection, DbTransaction transaction)
        {
            var transcodingParam = this.Database.BuildParameterName("p_tr_id");
            var expressionParam = this.Database.BuildParameterName("p_expression");
            // Only the provider's parameter names are formatted into the text; the expression and
            // id travel as parameter values.
            string sqlLocal = string.Format(CultureInfo.InvariantCulture, "update transcoding set expression = {0} where tr_id ={1}", expressionParam, transcodingParam);
            using (DbCommand updateCommand = DbHelper.CreateCommand(connection, sqlLocal, transaction))
            {
                // As on insert, a null expression is stored as DBNull.
                DbParameter expressionP = DbHelper.CreateParameter(updateCommand, "p_expression", DbType.String);
                DbParameter trIdParam = DbHelper.CreateParameter(updateCommand, "p_tr_id", DbType.Int64);

                // set up the update proc
                expressionP.Value = (object)tableInfo.ComponentMapping.Expression ?? DBNull.Value;
                trIdParam.Value = tableInfo.ComponentMapping.TranscodingId;

                // execute the update
                updateCommand.ExecuteNonQuery();
            }
        }
    }
}

// Stand-in for the maker's mapping-store library: the base of the stored-procedure command builders.
using System;
using System.Data;
using System.Data.Common;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure
{
    /// <summary>
    /// Builds the command of one stored procedure and its parameters. Each Create*Parameter method
    /// adds its parameter (value DBNull) or returns it if the command already has it.
    /// </summary>
    public abstract class StoredProcedureBase
    {
        /// <summary>The OUT parameter that receives the new primary key.</summary>
        private const string OutputParameterName = "p_pk";

        private readonly string _procedureName;

        protected StoredProcedureBase(string procedureName)
        {
            this._procedureName = procedureName;
        }

        public DbCommand CreateCommand(DbConnection connection, DbTransaction transaction)
        {
            var command = DbHelper.CreateCommand(connection, this._procedureName, transaction);
            command.CommandType = CommandType.StoredProcedure;
            return command;
        }

        /// <summary>A command in the database's transaction, if it has one.</summary>
        public DbCommand CreateCommand(Database database)
        {
            var command = database.GetSqlStringCommandFormat(this._procedureName);
            command.CommandType = CommandType.StoredProcedure;
            return command;
        }

        /// <summary>Like <see cref="CreateCommand(Database)"/>, with every input parameter added as NULL.</summary>
        public DbCommand CreateCommandWithDefaults(Database database)
        {
            var command = this.CreateCommand(database);
            this.CreateInputParameters(command);
            this.CreateOutputParameter(command);
            return command;
        }

        public DbParameter CreateOutputParameter(DbCommand command)
        {
            var parameter = this.CreateParameter(command, OutputParameterName, DbType.Int64);
            parameter.Direction = ParameterDirection.Output;
            return parameter;
        }

        /// <summary>Adds every input parameter of the procedure.</summary>
        protected abstract void CreateInputParameters(DbCommand command);

        protected DbParameter CreateParameter(DbCommand command, string name, DbType dbType)
        {
            if (command.Parameters.Contains(name))
            {
                return command.Parameters[name];
            }

            var parameter = DbHelper.CreateParameter(command, name, dbType);
            parameter.Value = DBNull.Value;
            return parameter;
        }
    }
}

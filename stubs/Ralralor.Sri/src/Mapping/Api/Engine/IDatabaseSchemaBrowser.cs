// Stand-in for the maker's mapping API library: lists the tables, views and columns of a dissemination database.
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using Ralralor.Sri.Mapping.Api.Model;

namespace Ralralor.Sri.Mapping.Api.Engine
{
    public interface IDatabaseSchemaBrowser
    {
        IEnumerable<IDatabaseObject> GetDatabaseObjects(ConnectionStringSettings settings);

        IEnumerable<IFieldInfo> GetSchema(ConnectionStringSettings settings, IDatabaseObject databaseObject);

        /// <summary>A new, closed connection; the caller disposes it.</summary>
        DbConnection CreateConnection(ConnectionStringSettings settings);
    }
}

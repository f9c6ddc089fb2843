using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Ralralor.Ma.Helpers;
using Ralralor.Sri.MappingStore.Store.Extension;
using Ralralor.Sri.MappingStoreRetrieval.Builder;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace org.ralralor.ma.helpers
{
    /// <summary>
    /// The logged-in user and his rights. Administrators may change everything; other users only
    /// what they own (USER_ID) and the dataflows given to them in DATAFLOW_USER or categorised under
    /// a category given to them in CATEGORY_USER, or under one of its descendants.
    /// </summary>
    public static class SecuritySystem
    {
        /// <summary>Gets or sets the MA_USER.USER_ID of the logged-in user (set by the Login dialog).</summary>
        public static long UserID { get; set; }

        /// <summary>Gets or sets the type of the logged-in user.</summary>
        public static UserTypes UserType { get; set; }

        /// <summary>
        /// The hash stored in MA_USER.PASSWORD for <paramref name="password"/>: SHA-256 of its UTF-8
        /// bytes, in lower-case hex.
        /// </summary>
        public static string GetPasswordHash(string password)
        {
            using (var sha = SHA256.Create())
            {
                return new BytesConverter().ConvertToHex(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }

        /// <summary>
        /// Whether the user may change the entity with the system id <paramref name="id"/>: a
        /// dataflow, or a mapping set (owned, or mapping a dataflow he may change), dataset or
        /// connection that he owns.
        /// </summary>
        public static bool CanAccess(long id, ProtectedEntity entity)
        {
            if (UserType == UserTypes.Administrator)
            {
                return true;
            }

            var database = Store;
            switch (entity)
            {
                case ProtectedEntity.DataFlow:
                    return CanAccessDataflow(database, id);
                case ProtectedEntity.MappingSet:
                    return IsOwner(database, "MAPPING_SET", "MAP_SET_ID", id)
                        || database.Query("SELECT DF_ID FROM DATAFLOW WHERE MAP_SET_ID = @id", new { id }).Any(row => CanAccessDataflow(database, (long)row.DF_ID));
                case ProtectedEntity.DataSet:
                    return IsOwner(database, "DATASET", "DS_ID", id);
                default:
                    return IsOwner(database, "DB_CONNECTION", "CONNECTION_ID", id);
            }
        }

        /// <summary>
        /// Whether the user may change the row (a DATASET, MAPPING_SET or DB_CONNECTION row): he owns
        /// it, or, for a mapping set, may change it by <see cref="CanAccess(long, ProtectedEntity)"/>.
        /// </summary>
        public static bool CanAccess(DataRow row, ProtectedEntity entity)
        {
            if (UserType == UserTypes.Administrator)
            {
                return true;
            }

            if (row.Table.Columns.Contains("USER_ID") && !row.IsNull("USER_ID") && Convert.ToInt64(row["USER_ID"]) == UserID)
            {
                return true;
            }

            return entity == ProtectedEntity.MappingSet && row.Table.Columns.Contains("MAP_SET_ID") && !row.IsNull("MAP_SET_ID")
                && CanAccess(Convert.ToInt64(row["MAP_SET_ID"]), entity);
        }

        private static Database Store
        {
            get { return new MappingStoreConnectionManager().MappingStoreDatabase; }
        }

        private static bool IsOwner(Database database, string table, string keyColumn, long id)
        {
            return database.ExecuteScalar<long>(
                string.Format("SELECT COUNT(*) FROM {0} WHERE {1} = @id AND USER_ID = @userId", table, keyColumn), new { id, userId = UserID }) > 0;
        }

        private static bool CanAccessDataflow(Database database, long dataflowId)
        {
            var parameters = new { dataflowId, userId = UserID };
            if (database.ExecuteScalar<long>("SELECT COUNT(*) FROM DATAFLOW_USER WHERE DF_ID = @dataflowId AND USER_ID = @userId", parameters) > 0)
            {
                return true;
            }

            var userCategories = new HashSet<long>(database.Query("SELECT CAT_ID FROM CATEGORY_USER WHERE USER_ID = @userId", parameters).Select(row => (long)row.CAT_ID));
            if (userCategories.Count == 0)
            {
                return false;
            }

            var parents = database.Query("SELECT CAT_ID, PARENT_CAT_ID FROM CATEGORY").ToDictionary(row => (long)row.CAT_ID, row => (long?)row.PARENT_CAT_ID);
            foreach (var row in database.Query("SELECT CAT_ID FROM CATEGORISATION WHERE ART_ID = @dataflowId", parameters))
            {
                long? parent;
                for (long? category = (long)row.CAT_ID; category.HasValue; category = parents.TryGetValue(category.Value, out parent) ? parent : null)
                {
                    if (userCategories.Contains(category.Value))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}

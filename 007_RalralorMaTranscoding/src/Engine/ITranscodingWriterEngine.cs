namespace Ralralor.Ma.Transcoding.Engine
{
    using System.Data.Common;

    using Ralralor.Ma.Model;

    /// <summary>
    /// Defines an Engine to write the Transcoding Information 
    /// </summary>
    public interface ITranscodingWriterEngine
    {
        /// <summary>
        /// Writes the specified table information.
        /// </summary>
        /// <param name="tableInfo">
        /// The table information.
        /// </param>
        void Write(TranscodingTableInfo tableInfo);

        /// <summary>
        /// Writes the specified table information.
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
        void Write(TranscodingTableInfo tableInfo, DbConnection connection, DbTransaction transaction);
    }
}

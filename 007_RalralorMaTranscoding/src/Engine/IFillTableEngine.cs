namespace Ralralor.Ma.Transcoding.Engine
{
    using Ralralor.Ma.Model;

    /// <summary>
    /// Defines an Engine to fill a <see cref="TranscodingTableInfo"/>
    /// </summary>
    public interface IFillTableEngine
    {
        #region Public Methods and Operators

        /// <summary>
        /// Fills the <see cref="TranscodingTableInfo"/>
        /// </summary>
        /// <param name="tableInfo">
        /// The table info.
        /// </param>
        void Fill(TranscodingTableInfo tableInfo);

        #endregion
    }
}

using Ralralor.Ma.Model;

namespace Ralralor.Ma.PluginAPI.Engine
{
    /// <summary>
    /// Interface to fill the description of codes
    /// </summary>
    public interface IDescriptionRetrievalEngine
    {
        /// <summary>
        /// Fills the descriptions.
        /// </summary>
        /// <param name="descriptionSource">The description source.</param>
        /// <param name="localCodelist">The local codelist.</param>
        void FillDescription(IDescriptionSource descriptionSource, LocalCodesList localCodelist);
    }
}

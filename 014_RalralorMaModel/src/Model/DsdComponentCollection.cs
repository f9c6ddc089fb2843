namespace Ralralor.Ma.Model
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Components, looked up by COMP_ID (a <c>long</c> index) or by position (an <c>int</c>
    /// index).
    /// </summary>
    public class DsdComponentCollection : KeyedCollection<long, DsdComponent>
    {
        /// <summary>
        /// Gets the component at the given position. Without it an <c>int</c> index would bind
        /// to the COMP_ID indexer.
        /// </summary>
        /// <param name="index">The zero-based position.</param>
        /// <returns>The component.</returns>
        public new DsdComponent this[int index]
        {
            get { return this.Items[index]; }
        }

        /// <summary>
        /// Returns the COMP_ID of a component.
        /// </summary>
        /// <param name="item">The component.</param>
        /// <returns>The key.</returns>
        protected override long GetKeyForItem(DsdComponent item)
        {
            return item.ComponentId;
        }
    }
}

namespace Ralralor.Ma.Ui.Controls
{
    using System.Windows.Forms;

    /// <summary>
    /// One command of a <see cref="CommandStrip"/>: a tool strip button and a menu item.
    /// </summary>
    public class CommandStripItem
    {
        private readonly ToolStripButton _button;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandStripItem"/> class.
        /// </summary>
        /// <param name="button">The tool strip button.</param>
        /// <param name="menuItem">The context menu item.</param>
        public CommandStripItem(ToolStripButton button, ToolStripMenuItem menuItem)
        {
            this._button = button;
            this.ToolStripMenuItem = menuItem;
        }

        /// <summary>Gets the context menu item.</summary>
        public ToolStripMenuItem ToolStripMenuItem { get; private set; }

        /// <summary>
        /// Sets whether the button and the menu item are enabled.
        /// </summary>
        public bool Enabled
        {
            set
            {
                this._button.Enabled = value;
                this.ToolStripMenuItem.Enabled = value;
            }
        }
    }
}

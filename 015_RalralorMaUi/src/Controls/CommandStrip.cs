namespace Ralralor.Ma.Ui.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Puts each command both on a tool strip and on a context menu.
    /// </summary>
    public class CommandStrip
    {
        private readonly ToolStrip _toolStrip;

        private readonly ContextMenuStrip _menu;

        private readonly List<CommandStripItem> _items = new List<CommandStripItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandStrip"/> class.
        /// </summary>
        /// <param name="toolStrip">The tool strip that gets a button per command.</param>
        /// <param name="menu">The context menu that gets an item per command.</param>
        public CommandStrip(ToolStrip toolStrip, ContextMenuStrip menu)
        {
            this._toolStrip = toolStrip;
            this._menu = menu;
        }

        /// <summary>
        /// Sets whether every command is enabled.
        /// </summary>
        public bool Enabled
        {
            set
            {
                foreach (var item in this._items)
                {
                    item.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Adds a command.
        /// </summary>
        /// <param name="text">The command text.</param>
        /// <param name="image">The image, or null.</param>
        /// <param name="handler">The click handler.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <returns>The added command.</returns>
        public CommandStripItem AddCommand(string text, Image image, EventHandler handler, string toolTip)
        {
            var button = new ToolStripButton(text, image, handler) { ToolTipText = toolTip };
            var menuItem = new ToolStripMenuItem(text, image, handler) { ToolTipText = toolTip };
            this._toolStrip.Items.Add(button);
            this._menu.Items.Add(menuItem);
            var item = new CommandStripItem(button, menuItem);
            this._items.Add(item);
            return item;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralralor.Quavevio.UI.DBConnectionDialog
{
    /// <summary>
    /// User control for database connection
    /// </summary>
    internal class BaseConnectionUC : UserControl
    {
        /// <summary>
        /// The zero port value.
        /// </summary>
        protected const string ZeroPort = "0";

        /// <summary>
        /// Occurs when changed.
        /// </summary>
        public event EventHandler<ChangedEventArgs> Changed;

        /// <summary>
        /// Gets the user control as user control. 
        /// </summary>
        /// <value>
        /// The user control itself.
        /// </value>
        public virtual UserControl AsUserControl
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Gets the connection settings.
        /// </summary>
        /// <value>
        /// The connection settings
        /// </value>
        public virtual IDictionary<string, object> Settings
        {
            get
            {
                return new Dictionary<string, object>(0);
            }
        }

        /// <summary>
        /// Called when the form has changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        protected void OnChange(object sender)
        {
            // Copy the delegate to a local first, so a handler removed between the null check and
            // the call cannot cause a null reference.
            var handler = this.Changed;
            if (handler != null)
            {
                // Settings is read when the event is raised, so subscribers get what the derived
                // control reports now. The base version returns a new empty dictionary on every
                // read.
                handler(sender, new ChangedEventArgs(Settings));
            }
        }

        /// <summary>
        /// Event handler for changed events
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="eventArgs">
        /// The event args.
        /// </param>
        protected void OnChangedHandler(object sender, EventArgs eventArgs)
        {
            // Has the EventHandler signature, so child control events can be wired to it directly.
            this.OnChange(sender);
        }
    }
}

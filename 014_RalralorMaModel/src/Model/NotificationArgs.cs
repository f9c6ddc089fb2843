namespace Ralralor.Ma.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Messages raised for the user, with their severity.
    /// </summary>
    public class NotificationArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationArgs"/> class.
        /// </summary>
        /// <param name="messages">The messages.</param>
        /// <param name="type">The severity.</param>
        public NotificationArgs(IList<string> messages, Type type)
        {
            this.Messages = messages;
            this.NotificationType = type;
        }

        /// <summary>
        /// The severity of a notification.
        /// </summary>
        public enum Type
        {
            /// <summary>For information.</summary>
            Information,

            /// <summary>Something was skipped.</summary>
            Warning,

            /// <summary>Something failed.</summary>
            Error
        }

        /// <summary>Gets the messages.</summary>
        public ICollection<string> Messages { get; private set; }

        /// <summary>Gets the severity.</summary>
        public Type NotificationType { get; private set; }
    }
}

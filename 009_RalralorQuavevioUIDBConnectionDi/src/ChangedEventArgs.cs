/*
 * Event data carrying a connection-settings dictionary; BaseConnectionUC builds one from its
 * Settings on each change, and ConnectionEditUC stores it.
 */
using System;
using System.Collections.Generic;

namespace Ralralor.Quavevio.UI.DBConnectionDialog
{
    public class ChangedEventArgs : EventArgs
    {
        private readonly IDictionary<string, object> _settings;

        public ChangedEventArgs(IDictionary<string, object> settings)
        {
            // Stored as given, without copying or a null check.
            this._settings = settings;
        }

        public IDictionary<string, object> Settings
        {
            get
            {
                return this._settings;
            }
        }
    }
}

using System.Collections.Generic;
using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;

namespace Ralralor.Ma.PluginAPI.UI
{
    /// <summary>
    /// Handles <see cref="IConnectionParameters.Changed"/> events
    /// </summary>
    /// <param name="source">The source.</param>
    /// <param name="settingsTable">The settings table.</param>
    public delegate void ChangedEventHandler(object source, Dictionary<string, object> settingsTable);

    /// <summary>
    /// Interface for the connection parameter asked by the
    /// plugin engine.
    /// </summary>
    public interface IConnectionParameters
    {
        /// <summary>
        /// Event fires whenever the settings are changed.
        /// </summary>
        event ChangedEventHandler Changed;

        /// <summary>
        /// Will keep the internal settings table up to date using the control settings. Executes <see cref="IConnectionParameters.ValidateForm"/> to validate the user entries before building the settings table.
        /// </summary>
        void ChangeConnectionRow();

        /// <summary>
        /// Returns the settings dictionary.
        /// </summary>
        /// <returns>the internal settings</returns>
        Dictionary<string, object> GetSettings();

        /// <summary>
        /// Loads the new connection row into the control. Also changes the type of database selection control interface.
        /// </summary>
        /// <param name="connectionRow">the connection row. If null it is assumed there is no valid connection set.</param>
        void LoadConnectionRow(ConnectionEntity connectionRow);

        /// <summary>
        /// Sets the settings.
        /// </summary>
        /// <param name="settings">The settings dictionary</param>
        void SetSettings(Dictionary<string, object> settings);

        /// <summary>
        /// Return true if the connection parameter provided
        /// contains valid values.
        /// </summary>
        /// <returns>
        /// true if valid values
        /// </returns>
        bool ValidateForm();
    }
}

namespace Ralralor.Ma.PluginAPI.Manager
{
    /// <summary>
    /// Interface for the plugins to use for initialization static service classes.<br/>
    /// This interface is deprecated to be removed in future version starting from 1.9
    /// </summary>
    public interface IPlugInInitializationManager
    {
        /// <summary>
        /// Used to inialise the Querie Editors.
        /// </summary>
        void Init();
    }
}

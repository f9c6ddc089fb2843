/*
 * Pairs a connection-parameters editor with a display name. It also keeps the same object cast to
 * UserControl so it can be hosted as a WinForms control. ToString returns the name, so list
 * controls such as combo boxes show that name.
 */
using System.Windows.Forms;

using Ralralor.Ma.PluginAPI.UI;

// ReSharper disable once CheckNamespace
namespace Ralralor.Ma.OracleDdbPlugin
{
    public class ConnectionParameterValueObject
    {
        #region Fields

        private readonly IConnectionParameters _connectionParameters;

        private readonly string _name;

        private readonly UserControl _userControl;

        #endregion Fields

        #region Constructors

        public ConnectionParameterValueObject(IConnectionParameters connectionParameters, string name)
        {
            _connectionParameters = connectionParameters;
            _name = name;
            // The 'as' cast gives null instead of throwing when the editor is not a UserControl;
            // UserControl is then null while ConnectionParameters stays set.
            _userControl = connectionParameters as UserControl;
        }

        #endregion Constructors

        #region Properties

        public IConnectionParameters ConnectionParameters => _connectionParameters;

        public string Name => _name;

        public UserControl UserControl => _userControl;

        #endregion Properties

        #region Methods

        /// <summary>
        /// A list that calls ToString shows Name here; a null name yields null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #endregion Methods
    }
}

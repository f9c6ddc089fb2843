using System;
using System.Collections.Generic;
using System.Linq;
using Ralralor.Quavevio.UI.DBConnectionDialog.Model;
using Ralralor.Quavevio.UI.DBConnectionDialog.UI;

namespace Ralralor.Quavevio.UI.DBConnectionDialog.Factory
{
    public class ConnectionFormFactory : IConnectionFormFactory
    {
        /// <summary>
        /// These static defaults are shared by every factory instance. GetProviderName reads them
        /// at call time, so a change affects items built afterwards.
        /// </summary>
        private static string _mysqlProvider = "MySql.Data.MySqlClient";

        private static string _oracleProvider = "Oracle.DataAccess.Client";

        private static string _sqlServerProvider = "System.Data.SqlClient";

        /// <summary>
        ///  Gets or sets the default provider set for MySql. The default is "MySql.Data.MySqlClient"
        /// </summary>
        public static string MysqlProvider
        {
            get
            {
                return _mysqlProvider;
            }

            set
            {
                _mysqlProvider = value;
            }
        }

        /// <summary>
        ///  Gets or sets Default provider set for Oracle. The default is "Oracle.DataAccess.Client"
        /// </summary>
        public static string OracleProvider
        {
            get
            {
                return _oracleProvider;
            }

            set
            {
                _oracleProvider = value;
            }
        }

        /// <summary>
        /// Gets or sets the provider set for SQL Server. The default is "System.Data.SqlClient".
        /// </summary>
        public static string SqlServerProvider
        {
            get
            {
                return _sqlServerProvider;
            }

            set
            {
                _sqlServerProvider = value;
            }
        }

        /// <summary>
        /// Gets the connection forms.
        /// </summary>
        /// <returns>
        /// The list of the connection
        /// </returns>
        public IList<ConnectionParameterValueObject> GetConnectionForms()
        {
            // One item per Provider name, in enum value order. None becomes the Empty item. Items
            // are new on each call, but Equals compares names, so items from different calls still
            // match.
            return Enum.GetNames(typeof(Provider))
                       .Select(this.GetConnectionForm)
                       .ToArray();
        }

        /// <summary>
        /// Gets the connection form.
        /// </summary>
        /// <param name="provider">
        /// The provider e.g. MySql
        /// </param>
        /// <returns>
        /// The connection parameter value object or null
        /// </returns>
        public ConnectionParameterValueObject GetConnectionForm(string provider)
        {
            Provider dbType;
            // Enum.TryParse is case-sensitive and also accepts numeric strings such as "1".
            if (!Enum.TryParse(provider, out dbType))
            {
                return null;
            }

            switch (dbType)
            {
                case Provider.None:
                    return ConnectionParameterValueObject.Empty;
                case Provider.SqlServer:
                    // The lambda defers building the control until the item's form is requested.
                    // Each request builds a new control.
                    return new ConnectionParameterValueObject(() => new SqlServerConnectionParametersUC(), provider, this.GetProviderName(provider));
                case Provider.Oracle:
                    // The Oracle form receives the Oracle provider name current when the form is
                    // built.
                    return new ConnectionParameterValueObject(() => new OracleComboBoxConnectionUC(_oracleProvider), provider, this.GetProviderName(provider));
                case Provider.MySql:
                    return new ConnectionParameterValueObject(() => new MySqlConnectionParametersUC(), provider, this.GetProviderName(provider));
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the provider from provider name.
        /// </summary>
        /// <param name="providerName">
        /// Name of the provider.
        /// </param>
        /// <returns>
        /// The provider from provider name or null
        /// </returns>
        public ConnectionParameterValueObject GetProviderFromProviderName(string providerName)
        {
            // Ordinal, case-sensitive match. Empty has a null ProviderName, so a null providerName
            // matches Empty.
            return this.GetConnectionForms().FirstOrDefault(o => string.Equals(providerName, o.ProviderName));
        }

        /// <summary>
        /// Gets the name of the provider.
        /// </summary>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <returns>
        /// The ADO .NET provider name.
        /// </returns>
        public string GetProviderName(string provider)
        {
            Provider dbType;
            if (!Enum.TryParse(provider, out dbType))
            {
                return null;
            }

            switch (dbType)
            {
                case Provider.SqlServer:
                    return _sqlServerProvider;
                case Provider.Oracle:
                    return _oracleProvider;
                case Provider.MySql:
                    return _mysqlProvider;
                // None and any other value have no provider name.
                default:
                    return null;
            }
        }
    }
}

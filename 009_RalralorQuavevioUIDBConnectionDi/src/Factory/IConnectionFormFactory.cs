/*
 * Declares lookups from a provider key or provider name to its connection parameter value object,
 * a way to get every such object at once, and a mapping from a provider key to its provider name.
 */
namespace Ralralor.Quavevio.UI.DBConnectionDialog.Factory
{
    using System.Collections.Generic;

    using Ralralor.Quavevio.UI.DBConnectionDialog.Model;

    public interface IConnectionFormFactory
    {
        IList<ConnectionParameterValueObject> GetConnectionForms();

        ConnectionParameterValueObject GetConnectionForm(string provider);

        ConnectionParameterValueObject GetProviderFromProviderName(string providerName);

        string GetProviderName(string provider);
    }
}

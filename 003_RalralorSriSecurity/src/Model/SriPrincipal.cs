using System.Linq;
using System.Security.Principal;

namespace Ralralor.Sri.Security.Model
{
    /// <summary>
    /// The principal of a user in a scope; its roles are the user's access rules.
    /// </summary>
    public class SriPrincipal : IPrincipal
    {
        private readonly User _user;

        public SriPrincipal(User user, string scope, IIdentity identity)
        {
            this._user = user;
            this.Identity = identity;
        }

        public IIdentity Identity { get; private set; }

        public bool IsInRole(string role)
        {
            return this._user.AccessRules.Any(rule => rule.Name == role);
        }
    }
}

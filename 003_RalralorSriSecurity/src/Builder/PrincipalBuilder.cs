using System;
using System.Security.Principal;
using Ralralor.Sri.Security.Model;

namespace Ralralor.Sri.Security.Builder
{
    /// <summary>
    /// The principal builder.
    /// </summary>
    public class PrincipalBuilder
    {
        /// <summary>
        /// Build a <see cref="IPrincipal"/> from the provided user.
        /// </summary>
        /// <param name="user">The user</param>
        /// <param name="scope">The scope requested provided by the 3rd party authentication A principal scope is simply a string, which can contain any data.</param>
        /// <returns>The <see cref="IPrincipal"/></returns>
        /// <exception cref="System.ArgumentNullException">if <paramref name="user"/> is <see langword="null" />.</exception>
        public IPrincipal Build(User user, string scope)
        {
            // The check runs before user.Name is read below, so a null user gets
            // ArgumentNullException instead of NullReferenceException.
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            // The identity carries only the user name. The user object and scope go to
            // SriPrincipal as given.
            var identity = new GenericIdentity(user.Name);
            return new SriPrincipal(user, scope, identity);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Ralralor.Sri.Security.Model;

namespace Ralralor.Sri.Security.Engine
{
    /// <summary>
    /// Extensions of <see cref="AccessRule"/> collections.
    /// </summary>
    public static class AccessRuleExtensions
    {
        /// <summary>The distinct rule names, compared ordinally.</summary>
        public static HashSet<string> ToSet(this IEnumerable<AccessRule> rules)
        {
            return new HashSet<string>(rules.Select(rule => rule.Name), StringComparer.Ordinal);
        }
    }
}

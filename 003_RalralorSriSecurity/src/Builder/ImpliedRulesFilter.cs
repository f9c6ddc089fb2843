using System.Collections.Generic;
using System.Linq;
using Ralralor.Sri.Security.Engine;
using Ralralor.Sri.Security.Model;

namespace Ralralor.Sri.Security.Builder
{
    /// <summary>
    /// Class to remove duplicated implied rules.
    /// </summary>
    internal static class ImpliedRulesFilter
    {
        /// <summary>
        /// Filter the implied rules and leave only unique values removing any duplicates.
        /// </summary>
        /// <param name="accessRules"></param>
        /// <param name="impliedRules">A lookup of implied rules where the Key is the name of the <see cref="AccessRule"/> and the values are the implied <see cref="AccessRule"/> names</param>
        public static void FilterImpliedRules(IList<AccessRule> accessRules, ILookup<string, string> impliedRules)
        {
            // The set holds the names already in accessRules. A name is added to the list at most
            // once, so a cycle in the implied rules still ends the loop.
            HashSet<string> uniqueRules = accessRules.ToSet();
            var processingQueue = new Stack<string>(uniqueRules);
            while (processingQueue.Count > 0)
            {
                // This is a depth-first walk that also follows the implied rules of implied rules.
                // A name that is not a key in the lookup yields an empty sequence, so it needs no
                // check.
                var item = processingQueue.Pop();
                var impliedItems = impliedRules[item];
                foreach (var impliedItem in impliedItems)
                {
                    if (!uniqueRules.Contains(impliedItem))
                    {
                        uniqueRules.Add(impliedItem);
                        // accessRules is changed in place, so the caller's own list grows by every
                        // new implied rule.
                        accessRules.Add(new AccessRule { Name = impliedItem });
                        processingQueue.Push(impliedItem);
                    }
                }
            }
        }
    }
}

// Stand-in for the maker's mapping-store library: word-based similarity of two descriptions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Ralralor.Sri.MappingStoreRetrieval.Entities
{
    /// <summary>
    /// Compares other sentences with one sentence by the words they share.
    /// </summary>
    public class SentenceMatch
    {
        private static readonly Regex _word = new Regex(@"[\p{L}\p{N}]+");
        private readonly ISet<string> _words;

        public SentenceMatch(string sentence)
        {
            this._words = new HashSet<string>(Words(sentence));
        }

        /// <summary>
        /// The number of distinct words (case-insensitive) of <paramref name="other"/> that the
        /// sentence also has; 0 means nothing in common.
        /// </summary>
        public int compare(string other)
        {
            return Words(other).Distinct().Count(this._words.Contains);
        }

        private static IEnumerable<string> Words(string text)
        {
            return _word.Matches(text ?? string.Empty).Cast<Match>().Select(m => m.Value.ToLowerInvariant());
        }
    }
}

using System;
using System.Linq;

namespace org.ralralor.ma.Helper
{
    //From http://en.wikibooks.org/wiki/Algorithm_Implementation/Strings/Levenshtein_distance#Merge_with_custom_weights
    /// <summary>
    /// Class for calculating various String differences
    /// </summary>
    public class StringCompare
    {
        /// <summary>
        /// The gets the Damerau-Levenshtein distance of two strings
        /// </summary>
        /// <param name="s">The first string.</param>
        /// <param name="t">The second string.</param>
        /// <param name="maxValue">if the distance exceeds the maxValue then the algorithm will stop.</param>
        /// <returns></returns>
        public static int GetDamerauLevenshteinDistance(string s, string t, double maxValue)
        {
            // A null string counts as empty, so the distance is the other string's length, and 0
            // when both are null or empty.
            if (String.IsNullOrEmpty(s))
            {
                return (t ?? "").Length;
            }
            if (String.IsNullOrEmpty(t))
            {
                return s.Length;
            }
            int n; // length of s
            int m; // length of t

            // After the swap s is the shorter string, which the trimming loops rely on so that
            // indexing t stays in range.
            if (s.Length > t.Length)
            {
                // swap the two strings to consume less memory
                var swap = s; s = t; t = swap;
            }
            n = s.Length;
            m = t.Length;
            // A common suffix and prefix add nothing to the distance, so both are trimmed. For
            // "abcX" and "abdX" only "c" and "d" remain, n = m = 1.
            for (; n > 0 && s[n - 1] == t[m - 1]; n--, m--) ;
            int begin = 0;
            for (; begin < n && s[begin] == t[begin]; begin++) ;
            n -= begin;
            m -= begin;
            // When s is entirely shared prefix plus suffix of t, the distance is the m extra
            // characters: "ab" against "abc" returns 1.
            if (n == 0)
            {
                return m;
            }
            t = t.Substring(begin, m);
            // p holds the previous row and d the row before it, which the transposition step
            // needs. Both have one cell per remaining character of t.
            int[]p = new int[m];
            int[] d = new int[m];

            for (int i = 0; i < m; i++)
            {
                // First row: building the first i+1 characters of t from nothing costs i+1
                // insertions.
                p[i] = i + 1;
            }

            char s_i = s[0];
            int cost = 0;
            // calculate cost and generate array
            for (int i = 0; i < n; i++)
            {
                char prev_s_i = s_i;
                s_i = s[begin + i];
                char t_j = t[0];
                int temp = i;
                // Column zero of row i costs i+1 deletions; temp starts as the diagonal value i.
                cost = i + 1;
                int twoDiagsBefore = 0;
                for (int j = 0; j < m; j++)
                {
                    int prevCost = cost;
                    int twoDiagsBefore2 = twoDiagsBefore;
                    twoDiagsBefore = d[j];
                    d[j] = cost = temp;
                    temp = p[j];
                    char prev_t_j = t_j;
                    t_j = t[j];
                    if (s_i != t_j)
                    {
                        if (temp < cost)
                        {
                            cost = temp;
                        }
                        if (prevCost < cost)
                        {
                            cost = prevCost;
                        }
                        cost++;
                        // An adjacent swap such as "ab" against "ba" costs 1 through the cell two
                        // diagonals back, rather than 2 substitutions.
                        if (i != 0 && j != 0 && s_i == prev_t_j && prev_s_i == t_j)
                        {
                            twoDiagsBefore2++;
                            if (twoDiagsBefore2 < cost)
                            {
                                cost = twoDiagsBefore2;
                            }
                        }

                    }
                    p[j] = cost;
                    // break early when it exceeds a maximum value
                    if (maxValue <= cost)
                    {
                        break;
                    }
                }
                // assume it can never get back below the max value
                if (maxValue <= cost)
                {
                    break;
                }
            }

            // After an early stop the result is the cell that reached maxValue, not necessarily
            // the exact distance, so treat it only as at or above the limit. With double.MaxValue
            // the loops never stop early.
            return cost;
        }

        /// <summary>
        /// Gets the Jaccard distance. <see href="http://en.wikipedia.org/wiki/Jaccard_index"/>
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        public static double GetJaccardDistance(string source, string target)
        {
            // Characters are compared as sets, ignoring order and repeats. "abc" and "abd" share
            // {a,b} of {a,b,c,d}, giving index 0.5 and distance 0.5; "aab" and "ab" give distance
            // 0.
            return 1.0 - JaccardIndex(source, target);
        }

        /// <summary>
        /// The calculate Jaccard index
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        /// <returns>The calculated Jaccard index</returns>
        private static double JaccardIndex(string source, string target)
        {
            // Two empty strings give 0/0, which is NaN in double arithmetic. A null argument
            // throws from the LINQ call.
            return Convert.ToDouble(source.Intersect(target).Count()) / Convert.ToDouble(source.Union(target).Count());
        }
    }
}

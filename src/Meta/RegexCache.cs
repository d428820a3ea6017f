/*
 * Keeps compiled Regex objects keyed by their pattern string, so repeated matches against the same
 * pattern reuse one instance.
 */
using Megalith.Model;

using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Megalith.Meta {
    public static class RegexCache {

        private static readonly Dictionary<string,Regex> FExpressions = new Dictionary<string,Regex>();

        /// <summary>
        /// Builds the Regex on first request and keeps it for the process lifetime. An invalid
        /// pattern throws before anything is cached.
        /// </summary>
        public static Regex QueryExpression(string expr) {
            Regex r;
            if (!FExpressions.TryGetValue(expr, out r)) {
                r = new Regex(expr);
                FExpressions.Add(expr,r);
            }
            return r;
        }

        public static bool Match(string expr, string data) {
            return QueryExpression(expr).IsMatch(data);
        }

    }
}

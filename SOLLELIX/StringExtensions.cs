using System.Text.RegularExpressions;

namespace SOLLELIX.SOLLELIX
{
    // The name filter of the pattern list: a wildcard match, * for any text and ? for any one character.
    internal static class StringExtensions
    {
        internal static bool Like(this string text, string pattern)
        {
            // Escaping first keeps other regex characters literal; only the escaped \* and \?
            // become wildcards.
            string expression = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(text, expression, RegexOptions.IgnoreCase);
        }
    }
}

/*
 * Regex.IsMatch with an optional case-insensitive switch and no timeout; an invalid pattern throws
 * ArgumentException.
 */
using System.Text.RegularExpressions;

namespace lorrevia.com.Bridge.Common
{
    public class CheckMethod
    {
        public static bool RegularExpression(string inInput, string inPattern, bool inIgnoreCase)
        {
            return Regex.IsMatch(inInput, inPattern, inIgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
        }
    }
}

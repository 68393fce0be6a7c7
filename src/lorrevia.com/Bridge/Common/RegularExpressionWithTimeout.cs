/*
 * Matches the stored input against the stored pattern under a time limit and reports match, no
 * match or timeout as a value instead of an exception.
 */
using System;
using System.Text.RegularExpressions;

namespace lorrevia.com.Bridge.Common
{
    public class RegularExpressionWithTimeout
    {
        public enum RegularExpressionResult
        {
            Success,
            Unmatch,
            Timeout
        }

        private string m_Input;
        private string m_Pattern;
        private bool m_IgnoreCase;

        public RegularExpressionWithTimeout(string inInput, string inPattern, bool inIgnoreCase)
        {
            m_Input = inInput;
            m_Pattern = inPattern;
            m_IgnoreCase = inIgnoreCase;
        }

        public RegularExpressionResult Check(int inMilliseconds)
        {
            RegexOptions loOptions = m_IgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None;
            try
            {
                // A limit of -1 ms means no limit, while zero or another negative value throws
                // ArgumentOutOfRangeException; an invalid pattern's ArgumentException also passes
                // through.
                if (Regex.IsMatch(m_Input, m_Pattern, loOptions, TimeSpan.FromMilliseconds(inMilliseconds)))
                    return RegularExpressionResult.Success;
                return RegularExpressionResult.Unmatch;
            }
            catch (RegexMatchTimeoutException)
            {
                return RegularExpressionResult.Timeout;
            }
        }
    }
}

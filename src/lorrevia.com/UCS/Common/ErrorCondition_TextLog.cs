/*
 * Decides whether one monitored text-log line raises an error or is suppressed by an exception
 * rule, and supplies the folder-path matching and sort helpers for text-log rules.
 * CheckTextLogMonitorStatus and InterceptTextLog each scan the node's rule list first and the
 * owner's second. Within each list they skip rules that are disabled or outside their service
 * window, and they stop at the first rule whose patterns all match. Each rule is tested through
 * doCheckTextLog, which chooses one of three folder-path matching versions and then applies the
 * file name, file description and text patterns. The public IsFolderPathPattern overloads apply
 * the 0107 folder normalisation through a timeout-bounded regular expression.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_TextLog
    {
        public static MonitorStatusTypeCode CheckTextLogMonitorStatus(
            FolderPathMatchVersionCode inFolderPathMatchVersion,
            TBLErrorCondition[] inTBLErrorConditions_Node,
            TBLErrorCondition[] inTBLErrorConditions_Owner,
            UTCDateTime inNow,
            MNTTextLog inMNTTextLog)
        {
            // The owner list is consulted only when no node condition matched, so a node-level
            // match decides the result without looking at owner rules.
            if (doCheckTextLogMonitorStatus(inFolderPathMatchVersion, inTBLErrorConditions_Node, inNow, inMNTTextLog) == MonitorStatusTypeCode._300_Error) return MonitorStatusTypeCode._300_Error;
            return doCheckTextLogMonitorStatus(inFolderPathMatchVersion, inTBLErrorConditions_Owner, inNow, inMNTTextLog);
        }
        private static MonitorStatusTypeCode doCheckTextLogMonitorStatus(
            FolderPathMatchVersionCode inFolderPathMatchVersion,
            TBLErrorCondition[] inTBLErrorConditions,
            UTCDateTime inNow,
            MNTTextLog inMNTTextLog)
        {
            // Returns at the first matching condition, so the order of the array does not change
            // the outcome, only how many rules are tested.
            foreach (TBLErrorCondition loTBLErrorCondition in inTBLErrorConditions)
            {
                if (!loTBLErrorCondition.IsEnable) continue;
                // The two window checks are inclusive: a condition whose start or end equals inNow
                // still applies.
                if (loTBLErrorCondition.ServiceStartTime.DateTime > inNow.DateTime) continue;
                if (loTBLErrorCondition.ServiceEndTime.DateTime < inNow.DateTime) continue;
                // Every enabled, in-window element must really be a TBLErrorCondition_TextLog,
                // otherwise this cast throws InvalidCastException.
                TBLErrorCondition_TextLog loTBLErrorCondition_TextLog = (TBLErrorCondition_TextLog)loTBLErrorCondition;
                if (doCheckTextLog(
                    inMNTTextLog,
                    loTBLErrorCondition_TextLog.FolderPathPattern, loTBLErrorCondition_TextLog.FolderPathIgnoreCase, inFolderPathMatchVersion,
                    loTBLErrorCondition_TextLog.FileNamePattern, loTBLErrorCondition_TextLog.FileNameIgnoreCase,
                    loTBLErrorCondition_TextLog.FileDescriptionPattern, loTBLErrorCondition_TextLog.FileDescriptionIgnoreCase,
                    loTBLErrorCondition_TextLog.TextPattern, loTBLErrorCondition_TextLog.TextIgnoreCase))
                {
                    return MonitorStatusTypeCode._300_Error;
                }
            }
            return MonitorStatusTypeCode._100_Normality;
        }
        public static bool InterceptTextLog(
            FolderPathMatchVersionCode inFolderPathMatchVersion,
            TBLErrorExcept[] inTBLErrorExcepts_Node,
            TBLErrorExcept[] inTBLErrorExcepts_Owner,
            UTCDateTime inNow,
            MNTTextLog inMNTTextLog)
        {
            // A node-level exception suppresses the log line without looking at owner-level
            // exceptions.
            if (doInterceptTextLog(inFolderPathMatchVersion, inTBLErrorExcepts_Node, inNow, inMNTTextLog)) return true;
            return doInterceptTextLog(inFolderPathMatchVersion, inTBLErrorExcepts_Owner, inNow, inMNTTextLog);
        }
        private static bool doInterceptTextLog(
            FolderPathMatchVersionCode inFolderPathMatchVersion,
            TBLErrorExcept[] inTBLErrorExcepts,
            UTCDateTime inNow,
            MNTTextLog inMNTTextLog)
        {
            foreach (TBLErrorExcept loTBLErrorExcept in inTBLErrorExcepts)
            {
                if (!loTBLErrorExcept.IsEnable) continue;
                if (loTBLErrorExcept.ServiceStartTime.DateTime > inNow.DateTime) continue;
                if (loTBLErrorExcept.ServiceEndTime.DateTime < inNow.DateTime) continue;
                TBLErrorExcept_TextLog loTBLErrorExcept_TextLog = (TBLErrorExcept_TextLog)loTBLErrorExcept;
                // An empty NodeID makes the exception apply to every node; otherwise it applies
                // only when the IDs are equal under ordinal string equality.
                if (loTBLErrorExcept_TextLog.NodeID.Length != 0)
                {
                    if (loTBLErrorExcept_TextLog.NodeID != inMNTTextLog.NodeID) continue;
                }
                if (doCheckTextLog(
                    inMNTTextLog,
                    loTBLErrorExcept_TextLog.FolderPathPattern, loTBLErrorExcept_TextLog.FolderPathIgnoreCase, inFolderPathMatchVersion,
                    loTBLErrorExcept_TextLog.FileNamePattern, loTBLErrorExcept_TextLog.FileNameIgnoreCase,
                    loTBLErrorExcept_TextLog.FileDescriptionPattern, loTBLErrorExcept_TextLog.FileDescriptionIgnoreCase,
                    loTBLErrorExcept_TextLog.TextPattern, loTBLErrorExcept_TextLog.TextIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
        private static bool doCheckTextLog(
            MNTTextLog inMNTTextLog,
            string inFolderPathPattern, bool inFolderPathIgnoreCase,
            FolderPathMatchVersionCode inFolderPathMatchVersion,
            string inFileNamePattern, bool inFileNameIgnoreCase,
            string inFileDescriptionPattern, bool inFileDescriptionIgnoreCase,
            string inTextPattern, bool inTextIgnoreCase)
        {
            // Only v010700 and v010600 are singled out; every other version value falls back to
            // the 0105 rules.
            if (inFolderPathMatchVersion == FolderPathMatchVersionCode.v010700)
            {
                if (!doIsFolderPathPattern_0107
                    (inMNTTextLog.TextFileFolderPath,
                    inFolderPathPattern, inFolderPathIgnoreCase)) return false;
            }
            else
            if (inFolderPathMatchVersion == FolderPathMatchVersionCode.v010600)
            {
                if (!doIsFolderPathPattern_0106
                    (inMNTTextLog.TextFileFolderPath,
                    inFolderPathPattern, inFolderPathIgnoreCase)) return false;
            }
            else
            {
                if (!doIsFolderPathPattern_0105
                    (inMNTTextLog.TextFileFolderPath,
                    inFolderPathPattern, inFolderPathIgnoreCase)) return false;
            }
            // Each empty pattern skips its check, and all non-empty patterns must match. A rule
            // with every pattern empty therefore matches any log line.
            if (inFileNamePattern.Length != 0)
            {
                if (!CheckMethod.RegularExpression
                    (inMNTTextLog.TextFileName,
                    inFileNamePattern, inFileNameIgnoreCase)) return false;
            }
            if (inFileDescriptionPattern.Length != 0)
            {
                if (!CheckMethod.RegularExpression
                    (inMNTTextLog.TextFileDescription,
                    inFileDescriptionPattern, inFileDescriptionIgnoreCase)) return false;
            }
            if (inTextPattern.Length != 0)
            {
                if (!CheckMethod.RegularExpression
                    (inMNTTextLog.LogText,
                    inTextPattern, inTextIgnoreCase)) return false;
            }
            return true;
        }
        private static bool doIsFolderPathPattern_0105(
            string inFolderPath,
            string inFolderPathPattern,
            bool inIgnoreCase)
        {
            // Both sides lose one trailing separator before matching. For example, with a '/'
            // separator the pattern "^/var/log/" becomes "^/var/log" and the path "/var/log/"
            // becomes "/var/log".
            string folderPathPattern = doGetFolderPathPattern_0105(inFolderPathPattern, System.IO.Path.DirectorySeparatorChar);
            string folderPath = doGetFolderPath_0105(inFolderPath, System.IO.Path.DirectorySeparatorChar);
            // The emptiness test runs after trimming, so a pattern that is only a separator,
            // optionally followed by "$", also matches every folder.
            if (folderPathPattern.Length == 0) return true;
            return CheckMethod.RegularExpression(folderPath, folderPathPattern, inIgnoreCase);
        }
        private static string doGetFolderPathPattern_0105(string inFolderPathPattern, char inFolderSeparatorChar)
        {
            string folderSeparator = doGetFolderSeparatorPattern(inFolderSeparatorChar);
            // The separator is compared in its regex-escaped form, so on a backslash platform the
            // pattern must end in two backslash characters for them to be removed.
            if (inFolderPathPattern.EndsWith(folderSeparator)) return inFolderPathPattern.Substring(0, inFolderPathPattern.Length - folderSeparator.Length);
            // Handles an anchored pattern such as "/var/log/$": both the separator and the "$" are
            // dropped, giving "/var/log", and the end anchor is lost.
            if (inFolderPathPattern.EndsWith(folderSeparator + @"$")) return inFolderPathPattern.Substring(0, inFolderPathPattern.Length - folderSeparator.Length - 1);
            return inFolderPathPattern;
        }
        private static string doGetFolderSeparatorPattern(char inFolderSeparatorChar)
        {
            // A backslash is a regex escape character, so it is doubled to match one literal
            // backslash; any other separator is used as is.
            if (inFolderSeparatorChar == '\\') return string.Concat(inFolderSeparatorChar.ToString(), inFolderSeparatorChar.ToString());
            return inFolderSeparatorChar.ToString();
        }
        private static string doGetFolderPath_0105(string inFolderPath, char inFolderSeparatorChar)
        {
            // Removes at most one trailing separator character.
            if (inFolderPath.EndsWith(inFolderSeparatorChar.ToString())) return inFolderPath.Substring(0, inFolderPath.Length - 1);
            return inFolderPath;
        }
        private static bool doIsFolderPathPattern_0106(
            string inFolderPath,
            string inFolderPathPattern,
            bool inIgnoreCase)
        {
            // Version 0106 matches the raw path against the raw pattern, so trailing separators on
            // either side must agree exactly.
            if (inFolderPathPattern.Length == 0) return true;
            return CheckMethod.RegularExpression(inFolderPath, inFolderPathPattern, inIgnoreCase);
        }
        private static bool doIsFolderPathPattern_0107(
            string inFolderPath,
            string inFolderPathPattern,
            bool inIgnoreCase)
        {
            if (inFolderPathPattern.Length == 0) return true;
            // The path always ends with a separator here, so a "$"-anchored pattern is given a
            // separator before its anchor to line up with it.
            string folderPathPattern = doGetFolderPathPattern
                (inFolderPathPattern, System.IO.Path.DirectorySeparatorChar);
            return CheckMethod.RegularExpression
                (doGetFolderPath(inFolderPath, System.IO.Path.DirectorySeparatorChar),
                folderPathPattern, inIgnoreCase);
        }
        private static string doGetFolderPathPattern(
            string inFolderPathPattern, char inFolderSeparatorChar)
        {
            // A pattern shorter than two characters, such as "$" alone, is left unchanged.
            if (inFolderPathPattern.Length < 2) return inFolderPathPattern;
            if (inFolderPathPattern[inFolderPathPattern.Length - 1] != '$') 
                return inFolderPathPattern;
            // A pattern already ending in separator plus "$" is kept. With '/', "^/var/log$"
            // becomes "^/var/log/$", while "^/var/log/$" stays as it is.
            if (inFolderPathPattern[inFolderPathPattern.Length - 2] == inFolderSeparatorChar)
                return inFolderPathPattern;
            return inFolderPathPattern.Substring(0, inFolderPathPattern.Length - 1) + 
                doGetFolderSeparatorPattern(inFolderSeparatorChar) + @"$";
        }
        private static string doGetFolderPath(
           string inFolderPath, char inFolderSeparatorChar)
        {
            // An empty path stays empty instead of becoming a lone separator.
            if (inFolderPath.Length == 0) return inFolderPath;
            if (inFolderPath[inFolderPath.Length - 1] == inFolderSeparatorChar)
                return inFolderPath;
            return inFolderPath + inFolderSeparatorChar;
        }

        /// <summary>
        /// Uses the platform's directory separator, as the monitoring checks above do.
        /// </summary>
        public static RegularExpressionWithTimeout.RegularExpressionResult IsFolderPathPattern(
            string inFolderPath, string inFolderPathPattern, bool inIgnoreCase, int inTimeoutMilliseconds)
        {
            return IsFolderPathPattern(
                inFolderPath, inFolderPathPattern, inIgnoreCase, System.IO.Path.DirectorySeparatorChar, inTimeoutMilliseconds);
        }
        public static RegularExpressionWithTimeout.RegularExpressionResult IsFolderPathPattern(
            string inFolderPath, string inFolderPathPattern, bool inIgnoreCase,
            char inFolderSeparatorChar, int inTimeoutMilliseconds)
        {
            // An empty pattern reports Success without building or running any regular expression.
            if (inFolderPathPattern.Length == 0)
                return RegularExpressionWithTimeout.RegularExpressionResult.Success;
            string folderPathPattern = doGetFolderPathPattern(
                inFolderPathPattern, inFolderSeparatorChar);
            // Uses the same 0107 normalisation as doIsFolderPathPattern_0107, but runs through
            // RegularExpressionWithTimeout with the caller's limit and returns its result code
            // instead of a bool.
            return new RegularExpressionWithTimeout(
                doGetFolderPath(inFolderPath, inFolderSeparatorChar), folderPathPattern, inIgnoreCase).Check(inTimeoutMilliseconds);
        }
        public static int Compare(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return ErrorConditionBase.Compare(inX, inY, doCompare_Key);
        }
        /// <summary>
        /// Text-log conditions add no key of their own, so this comparer always reports them equal
        /// and ErrorConditionBase.Compare decides the order.
        /// </summary>
        private static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return 0;
        }
        public static int Compare(TBLErrorExcept inX, TBLErrorExcept inY)
        {
            return ErrorConditionBase.Compare(inX, inY, doCompare_Key);
        }
        private static int doCompare_Key(TBLErrorExcept inX, TBLErrorExcept inY)
        {
            return 0;
        }
    }
}

/*
 * Exercises the event-log and text-log matchers. Each fact builds condition or exception records,
 * a sample and a fixed clock, then asserts the resulting monitor status or intercept flag.
 * Conditions go in two lists, the first two arrays, which the test names call node and owner. A
 * match in either list gives _300_Error, and no match in either gives _100_Normality. Text-log
 * folder matching is checked under several FolderPathMatchVersionCode values, because each version
 * treats a trailing separator differently. IsFolderPathPattern is also called directly, including
 * a case that ends in a regex timeout.
 */
using System;
using Xunit;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Tests
{
    public class LogErrorConditionTests
    {
        /// <summary>
        /// Fixed evaluation time shared by every fact, so service-window checks do not depend on
        /// the real clock. Conditions whose window excludes this instant are expected to be
        /// skipped.
        /// </summary>
        private static readonly UTCDateTime s_Now = new UTCDateTime(new DateTime(2024, 6, 1, 12, 0, 0, DateTimeKind.Utc));
        /// <summary>
        /// Empty condition list, passed as whichever of the two lists a fact leaves unused.
        /// </summary>
        private static readonly TBLErrorCondition[] s_None = new TBLErrorCondition[0];

        /// <summary>
        /// Sample event shared by the event-log facts. Each field lines up with one field of
        /// doMatchingEventLog, so spoiling a single condition field breaks exactly one match.
        /// </summary>
        private static MNTEventLog doEventLog()
        {
            return new MNTEventLog { LogName = "Application", EventLogType = EventLogTypeCode.Error, Source = "MyApp", MessageCD = 1000, Message = "Disk failure on C:" };
        }

        /// <summary>
        /// Matches doEventLog only because LogNameIgnoreCase is true: the pattern is lower-case
        /// while the log name is "Application". MessagePattern "failure" has no anchors and matches
        /// as a substring of the message.
        /// </summary>
        private static TBLErrorCondition_EventLog doMatchingEventLog()
        {
            return new TBLErrorCondition_EventLog { LogNamePattern = "^application$", LogNameIgnoreCase = true, SourcePattern = "^MyApp$", MessageID = 1000, MessagePattern = "failure" };
        }

        /// <summary>
        /// Runs the text-log check with one first-list condition holding only a folder pattern,
        /// against a sample holding only a folder path. The result therefore depends on the folder
        /// match under the given version alone, and _300_Error means it matched.
        /// </summary>
        private static MonitorStatusTypeCode doTextLog(FolderPathMatchVersionCode inVersion, string inPattern, string inFolder)
        {
            TBLErrorCondition[] loConds = new TBLErrorCondition[] { new TBLErrorCondition_TextLog { FolderPathPattern = inPattern } };
            return ErrorCondition_TextLog.CheckTextLogMonitorStatus(inVersion, loConds, s_None, s_Now, new MNTTextLog { TextFileFolderPath = inFolder });
        }

        [Fact]
        public void EventLog_ErrorWhenNodeOrOwnerConditionMatches()
        {
            // Here the matching condition sits in the first list; the next call moves an
            // all-default condition into the second list.
            Assert.Equal(MonitorStatusTypeCode._300_Error, ErrorCondition_EventLog.CheckEventLogMonitorStatus(new TBLErrorCondition[] { doMatchingEventLog() }, s_None, s_Now, doEventLog()));
            // empty patterns and MessageID -1 are "not set"
            Assert.Equal(MonitorStatusTypeCode._300_Error, ErrorCondition_EventLog.CheckEventLogMonitorStatus(s_None, new TBLErrorCondition[] { new TBLErrorCondition_EventLog() }, s_Now, doEventLog()));
        }

        [Fact]
        public void EventLog_NormalityWhenEachFieldMismatches()
        {
            // Eight copies of the matching condition, each spoiled in one field below. Passing the
            // same array as both lists shows that a single mismatch is enough to reject a record,
            // even though every other field still matches.
            TBLErrorCondition_EventLog[] loConds = new TBLErrorCondition_EventLog[8];
            for (int i = 0; i < loConds.Length; i++)
                loConds[i] = doMatchingEventLog();
            // With case-sensitive comparison, "^application$" no longer matches "Application".
            loConds[0].LogNameIgnoreCase = false;
            // The sample's type is Error, so a condition expecting Warning fails.
            loConds[1].EntryType = EventLogTypeCode.Warning;
            loConds[2].SourcePattern = "^Other$";
            loConds[3].MessageID = 999;
            // Left case-sensitive, "FAILURE" does not occur in "Disk failure on C:".
            loConds[4].MessagePattern = "FAILURE";
            // A disabled condition is skipped even when every field matches.
            loConds[5].IsEnable = false;
            // The window starts one hour after s_Now, so it has not begun.
            loConds[6].ServiceStartTime = new UTCDateTime(s_Now.DateTime.AddHours(1));
            // The window ended one hour before s_Now, so it has already closed.
            loConds[7].ServiceEndTime = new UTCDateTime(s_Now.DateTime.AddHours(-1));

            Assert.Equal(MonitorStatusTypeCode._100_Normality, ErrorCondition_EventLog.CheckEventLogMonitorStatus(loConds, loConds, s_Now, doEventLog()));
        }

        [Fact]
        public void InterceptEventLog()
        {
            // Exception lists follow the same two-list order as the condition checks.
            // SourceIgnoreCase lets "myapp" match "MyApp", and the fields left unset do not block
            // the intercept.
            TBLErrorExcept_EventLog loExcept = new TBLErrorExcept_EventLog { SourcePattern = "myapp", SourceIgnoreCase = true, MessageID = 1000 };
            TBLErrorExcept[] loNone = new TBLErrorExcept[0];

            Assert.True(ErrorCondition_EventLog.InterceptEventLog(loNone, new TBLErrorExcept[] { loExcept }, s_Now, doEventLog()));
            // The same exception is now passed in the first list. With EntryType set to Warning it
            // no longer fits the Error sample, so nothing is intercepted.
            loExcept.EntryType = EventLogTypeCode.Warning;
            Assert.False(ErrorCondition_EventLog.InterceptEventLog(new TBLErrorExcept[] { loExcept }, loNone, s_Now, doEventLog()));
        }

        [Fact]
        public void TextLog_Rule17_PatternEndingDollarMatchesFolderWithOrWithoutSeparator()
        {
            // Under v010700 a pattern ending in $ matches the folder with or without a trailing
            // separator. A pattern with a separator before $ also matches the bare folder, but a
            // subfolder still fails.
            Assert.Equal(MonitorStatusTypeCode._300_Error, doTextLog(FolderPathMatchVersionCode.v010700, "^/var/log$", "/var/log/"));
            Assert.Equal(MonitorStatusTypeCode._300_Error, doTextLog(FolderPathMatchVersionCode.v010700, "^/var/log$", "/var/log"));
            Assert.Equal(MonitorStatusTypeCode._300_Error, doTextLog(FolderPathMatchVersionCode.v010700, "^/var/log/$", "/var/log"));
            Assert.Equal(MonitorStatusTypeCode._100_Normality, doTextLog(FolderPathMatchVersionCode.v010700, "^/var/log$", "/var/log/old"));
        }

        [Fact]
        public void TextLog_Rule15_TrailingSeparatorIsDropped()
        {
            // Under v010500, "^/var/log/", "^/var/log/$" and "^/var/log$" all match "/var/log/".
            // The anchored pattern still rejects "/var/log/old".
            Assert.Equal(MonitorStatusTypeCode._300_Error, doTextLog(FolderPathMatchVersionCode.v010500, "^/var/log/", "/var/log/"));
            Assert.Equal(MonitorStatusTypeCode._300_Error, doTextLog(FolderPathMatchVersionCode.v010500, "^/var/log/$", "/var/log/"));
            Assert.Equal(MonitorStatusTypeCode._300_Error, doTextLog(FolderPathMatchVersionCode.v010500, "^/var/log$", "/var/log/"));
            Assert.Equal(MonitorStatusTypeCode._100_Normality, doTextLog(FolderPathMatchVersionCode.v010500, "^/var/log$", "/var/log/old"));
        }

        [Fact]
        public void TextLog_Rule16_RawRegexOnFolder()
        {
            // Under v010600 the pattern is applied to the path as given. A trailing separator on
            // either the pattern or the path breaks an anchored match.
            Assert.Equal(MonitorStatusTypeCode._300_Error, doTextLog(FolderPathMatchVersionCode.v010600, "^/var/log$", "/var/log"));
            Assert.Equal(MonitorStatusTypeCode._100_Normality, doTextLog(FolderPathMatchVersionCode.v010600, "^/var/log$", "/var/log/"));
            Assert.Equal(MonitorStatusTypeCode._100_Normality, doTextLog(FolderPathMatchVersionCode.v010600, "^/var/log/", "/var/log"));
        }

        [Fact]
        public void TextLog_EmptyPatternsMatch_FileDescriptionTextPatternsDecide()
        {
            // An empty folder pattern matches any folder under every value of the version enum.
            foreach (FolderPathMatchVersionCode loVersion in Enum.GetValues(typeof(FolderPathMatchVersionCode)))
                Assert.Equal(MonitorStatusTypeCode._300_Error, doTextLog(loVersion, "", "/any/where"));

            // The folder pattern is empty here, so the other three patterns decide.
            // FileNameIgnoreCase lets \.LOG$ match "app.log".
            TBLErrorCondition[] loConds = new TBLErrorCondition[] { new TBLErrorCondition_TextLog { FileNamePattern = @"\.LOG$", FileNameIgnoreCase = true, FileDescriptionPattern = "^App", TextPattern = "ERROR" } };
            MNTTextLog loSample = new MNTTextLog { TextFileFolderPath = "/var/log/", TextFileName = "app.log", TextFileDescription = "App log", LogText = "an ERROR here" };
            // This time the conditions are passed as the second list.
            Assert.Equal(MonitorStatusTypeCode._300_Error, ErrorCondition_TextLog.CheckTextLogMonitorStatus(FolderPathMatchVersionCode.v010700, s_None, loConds, s_Now, loSample));

            // TextPattern is compared case-sensitively, so lower-case "error" no longer contains
            // "ERROR".
            loSample.LogText = "an error here";
            Assert.Equal(MonitorStatusTypeCode._100_Normality, ErrorCondition_TextLog.CheckTextLogMonitorStatus(FolderPathMatchVersionCode.v010700, s_None, loConds, s_Now, loSample));
            loSample.LogText = "ERROR";
            // The text is restored, so now only the file name fails \.LOG$.
            loSample.TextFileName = "app.txt";
            Assert.Equal(MonitorStatusTypeCode._100_Normality, ErrorCondition_TextLog.CheckTextLogMonitorStatus(FolderPathMatchVersionCode.v010700, s_None, loConds, s_Now, loSample));
            loSample.TextFileName = "app.log";
            // Only the description fails "^App". Passing the conditions as both lists shows that
            // neither list matches.
            loSample.TextFileDescription = "System log";
            Assert.Equal(MonitorStatusTypeCode._100_Normality, ErrorCondition_TextLog.CheckTextLogMonitorStatus(FolderPathMatchVersionCode.v010700, loConds, loConds, s_Now, loSample));
        }

        [Fact]
        public void InterceptTextLog_NodeIDLimitsExcept_EmptyNodeIDAppliesToAll()
        {
            // One exception is bound to node n1; the other, in loAllExcepts, has no NodeID.
            TBLErrorExcept[] loNodeExcepts = new TBLErrorExcept[] { new TBLErrorExcept_TextLog { NodeID = "n1", TextPattern = "ERR" } };
            TBLErrorExcept[] loAllExcepts = new TBLErrorExcept[] { new TBLErrorExcept_TextLog { TextPattern = "ERR" } };
            TBLErrorExcept[] loNone = new TBLErrorExcept[0];

            Assert.True(ErrorCondition_TextLog.InterceptTextLog(FolderPathMatchVersionCode.v010700, loNodeExcepts, loNone, s_Now, new MNTTextLog { NodeID = "n1", LogText = "ERR" }));
            // A sample from n2 is not intercepted by the exception bound to n1.
            Assert.False(ErrorCondition_TextLog.InterceptTextLog(FolderPathMatchVersionCode.v010700, loNodeExcepts, loNone, s_Now, new MNTTextLog { NodeID = "n2", LogText = "ERR" }));
            // The exception without a NodeID intercepts a sample from any node.
            Assert.True(ErrorCondition_TextLog.InterceptTextLog(FolderPathMatchVersionCode.v010700, loNone, loAllExcepts, s_Now, new MNTTextLog { NodeID = "n2", LogText = "ERR" }));
        }

        [Fact]
        public void IsFolderPathPattern_PlatformAndGivenSeparator()
        {
            // Calls without a separator argument rely on the platform separator, while the last
            // three pass '\\' explicitly. The final number is the regex timeout.
            Assert.Equal(RegularExpressionWithTimeout.RegularExpressionResult.Success, ErrorCondition_TextLog.IsFolderPathPattern("/var/log", "^/var/log$", false, 1000));
            Assert.Equal(RegularExpressionWithTimeout.RegularExpressionResult.Unmatch, ErrorCondition_TextLog.IsFolderPathPattern("/var/logs", "^/var/log$", false, 1000));
            // An empty pattern reports Success for any folder.
            Assert.Equal(RegularExpressionWithTimeout.RegularExpressionResult.Success, ErrorCondition_TextLog.IsFolderPathPattern("/x", "", false, 1000));
            Assert.Equal(RegularExpressionWithTimeout.RegularExpressionResult.Success, ErrorCondition_TextLog.IsFolderPathPattern(@"C:\log", @"^C:\\log$", false, '\\', 1000));
            // With ignore-case set, "c:\LOG\" matches "^C:\\log$": the case difference is ignored
            // and the trailing '\\' does not stop the anchored match.
            Assert.Equal(RegularExpressionWithTimeout.RegularExpressionResult.Success, ErrorCondition_TextLog.IsFolderPathPattern(@"c:\LOG\", @"^C:\\log$", true, '\\', 1000));
            // The same path without the flag fails on case alone.
            Assert.Equal(RegularExpressionWithTimeout.RegularExpressionResult.Unmatch, ErrorCondition_TextLog.IsFolderPathPattern(@"c:\LOG", @"^C:\\log$", false, '\\', 1000));
        }

        [Fact]
        public void IsFolderPathPattern_CatastrophicPatternTimesOut()
        {
            // The nested quantifier run against 40 'a' characters followed by '!' backtracks
            // heavily. With a timeout argument of 1, the result is Timeout rather than Unmatch.
            Assert.Equal(RegularExpressionWithTimeout.RegularExpressionResult.Timeout, ErrorCondition_TextLog.IsFolderPathPattern(new string('a', 40) + "!", "^(a+)+$", false, 1));
        }
    }
}

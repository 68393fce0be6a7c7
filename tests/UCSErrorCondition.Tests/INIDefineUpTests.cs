/*
 * Tests INIDefineUp, which keeps define numbers and encoded condition and exception strings in an
 * INI file under a folder set through UCSEnvironments. Each test points that folder at a new
 * temporary directory and reloads, so it sees no earlier test's file. The tests save, reload and
 * compare decoded objects with the ones saved. They also check that saves and Delete wait on a
 * named mutex, cope with one left abandoned, and see changes that another INIFile writes to the
 * same file.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Tests
{
    // INIDefineUp is static: every test that uses it stays in this class, so none run at once.
    public class INIDefineUpTests : IDisposable
    {
        /// <summary>
        /// The tests hold this name to make INIDefineUp's saves and Delete wait, or leave it
        /// abandoned.
        /// </summary>
        private const string c_MutexName = "lorrevia.com.UCS.Common.INIDefineUp.Update";
        private string m_FolderPath;

        public INIDefineUpTests()
        {
            // Each test gets a new GUID folder under the temp path; the INI folder is its "ini"
            // child, so Dispose removes the GUID folder and everything below it.
            m_FolderPath = Path.Combine(Path.GetTempPath(), "UCSDefineUpTests", Guid.NewGuid().ToString("N"), "ini");
            UCSEnvironments.BRGEnvironments.INIFileFolderPath = m_FolderPath;
            // Reloading after the folder change makes the static state read from the new folder.
            INIDefineUp.Reload();
        }

        public void Dispose()
        {
            Directory.Delete(Path.GetDirectoryName(m_FolderPath), true);
        }

        private static string[] doEncode(params TBLErrorCondition[] inTBLErrorConditions)
        {
            return Array.ConvertAll(inTBLErrorConditions, c => c.EncodeString);
        }

        [Fact]
        public void SaveErrorCondition_StoresListsOnce_AndDecodedConditionsJudgeAsTheOriginals()
        {
            TBLErrorCondition_DiskSpace loNode = new TBLErrorCondition_DiskSpace { ErrorConditionID = 1, DriveName = "C:", FreeMinBytes = 1000, ErrorConditionLevel = TBLErrorCondition.ErrorConditionLevelCode.Node, NodeID = "n1" };
            TBLErrorCondition_DiskSpace loGroup = new TBLErrorCondition_DiskSpace { ErrorConditionID = 2, FreeMinPercent = 20, ErrorConditionLevel = TBLErrorCondition.ErrorConditionLevelCode.NodeGroup, SelectTags = new string[] { "web", "db" } };
            TBLErrorCondition_DiskSpace loOwner = new TBLErrorCondition_DiskSpace { ErrorConditionID = 3, FreeMinPercent = 5, ServiceStartTime = new UTCDateTime(new DateTime(2020, 1, 2, 3, 4, 5)) };
            string[] loNodeStrings = doEncode(loNode, loGroup);
            string[] loCPUBusy = doEncode(new TBLErrorCondition_CPUBusy { ErrorConditionID = 4, CPUName = "cpu0", BusyMaxPercent = 90 });
            string[] loNone = new string[0];

            Assert.True(INIDefineUp.Save_ErrorCondition_Node(7, loNone, loNone, loCPUBusy, loNone, loNone, loNodeStrings, loNone, loNone));
            // A second save with the same define number 7 returns false and writes nothing: the
            // reads after Reload still show the first lists, not these empty ones.
            Assert.False(INIDefineUp.Save_ErrorCondition_Node(7, loNone, loNone, loNone, loNone, loNone, loNone, loNone, loNone));
            Assert.True(INIDefineUp.Save_ErrorCondition_Owner(8, loNone, loNone, loNone, loNone, loNone, doEncode(loOwner), loNone, loNone));
            Assert.True(INIDefineUp.Save_INIFileUploadNumber(3));
            // The upload number follows the same rule: saving an unchanged value returns false.
            Assert.False(INIDefineUp.Save_INIFileUploadNumber(3));

            INIDefineUp.Reload();
            Assert.Equal(7, INIDefineUp.DefineNumber_Node_ErrorCondition);
            Assert.Equal(8, INIDefineUp.DefineNumber_Owner_ErrorCondition);
            Assert.Equal(3, INIDefineUp.INIFileUploadNumber);
            Assert.Equal(loNodeStrings, INIDefineUp.ErrorConditionStrings_Node_DiskSpace);
            Assert.Equal(loCPUBusy, INIDefineUp.ErrorConditionStrings_Node_CPUBusy);
            Assert.Empty(INIDefineUp.ErrorConditionStrings_Node_EventLog);
            Assert.Equal(loNodeStrings, doEncode(INIDefineUp.TBLErrorConditions_Node_DiskSpace));
            Assert.Equal(new string[] { "web", "db" }, INIDefineUp.TBLErrorConditions_Node_DiskSpace[1].SelectTags);
            Assert.Equal(90, INIDefineUp.TBLErrorConditions_Node_CPUBusy[0].BusyMaxPercent);

            TBLErrorCondition_DiskSpace loOwnerRead = INIDefineUp.TBLErrorConditions_Owner_DiskSpace[0];
            // loOwner never set a level, so it carried TBLErrorBase's Owner default into the file,
            // and its 2020 start time reads back unchanged.
            Assert.Equal(loOwner.ServiceStartTime.DateTime, loOwnerRead.ServiceStartTime.DateTime);
            Assert.Equal(TBLErrorCondition.ErrorConditionLevelCode.Owner, loOwnerRead.ErrorConditionLevel);

            UTCDateTime loNow = new UTCDateTime(new DateTime(2026, 1, 1));
            MNTDiskSpace loSample = new MNTDiskSpace { DriveName = "D:", FreeSpaceBytes_Average = 500, FreeSpacePercent_Average = 10 };
            // The D: sample, judged against the decoded node list and against the original
            // objects, must pick the same condition ID, and that condition finds the sample not
            // good.
            TBLErrorCondition_DiskSpace loPicked = ErrorCondition_DiskSpace.GetErrorCondition(INIDefineUp.TBLErrorConditions_Node_DiskSpace, loNow, loSample);
            Assert.Equal(ErrorCondition_DiskSpace.GetErrorCondition(new TBLErrorCondition[] { loNode, loGroup }, loNow, loSample).ErrorConditionID, loPicked.ErrorConditionID);
            Assert.False(ErrorCondition_DiskSpace.CheckErrorConditionIsGood(loPicked, loSample));
        }

        [Fact]
        public void SaveErrorExcept_AnyTextSurvivesTheFile()
        {
            // Text with commas, equals signs, backslashes, CR LF, a semicolon, a tab, brackets and
            // non-ASCII letters, plus one tag holding a comma and one empty tag.
            TBLErrorExcept_TextLog loExcept = new TBLErrorExcept_TextLog
            {
                ErrorExceptID = 1,
                NodeID = "n=1,\\",
                FolderPathPattern = "^C:\\\\ログ\\\\$",
                TextPattern = "a,b=c\r\nd\\n;\t[x]",
                TextIgnoreCase = true,
                SelectTags = new string[] { "タグ,1", "" },
            };
            TBLErrorExcept_EventLog loEventLog = new TBLErrorExcept_EventLog { ErrorExceptID = 2, EntryType = EventLogTypeCode.Warning, MessageID = 1001, MessagePattern = "=" };
            string[] loTextLog = new string[] { loExcept.EncodeString };
            string[] loEventLogStrings = new string[] { loEventLog.EncodeString };

            // Node and owner both store the same TextLog string; the owner's second save with
            // define number 5 returns false.
            Assert.True(INIDefineUp.Save_ErrorExcept_Node(4, loEventLogStrings, loTextLog));
            Assert.True(INIDefineUp.Save_ErrorExcept_Owner(5, new string[0], loTextLog));
            Assert.False(INIDefineUp.Save_ErrorExcept_Owner(5, new string[0], new string[0]));

            INIDefineUp.Reload();
            Assert.Equal(4, INIDefineUp.DefineNumber_Node_ErrorExcept);
            Assert.Equal(5, INIDefineUp.DefineNumber_Owner_ErrorExcept);
            Assert.Equal(loTextLog, INIDefineUp.ErrorExceptStrings_Owner_TextLog);
            TBLErrorExcept_TextLog loRead = INIDefineUp.TBLErrorExcepts_Node_TextLog[0];
            // The decoded node copy must give back every field, including the comma tag and the
            // empty tag.
            Assert.Equal(loExcept.NodeID, loRead.NodeID);
            Assert.Equal(loExcept.FolderPathPattern, loRead.FolderPathPattern);
            Assert.Equal(loExcept.TextPattern, loRead.TextPattern);
            Assert.True(loRead.TextIgnoreCase);
            Assert.Equal(loExcept.SelectTags, loRead.SelectTags);
            TBLErrorExcept_EventLog loEventLogRead = INIDefineUp.TBLErrorExcepts_Node_EventLog[0];
            // Entry type Warning and message ID 1001 survive, and the whole entry re-encodes to
            // the saved string.
            Assert.Equal(EventLogTypeCode.Warning, loEventLogRead.EntryType);
            Assert.Equal(1001, loEventLogRead.MessageID);
            Assert.Equal(loEventLogStrings[0], loEventLogRead.EncodeString);
        }

        [Fact]
        public void AHolderThatDiedWithTheMutex_NeitherFailsNorBlocksTheNextSave()
        {
            // as a node program killed while it saves: the INI mutex is left unreleased
            Thread loHolder = new Thread(() => new Mutex(false, c_MutexName).WaitOne());
            // The thread takes the mutex and ends without releasing it, so the next waiter gets
            // AbandonedMutexException.
            loHolder.Start();
            loHolder.Join();

            // WaitMutex catches that exception and keeps the mutex, so the save still succeeds.
            Assert.True(INIDefineUp.Save_INIFileUploadNumber(5));

            bool loTaken = false;
            // Another thread must then take the mutex within 5000 ms, which shows the save
            // released it; that thread releases it again.
            Thread loNext = new Thread(() =>
            {
                using (Mutex loMutex = new Mutex(false, c_MutexName))
                {
                    loTaken = loMutex.WaitOne(5000);
                    if (loTaken)
                        loMutex.ReleaseMutex();
                }
            });
            loNext.Start();
            loNext.Join();
            Assert.True(loTaken);
        }

        [Fact]
        public void AnotherWriterIsSeen_AndDeleteLeavesItEmpty()
        {
            string[] loDiskSpace = new string[] { new TBLErrorCondition_DiskSpace { ErrorConditionID = 9, DriveName = "C:" }.EncodeString };
            Assert.True(INIDefineUp.Save_ErrorCondition_Node(1, new string[0], new string[0], new string[0], new string[0], new string[0], loDiskSpace, new string[0], new string[0]));
            Assert.Single(INIDefineUp.TBLErrorConditions_Node_DiskSpace);

            // as another process would: its own INIFile on the same file
            INIFile loOther = new INIFile(m_FolderPath, INIDefineUp.c_FileName, false, false);
            // Writes define number 2 and an empty node DiskSpace list, then saves them under
            // UCSEnvironments.SystemCD.
            loOther["DefineNumber_Node_ErrorCondition"].SetIntSingleValue(2);
            loOther["ErrorConditionStrings_Node_DiskSpace"].Params = new string[0];
            loOther.Save(UCSEnvironments.SystemCD);
            // No Reload comes first, yet INIDefineUp returns the other writer's values.
            Assert.Equal(2, INIDefineUp.DefineNumber_Node_ErrorCondition);
            Assert.Empty(INIDefineUp.TBLErrorConditions_Node_DiskSpace);
            // Refresh returns false: the file has not changed since loOther's own save.
            Assert.False(loOther.Refresh());

            // another process's save holds the INI mutex: Delete waits for it
            Thread loDelete = new Thread(INIDefineUp.Delete);
            // The test holds the mutex while Delete starts on another thread, and half a second
            // later the file must still exist.
            using (new WaitMutex(c_MutexName))
            {
                loDelete.Start();
                Thread.Sleep(500);
                Assert.True(File.Exists(Path.Combine(m_FolderPath, INIDefineUp.c_FileName)));
            }
            // Joined only after the using block has released the mutex; by then Delete has removed
            // the file.
            loDelete.Join();
            Assert.False(File.Exists(Path.Combine(m_FolderPath, INIDefineUp.c_FileName)));
            // After Delete, the numbers read -1 and the lists are empty.
            Assert.Equal(-1, INIDefineUp.DefineNumber_Node_ErrorCondition);
            Assert.Equal(-1, INIDefineUp.INIFileUploadNumber);
            Assert.Empty(INIDefineUp.ErrorConditionStrings_Node_DiskSpace);
            // loOther now sees the change, and its value falls back to the -1 default passed in.
            Assert.True(loOther.Refresh());
            Assert.Equal(-1, loOther["DefineNumber_Node_ErrorCondition"].GetIntSingleValue(-1));
        }
    }
}

/*
 * Covers threshold evaluation for each resource kind. GetErrorCondition picks the applicable
 * condition for a sample at a fixed time, and CheckErrorConditionIsGood compares that sample's
 * measurements against the condition's limits. Free-space checks need both the byte minimum and
 * the percent minimum to be met. Busy and response-time checks need the value to stay at or under
 * a maximum, and process checks use a count range. The last facts show which records
 * GetErrorCondition and GetErrorCondition_Less011900 skip and which they prefer.
 */
using System;
using Xunit;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Tests
{
    public class ThresholdErrorConditionTests
    {
        /// <summary>
        /// Fixed evaluation time, so window-based selection gives the same result on every run.
        /// </summary>
        private static readonly UTCDateTime s_Now = new UTCDateTime(new DateTime(2024, 6, 1, 12, 0, 0, DateTimeKind.Utc));

        /// <summary>
        /// Returns s_Now shifted by a whole number of hours, used to place windows before or after
        /// the evaluation time.
        /// </summary>
        private static UTCDateTime doAt(int inHours)
        {
            return new UTCDateTime(s_Now.DateTime.AddHours(inHours));
        }

        [Fact]
        public void DiskSpace()
        {
            // The sample passed to GetErrorCondition carries only the drive key. The samples
            // passed to the check below carry only measurements.
            TBLErrorCondition_DiskSpace loCond = ErrorCondition_DiskSpace.GetErrorCondition(new TBLErrorCondition[] { new TBLErrorCondition_DiskSpace { DriveName = "C:", FreeMinBytes = 1000, FreeMinPercent = 10 } }, s_Now, new MNTDiskSpace { DriveName = "C:" });
            // Minimums are inclusive: exactly 1000 bytes and 10 percent pass.
            Assert.True(ErrorCondition_DiskSpace.CheckErrorConditionIsGood(loCond, new MNTDiskSpace { FreeSpaceBytes_Average = 1000, FreeSpacePercent_Average = 10 }));
            // Failing either minimum is enough: 999 bytes fails even with 50 percent free.
            Assert.False(ErrorCondition_DiskSpace.CheckErrorConditionIsGood(loCond, new MNTDiskSpace { FreeSpaceBytes_Average = 999, FreeSpacePercent_Average = 50 }));
            // 9.5 percent fails even though 5000 bytes is well above the byte minimum.
            Assert.False(ErrorCondition_DiskSpace.CheckErrorConditionIsGood(loCond, new MNTDiskSpace { FreeSpaceBytes_Average = 5000, FreeSpacePercent_Average = 9.5 }));
        }

        [Fact]
        public void PhysicalMemory()
        {
            // No key is set on the condition or the sample, and the empty sample still selects it.
            TBLErrorCondition_PhysicalMemory loCond = ErrorCondition_PhysicalMemory.GetErrorCondition(new TBLErrorCondition[] { new TBLErrorCondition_PhysicalMemory { FreeMinBytes = 1000, FreeMinPercent = 10 } }, s_Now, new MNTPhysicalMemory());
            Assert.True(ErrorCondition_PhysicalMemory.CheckErrorConditionIsGood(loCond, new MNTPhysicalMemory { FreeSpaceBytes_Average = 2000, FreeSpacePercent_Average = 50 }));
            // 500 bytes is under the 1000-byte minimum, so the check fails even at 50 percent.
            Assert.False(ErrorCondition_PhysicalMemory.CheckErrorConditionIsGood(loCond, new MNTPhysicalMemory { FreeSpaceBytes_Average = 500, FreeSpacePercent_Average = 50 }));
            // 5 percent is under the 10-percent minimum, so the check fails despite 2000 bytes.
            Assert.False(ErrorCondition_PhysicalMemory.CheckErrorConditionIsGood(loCond, new MNTPhysicalMemory { FreeSpaceBytes_Average = 2000, FreeSpacePercent_Average = 5 }));
        }

        [Fact]
        public void VirtualMemory()
        {
            TBLErrorCondition_VirtualMemory loCond = ErrorCondition_VirtualMemory.GetErrorCondition(new TBLErrorCondition[] { new TBLErrorCondition_VirtualMemory { FreeMinBytes = 1000, FreeMinPercent = 10 } }, s_Now, new MNTVirtualMemory());
            Assert.True(ErrorCondition_VirtualMemory.CheckErrorConditionIsGood(loCond, new MNTVirtualMemory { FreeSpaceBytes_Average = 2000, FreeSpacePercent_Average = 50 }));
            Assert.False(ErrorCondition_VirtualMemory.CheckErrorConditionIsGood(loCond, new MNTVirtualMemory { FreeSpaceBytes_Average = 500, FreeSpacePercent_Average = 50 }));
            Assert.False(ErrorCondition_VirtualMemory.CheckErrorConditionIsGood(loCond, new MNTVirtualMemory { FreeSpaceBytes_Average = 2000, FreeSpacePercent_Average = 5 }));
        }

        [Fact]
        public void CPUBusy()
        {
            // Busy conditions set a maximum: 50 percent is under 90 and passes, while 95 is over
            // it and fails.
            TBLErrorCondition_CPUBusy loCond = ErrorCondition_CPUBusy.GetErrorCondition(new TBLErrorCondition[] { new TBLErrorCondition_CPUBusy { CPUName = "0", BusyMaxPercent = 90 } }, s_Now, new MNTCPUBusy { CPUName = "0" });
            Assert.True(ErrorCondition_CPUBusy.CheckErrorConditionIsGood(loCond, new MNTCPUBusy { BusyPercent_Average = 50 }));
            Assert.False(ErrorCondition_CPUBusy.CheckErrorConditionIsGood(loCond, new MNTCPUBusy { BusyPercent_Average = 95 }));
        }

        [Fact]
        public void DiskBusy()
        {
            // The same maximum rule applies to disk busy, selected here by drive name.
            TBLErrorCondition_DiskBusy loCond = ErrorCondition_DiskBusy.GetErrorCondition(new TBLErrorCondition[] { new TBLErrorCondition_DiskBusy { DriveName = "C:", BusyMaxPercent = 90 } }, s_Now, new MNTDiskBusy { DriveName = "C:" });
            Assert.True(ErrorCondition_DiskBusy.CheckErrorConditionIsGood(loCond, new MNTDiskBusy { BusyPercent_Average = 50 }));
            Assert.False(ErrorCondition_DiskBusy.CheckErrorConditionIsGood(loCond, new MNTDiskBusy { BusyPercent_Average = 95 }));
        }

        [Fact]
        public void DBSpace_NameMatchIgnoresCase()
        {
            // DBName "UCSDB" selects a sample named "ucsdb", so the name comparison ignores case.
            // This check reads FreeSpaceBytes and FreeSpacePercent rather than averaged fields.
            TBLErrorCondition_DBSpace loCond = ErrorCondition_DBSpace.GetErrorCondition(new TBLErrorCondition[] { new TBLErrorCondition_DBSpace { DBName = "UCSDB", FreeMinBytes = 1000, FreeMinPercent = 10 } }, s_Now, new MNTDBSpace { DBName = "ucsdb" });
            Assert.True(ErrorCondition_DBSpace.CheckErrorConditionIsGood(loCond, new MNTDBSpace { FreeSpaceBytes = 2000, FreeSpacePercent = 50 }));
            Assert.False(ErrorCondition_DBSpace.CheckErrorConditionIsGood(loCond, new MNTDBSpace { FreeSpaceBytes = 999, FreeSpacePercent = 50 }));
            Assert.False(ErrorCondition_DBSpace.CheckErrorConditionIsGood(loCond, new MNTDBSpace { FreeSpaceBytes = 2000, FreeSpacePercent = 5 }));
        }

        [Fact]
        public void Custom_ConditionalDecides_WithoutConditionalAlwaysGood()
        {
            // This condition tests the sample's maximum value against >= 80. A good result means
            // the condition does not hold.
            TBLErrorCondition_Custom loCond = ErrorCondition_Custom.GetErrorCondition(new TBLErrorCondition[] { new TBLErrorCondition_Custom
            {
                CustomWatchCD = "W1",
                UseConditional = true,
                ConditionalValueType = TBLErrorCondition_Custom.ConditionalValueTypeCode.Maximum,
                ConditionalOperator = TBLErrorCondition_Custom.ConditionalOperatorCode.GreaterEqual,
                ConditionalThreshold = 80
            } }, s_Now, new MNTCustomBase { CustomWatchCD = "W1" });
            // Only the maximum is read: the average and minimum of 90 are ignored, and a maximum
            // of 79 is good.
            Assert.True(ErrorCondition_Custom.CheckErrorConditionIsGood(loCond, new MNTCustomBase { CustomValue_Average = 90, CustomValue_Minimum = 90, CustomValue_Maximum = 79 }));
            // A maximum of 80 meets >= 80, so the result is not good.
            Assert.False(ErrorCondition_Custom.CheckErrorConditionIsGood(loCond, new MNTCustomBase { CustomValue_Maximum = 80 }));

            loCond.ConditionalValueType = TBLErrorCondition_Custom.ConditionalValueTypeCode.Minimum;
            loCond.ConditionalOperator = TBLErrorCondition_Custom.ConditionalOperatorCode.LessThan;
            loCond.ConditionalThreshold = 10;
            // Switched to the minimum with < 10: a minimum of 5 triggers it even though the
            // average and maximum are 50.
            Assert.False(ErrorCondition_Custom.CheckErrorConditionIsGood(loCond, new MNTCustomBase { CustomValue_Average = 50, CustomValue_Minimum = 5, CustomValue_Maximum = 50 }));
            // A minimum of 10 is not less than 10, so the result is good regardless of the other
            // values of 5.
            Assert.True(ErrorCondition_Custom.CheckErrorConditionIsGood(loCond, new MNTCustomBase { CustomValue_Average = 5, CustomValue_Minimum = 10, CustomValue_Maximum = 5 }));

            loCond.UseConditional = false;
            // With UseConditional false the values are not consulted, so a minimum of 5 still
            // counts as good.
            Assert.True(ErrorCondition_Custom.CheckErrorConditionIsGood(loCond, new MNTCustomBase { CustomValue_Minimum = 5 }));
        }

        [Fact]
        public void Ping_DisplayEndpointIgnoresCase()
        {
            // The _200_ForDisplay condition is selected by the sample's display endpoint, compared
            // ignoring case.
            TBLErrorCondition_Ping loCond = ErrorCondition_Ping.GetErrorCondition(new TBLErrorCondition[] { new TBLErrorCondition_Ping { ConditionType = TBLErrorCondition_Ping.ConditionTypeCode._200_ForDisplay, EndpointString = "host1", ResponseMilliSeconds = 100 } }, s_Now, new MNTPing { ForDisplayEndpoint = "HOST1" });
            // The response limit is inclusive: 100 ms passes and 101 fails.
            Assert.True(ErrorCondition_Ping.CheckErrorConditionIsGood(loCond, new MNTPing { MinimumResponseTimeMilliSeconds = 100 }));
            Assert.False(ErrorCondition_Ping.CheckErrorConditionIsGood(loCond, new MNTPing { MinimumResponseTimeMilliSeconds = 101 }));
        }

        [Fact]
        public void Http_UseEndpoint()
        {
            TBLErrorCondition[] loConds = new TBLErrorCondition[] { new TBLErrorCondition_Http { ConditionType = TBLErrorCondition_Http.ConditionTypeCode._300_ForUse, EndpointString = "http://web/", ResponseMilliSeconds = 100 } };
            // A _300_ForUse condition is matched against ForUseEndpoint. The same string placed
            // only in ForDisplayEndpoint selects nothing, which gives null.
            TBLErrorCondition_Http loCond = ErrorCondition_Http.GetErrorCondition(loConds, s_Now, new MNTHttp { ForUseEndpoint = "http://web/" });
            Assert.Null(ErrorCondition_Http.GetErrorCondition(loConds, s_Now, new MNTHttp { ForDisplayEndpoint = "http://web/" }));
            Assert.True(ErrorCondition_Http.CheckErrorConditionIsGood(loCond, new MNTHttp { MinimumResponseTimeMilliSeconds = 50 }));
            Assert.False(ErrorCondition_Http.CheckErrorConditionIsGood(loCond, new MNTHttp { MinimumResponseTimeMilliSeconds = 150 }));
        }

        [Fact]
        public void TCPPort_DisplayFQDNPortThenNotDefine()
        {
            // Four TCP port conditions keyed four ways: display endpoint, FQDN, port number held
            // as text, and one with neither type nor endpoint set.
            TBLErrorCondition_TCPPort loDisplay = new TBLErrorCondition_TCPPort { ConditionType = TBLErrorCondition_TCPPort.ConditionTypeCode._200_ForDisplay, EndpointString = "web", ResponseMilliSeconds = 100 };
            TBLErrorCondition_TCPPort loFQDN = new TBLErrorCondition_TCPPort { ConditionType = TBLErrorCondition_TCPPort.ConditionTypeCode._300_FQDN, EndpointString = "db.example" };
            TBLErrorCondition_TCPPort loPort = new TBLErrorCondition_TCPPort { ConditionType = TBLErrorCondition_TCPPort.ConditionTypeCode._310_PortNumber, EndpointString = "1433" };
            TBLErrorCondition_TCPPort loNotDefine = new TBLErrorCondition_TCPPort();
            TBLErrorCondition[] loConds = new TBLErrorCondition[] { loDisplay, loFQDN, loPort, loNotDefine };

            // The display endpoint matches ignoring case.
            Assert.Same(loDisplay, ErrorCondition_TCPPort.GetErrorCondition(loConds, s_Now, new MNTTCPPort { ForDisplayEndpoint = "WEB" }));
            // The FQDN matches ignoring case, while port 1 matches no record.
            Assert.Same(loFQDN, ErrorCondition_TCPPort.GetErrorCondition(loConds, s_Now, new MNTTCPPort { TCPPortInfo = new TCPPortInfo { FQDN = "DB.example", PortNumber = 1 } }));
            // FQDN "web" equals the display record's endpoint but does not select it; port 1433
            // selects the port-number record.
            Assert.Same(loPort, ErrorCondition_TCPPort.GetErrorCondition(loConds, s_Now, new MNTTCPPort { TCPPortInfo = new TCPPortInfo { FQDN = "web", PortNumber = 1433 } }));
            // When no record matches, the record with nothing set is returned.
            Assert.Same(loNotDefine, ErrorCondition_TCPPort.GetErrorCondition(loConds, s_Now, new MNTTCPPort { TCPPortInfo = new TCPPortInfo { FQDN = "x", PortNumber = 80 } }));
            Assert.True(ErrorCondition_TCPPort.CheckErrorConditionIsGood(loDisplay, new MNTTCPPort { MinimumResponseTimeMilliSeconds = 50 }));
            Assert.False(ErrorCondition_TCPPort.CheckErrorConditionIsGood(loDisplay, new MNTTCPPort { MinimumResponseTimeMilliSeconds = 150 }));
        }

        [Fact]
        public void Process_MinMaxCount_MinusOneNotSet()
        {
            // Selected by ProcessName against DisplayProcessName. The range 1 to 3 is inclusive: 2
            // passes, while 0 and 4 fail.
            TBLErrorCondition_Process loCond = ErrorCondition_Process.GetErrorCondition(new TBLErrorCondition[] { new TBLErrorCondition_Process { ProcessName = "svc", ProcessMinCount = 1, ProcessMaxCount = 3 } }, s_Now, new MNTProcess { DisplayProcessName = "svc" });
            Assert.True(ErrorCondition_Process.CheckErrorConditionIsGood(loCond, new MNTProcess { ProcessCount = 2 }));
            Assert.False(ErrorCondition_Process.CheckErrorConditionIsGood(loCond, new MNTProcess { ProcessCount = 0 }));
            Assert.False(ErrorCondition_Process.CheckErrorConditionIsGood(loCond, new MNTProcess { ProcessCount = 4 }));

            // A minimum of -1 turns that bound off, so zero processes counts as good.
            loCond.ProcessMinCount = -1;
            Assert.True(ErrorCondition_Process.CheckErrorConditionIsGood(loCond, new MNTProcess { ProcessCount = 0 }));
            loCond.ProcessMinCount = 1;
            // A maximum of -1 turns the upper bound off, so 100 processes counts as good.
            loCond.ProcessMaxCount = -1;
            Assert.True(ErrorCondition_Process.CheckErrorConditionIsGood(loCond, new MNTProcess { ProcessCount = 100 }));
        }

        [Fact]
        public void GetErrorCondition_SkipsDisabledAndOutOfWindow_FirstInListOrder()
        {
            // The first four records are each excluded for one reason: disabled, window not yet
            // open, window closed, or another drive.
            TBLErrorCondition_DiskSpace loDisabled = new TBLErrorCondition_DiskSpace { DriveName = "C:", IsEnable = false };
            TBLErrorCondition_DiskSpace loNotStarted = new TBLErrorCondition_DiskSpace { DriveName = "C:", ServiceStartTime = doAt(1) };
            TBLErrorCondition_DiskSpace loEnded = new TBLErrorCondition_DiskSpace { DriveName = "C:", ServiceEndTime = doAt(-1) };
            TBLErrorCondition_DiskSpace loOther = new TBLErrorCondition_DiskSpace { DriveName = "D:" };
            // window bounds are inclusive
            TBLErrorCondition_DiskSpace loNoKey = new TBLErrorCondition_DiskSpace { ServiceStartTime = s_Now, ServiceEndTime = s_Now };
            // An enabled record keyed to the sample's drive, with no window set.
            TBLErrorCondition_DiskSpace loKeyed = new TBLErrorCondition_DiskSpace { DriveName = "C:" };
            MNTDiskSpace loSample = new MNTDiskSpace { DriveName = "C:" };

            // The first usable record in list order wins. That is loNoKey, whose window is exactly
            // s_Now, because it comes before loKeyed.
            Assert.Same(loNoKey, ErrorCondition_DiskSpace.GetErrorCondition(new TBLErrorCondition[] { loDisabled, loNotStarted, loEnded, loOther, loNoKey, loKeyed }, s_Now, loSample));
            // With loKeyed placed ahead of loNoKey, list order picks loKeyed instead.
            Assert.Same(loKeyed, ErrorCondition_DiskSpace.GetErrorCondition(new TBLErrorCondition[] { loDisabled, loKeyed, loNoKey }, s_Now, loSample));
            // When every record is excluded, the result is null.
            Assert.Null(ErrorCondition_DiskSpace.GetErrorCondition(new TBLErrorCondition[] { loDisabled, loNotStarted, loEnded, loOther }, s_Now, loSample));
        }

        [Fact]
        public void GetErrorCondition_Less011900_PrefersKeyMatchOverEarlierNoKey()
        {
            // GetErrorCondition_Less011900 prefers a record whose key matches over an earlier
            // record that has no key.
            TBLErrorCondition_DiskSpace loNoKey = new TBLErrorCondition_DiskSpace();
            TBLErrorCondition_DiskSpace loKeyed = new TBLErrorCondition_DiskSpace { DriveName = "C:" };
            TBLErrorCondition[] loConds = new TBLErrorCondition[] { loNoKey, loKeyed };
            Assert.Same(loKeyed, ErrorCondition_DiskSpace.GetErrorCondition_Less011900(loConds, s_Now, new MNTDiskSpace { DriveName = "C:" }));
            // Drive D: misses loKeyed, so the unkeyed record is used as the fallback.
            Assert.Same(loNoKey, ErrorCondition_DiskSpace.GetErrorCondition_Less011900(loConds, s_Now, new MNTDiskSpace { DriveName = "D:" }));
            // The only candidates are a mismatched key and a disabled unkeyed record, so the
            // result is null.
            Assert.Null(ErrorCondition_DiskSpace.GetErrorCondition_Less011900(new TBLErrorCondition[] { loKeyed, new TBLErrorCondition_DiskSpace { IsEnable = false } }, s_Now, new MNTDiskSpace { DriveName = "D:" }));

            TBLErrorCondition_CPUBusy loCPUKeyed = new TBLErrorCondition_CPUBusy { CPUName = "0" };
            // The same preference holds for CPU name and for the disk-busy drive name, with the
            // keyed record listed second.
            Assert.Same(loCPUKeyed, ErrorCondition_CPUBusy.GetErrorCondition_Less011900(new TBLErrorCondition[] { new TBLErrorCondition_CPUBusy(), loCPUKeyed }, s_Now, new MNTCPUBusy { CPUName = "0" }));
            TBLErrorCondition_DiskBusy loBusyKeyed = new TBLErrorCondition_DiskBusy { DriveName = "C:" };
            Assert.Same(loBusyKeyed, ErrorCondition_DiskBusy.GetErrorCondition_Less011900(new TBLErrorCondition[] { new TBLErrorCondition_DiskBusy(), loBusyKeyed }, s_Now, new MNTDiskBusy { DriveName = "C:" }));
        }
    }
}

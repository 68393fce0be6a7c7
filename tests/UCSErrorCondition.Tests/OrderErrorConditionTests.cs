/*
 * Checks how error-condition records are ordered and how conflicting records are detected. The
 * sorting facts build six disk-space conditions, record the expected order, and shuffle them. The
 * sorted array is then compared by reference with that order, for both Compare and Compare_Desc.
 * The duplicate facts show what a conflict needs: another enabled record with a different
 * ErrorConditionID, the same level, key and node, and an overlapping service window. At node-group
 * level the records are instead compared by their select tags.
 */
using System;
using Xunit;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Tests
{
    public class OrderErrorConditionTests
    {
        /// <summary>
        /// Builds an enabled-by-default disk condition with ID 1 on node n1. Its service window
        /// runs from inStartHours to inEndHours after a fixed base date, so windows can be set and
        /// compared as hour counts.
        /// </summary>
        private static TBLErrorCondition_DiskSpace doDisk(TBLErrorCondition.ErrorConditionLevelCode inLevel, string inDrive, int inStartHours, int inEndHours)
        {
            DateTime loBase = new DateTime(2024, 6, 1);
            return new TBLErrorCondition_DiskSpace
            {
                ErrorConditionID = 1,
                ErrorConditionLevel = inLevel,
                NodeID = "n1",
                DriveName = inDrive,
                ServiceStartTime = new UTCDateTime(loBase.AddHours(inStartHours)),
                ServiceEndTime = new UTCDateTime(loBase.AddHours(inEndHours))
            };
        }

        /// <summary>
        /// Returns the six conditions in a scrambled order, and through outByLevel the order
        /// Compare is expected to produce.
        /// </summary>
        private static TBLErrorCondition[] doUnsorted(out TBLErrorCondition_DiskSpace[] outByLevel)
        {
            TBLErrorCondition.ErrorConditionLevelCode loNode = TBLErrorCondition.ErrorConditionLevelCode.Node;
            // node keyed late, node keyed early, node no key late, node no key early, node group, owner
            outByLevel = new TBLErrorCondition_DiskSpace[]
            {
                doDisk(loNode, "C:", 5, 99), doDisk(loNode, "C:", 1, 99), doDisk(loNode, "", 5, 99), doDisk(loNode, "", 1, 99),
                doDisk(TBLErrorCondition.ErrorConditionLevelCode.NodeGroup, "", 1, 99), doDisk(TBLErrorCondition.ErrorConditionLevelCode.Owner, "C:", 1, 99)
            };
            // The scrambled order is owner, node unkeyed early, node group, node unkeyed late,
            // node keyed early, node keyed late.
            return new TBLErrorCondition[] { outByLevel[5], outByLevel[3], outByLevel[4], outByLevel[2], outByLevel[1], outByLevel[0] };
        }

        [Fact]
        public void Compare_LevelThenKeyThenLaterStartFirst()
        {
            TBLErrorCondition_DiskSpace[] loExpected;
            TBLErrorCondition[] loConds = doUnsorted(out loExpected);

            // Expected order: node, then node group, then owner. Within a level keyed comes before
            // unkeyed, and the later start comes first, so start 5 sorts ahead of start 1.
            Array.Sort(loConds, ErrorCondition_DiskSpace.Compare);
            Assert.Equal(loExpected, loConds);
        }

        [Fact]
        public void Compare_Desc_NoKeyEarlierStartFirst()
        {
            TBLErrorCondition_DiskSpace[] loExpected;
            TBLErrorCondition[] loConds = doUnsorted(out loExpected);

            Array.Sort(loConds, ErrorCondition_DiskSpace.Compare_Desc);
            // Compare_Desc gives the same order except among unkeyed node conditions, where start
            // 1 now precedes start 5. Keyed ones still put start 5 first.
            Assert.Equal(new TBLErrorCondition[] { loExpected[0], loExpected[1], loExpected[3], loExpected[2], loExpected[4], loExpected[5] }, loConds);
        }

        [Fact]
        public void Duplicate_SameLevelKeyNodeOverlappingWindow()
        {
            TBLErrorCondition.ErrorConditionLevelCode loNode = TBLErrorCondition.ErrorConditionLevelCode.Node;
            // Windows 0–10 and 10–20 share hour 10, and that shared instant counts as an overlap.
            TBLErrorCondition_DiskSpace loThis = doDisk(loNode, "C:", 0, 10);
            TBLErrorCondition_DiskSpace loOther = doDisk(loNode, "C:", 10, 20);
            loOther.ErrorConditionID = 2;
            Assert.True(ErrorCondition_DiskSpace.Duplicate(new TBLErrorCondition[] { loOther }, loThis));

            // A disabled record is not a duplicate.
            loOther.IsEnable = false;
            Assert.False(ErrorCondition_DiskSpace.Duplicate(new TBLErrorCondition[] { loOther }, loThis));
            loOther.IsEnable = true;
            // A record on another node is not a duplicate.
            loOther.NodeID = "n2";
            Assert.False(ErrorCondition_DiskSpace.Duplicate(new TBLErrorCondition[] { loOther }, loThis));
            // A record is not a duplicate of one carrying the same ErrorConditionID; both are 1
            // here.
            Assert.False(ErrorCondition_DiskSpace.Duplicate(new TBLErrorCondition[] { loThis }, doDisk(loNode, "C:", 0, 10)));

            // Each record differs from loThis in one respect only: a window starting at 11 leaves
            // a gap after hour 10, a different drive, or a different level.
            TBLErrorCondition_DiskSpace[] loNotDuplicates = new TBLErrorCondition_DiskSpace[] { doDisk(loNode, "C:", 11, 20), doDisk(loNode, "D:", 0, 10), doDisk(TBLErrorCondition.ErrorConditionLevelCode.Owner, "C:", 0, 10) };
            foreach (TBLErrorCondition_DiskSpace loNot in loNotDuplicates)
                loNot.ErrorConditionID = 2;
            Assert.False(ErrorCondition_DiskSpace.Duplicate(loNotDuplicates, loThis));
        }

        [Fact]
        public void Duplicate_NodeGroupNeedsAllSelectTags()
        {
            // At node-group level the other record's tags hold both of this record's tags, in
            // another order and with an extra tag, and that still counts as a duplicate.
            TBLErrorCondition_PhysicalMemory loThis = new TBLErrorCondition_PhysicalMemory { ErrorConditionID = 1, ErrorConditionLevel = TBLErrorCondition.ErrorConditionLevelCode.NodeGroup, SelectTags = new string[] { "web", "db" } };
            TBLErrorCondition_PhysicalMemory loOther = new TBLErrorCondition_PhysicalMemory { ErrorConditionID = 2, ErrorConditionLevel = TBLErrorCondition.ErrorConditionLevelCode.NodeGroup, SelectTags = new string[] { "db", "web", "app" } };

            Assert.True(ErrorCondition_PhysicalMemory.Duplicate(new TBLErrorCondition[] { loOther }, loThis));
            // Without "db", not every tag of this record is covered, so it is not a duplicate.
            loOther.SelectTags = new string[] { "web" };
            Assert.False(ErrorCondition_PhysicalMemory.Duplicate(new TBLErrorCondition[] { loOther }, loThis));
        }
    }
}

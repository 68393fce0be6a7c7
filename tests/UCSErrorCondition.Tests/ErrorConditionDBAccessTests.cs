/*
 * Tests ErrorConditionDBAccess and TBLDefineUp against an in-memory SQLite database opened through
 * SqlServerConnection. For each test the database is built new from ErrorConditionSchema.sql and a
 * fixed set of rows. Conditions live in A11T, exceptions in A21T and define numbers in A01T. Each
 * test opens a UCSDBTransactionOwner or a UCSDBConnectOwner on the one connection and calls a
 * read. It then checks which row IDs come back, in what order, and what their encoded strings
 * decode to.
 */
using System;
using System.Data.Common;
using System.IO;
using Xunit;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using SqlServerStandIn;

namespace lorrevia.com.UCS.Tests
{
    public class ErrorConditionDBAccessTests : IDisposable
    {
        private SqlServerConnection m_Connection;

        public ErrorConditionDBAccessTests()
        {
            // ":memory:" keeps the database only while this connection stays open, so every table
            // and row lasts for one test and is gone at Dispose.
            m_Connection = new SqlServerConnection("Data Source=:memory:");
            m_Connection.Open();
            // The schema file is read from the test output folder; if it is not there,
            // File.ReadAllText throws and every test fails here.
            doExecute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ErrorConditionSchema.sql")));
            // DiskSpace (type 8): DriveName, FreeMinBytes, FreeMinPercent
            doInsert("A11", 1, "n1", "1", 8, null, "C:,1000,-1");
            // Rows 2, 5 and 7 have an empty node ID and tags, so they are group rows. The tests
            // show that a node takes one only when it carries every listed tag.
            doInsert("A11", 2, "", "1", 8, "web", ",2000,-1");
            // Row 3 has an empty node ID and no tags, which makes it the owner row of this type;
            // only the owner read returns it.
            doInsert("A11", 3, "", "1", 8, null, ",3000,-1");
            doInsert("A11", 4, "n2", "1", 8, null, "C:,4000,-1");
            doInsert("A11", 5, "", "1", 8, "db", ",5000,-1");
            // Row 6 belongs to n1 but is disabled, so no read returns it.
            doInsert("A11", 6, "n1", "0", 8, null, "D:,6000,-1");
            doInsert("A11", 7, "", "1", 8, "web,linux", "D:,7000,-1");
            // Ping (type 11): ConditionType, EndpointString, ResponseMilliSeconds
            doInsert("A11", 8, "n1", "1", 11, null, "200,host1,500");
            // Row 9's node ID holds a quote, which doInsert doubles so that the SQL literal stays
            // whole.
            doInsert("A11", 9, "o'brien", "1", 8, null, "E:,9000,-1");
            // EventLog except (type 1), TextLog except (type 2)
            doInsert("A21", 1, "n1", "1", 1, null, "Application,0,1,,0,-1,disk,0");
            // Row 2 of A21T is an owner text log exception; row 3 is a group one that needs the db
            // tag.
            doInsert("A21", 2, "", "1", 2, null, "^/var/log$,0,,0,,0,ignore me,0");
            doInsert("A21", 3, "", "1", 2, "db", ",0,,0,,0,other,0");
            // The A01T columns are node ID, condition define number and exception define number.
            // n1 gets 11 and 12; the empty-ID owner row gets 21 and 22.
            doExecute("Insert Into A01T Values ('n1', 11, 12); Insert Into A01T Values ('', 21, 22);");
        }

        public void Dispose()
        {
            m_Connection.Dispose();
        }

        /// <summary>
        /// Runs SQL on the bare connection. Every call comes while no UCSDBTransactionOwner is
        /// open, because Microsoft.Data.Sqlite refuses a command that lacks the connection's
        /// pending transaction.
        /// </summary>
        private void doExecute(string inSQL)
        {
            using (DbCommand loCommand = m_Connection.CreateCommand())
            {
                loCommand.CommandText = inSQL;
                loCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes one A11T or A21T row in the table's eight columns: ID, node ID, enable flag,
        /// type, a fixed 2000-01-01 to 9999-12-31 window, tags (or SQL null), then the type's own
        /// values. For example, ("A11", 2, "", "1", 8, "web", ",2000,-1") inserts (2, '', '1', 8,
        /// ..., 'web', ',2000,-1').
        /// </summary>
        private void doInsert(string inPrefix, int inID, string inNodeID, string inEnable, int inType, string inSelectTags, string inValues)
        {
            doExecute(string.Format(
                "Insert Into {0}T Values ({1}, '{2}', '{3}', {4}, '2000-01-01 00:00:00', '9999-12-31 00:00:00', {5}, '{6}')",
                inPrefix, inID, inNodeID.Replace("'", "''"), inEnable, inType, inSelectTags == null ? "null" : "'" + inSelectTags + "'", inValues));
        }

        /// <summary>
        /// With no arguments, params gives an empty tag array, so such a node satisfies no group
        /// row.
        /// </summary>
        private static TBLNode doNode(params string[] inSelectTags)
        {
            return new TBLNode { SelectTags = inSelectTags };
        }

        /// <summary>
        /// Decodes every string as a disk space condition, which holds here because only DiskSpace
        /// lists are passed in. It keeps their order, so Equal checks order as well as membership.
        /// </summary>
        private static int[] doIDs(string[] inEncodeStrings)
        {
            return Array.ConvertAll(inEncodeStrings, s => new TBLErrorCondition_DiskSpace(s).ErrorConditionID);
        }

        [Fact]
        public void GetErrorConditions_Node_TakesOwnAndMatchingGroupRows_SortedAndEncoded()
        {
            using (UCSDBTransactionOwner loOwner = new UCSDBTransactionOwner(m_Connection))
            {
                int loDefineNumber;
                string[] loEventLog, loTextLog, loCPUBusy, loCustom, loDiskBusy, loDiskSpace, loPhysicalMemory, loVirtualMemory;

                ErrorConditionDBAccess.GetErrorConditions(loOwner, "n1", doNode("web", "linux"), out loDefineNumber,
                    out loEventLog, out loTextLog, out loCPUBusy, out loCustom, out loDiskBusy, out loDiskSpace, out loPhysicalMemory, out loVirtualMemory);

                // node row first, then the groups the node belongs to (keyed before unkeyed); not n2's, the disabled one, "db" or the owner's
                Assert.Equal(new int[] { 1, 7, 2 }, doIDs(loDiskSpace));
                Assert.Equal(11, loDefineNumber);
                // There are no EventLog condition rows, so the result is an empty array;
                // Assert.Empty would throw on null.
                Assert.Empty(loEventLog);

                // A11T's eight columns hold no level, so the Node level checked below is set by
                // the read from the row's own node ID.
                TBLErrorCondition_DiskSpace loNodeRow = new TBLErrorCondition_DiskSpace(loDiskSpace[0]);
                Assert.Equal(TBLErrorCondition.ErrorConditionLevelCode.Node, loNodeRow.ErrorConditionLevel);
                // The values "C:,1000,-1" become DriveName C: and FreeMinBytes 1000.
                Assert.Equal("C:", loNodeRow.DriveName);
                Assert.Equal(1000, loNodeRow.FreeMinBytes);
                // The stored "web,linux" comes back as a two-tag array.
                Assert.Equal(new string[] { "web", "linux" }, new TBLErrorCondition_DiskSpace(loDiskSpace[1]).SelectTags);
                Assert.Equal(TBLErrorCondition.ErrorConditionLevelCode.NodeGroup, new TBLErrorCondition_DiskSpace(loDiskSpace[2]).ErrorConditionLevel);

                // a node with only the "web" tag does not take the "web,linux" group; an unknown node has define number 0
                ErrorConditionDBAccess.GetErrorConditions(loOwner, "n9", doNode("web"), out loDefineNumber,
                    out loEventLog, out loTextLog, out loCPUBusy, out loCustom, out loDiskBusy, out loDiskSpace, out loPhysicalMemory, out loVirtualMemory);
                Assert.Equal(new int[] { 2 }, doIDs(loDiskSpace));
                Assert.Equal(0, loDefineNumber);
                // Commit ends the transaction before Dispose. These reads changed nothing, so the
                // result matches the uncommitted disposal in the other tests.
                loOwner.Commit();
            }
        }

        [Fact]
        public void GetErrorConditions_Owner_TakesOnlyOwnerRows()
        {
            using (UCSDBTransactionOwner loOwner = new UCSDBTransactionOwner(m_Connection))
            {
                int loDefineNumber;
                string[] loEventLog, loTextLog, loCPUBusy, loCustom, loDiskBusy, loDiskSpace, loPhysicalMemory, loVirtualMemory;

                // An empty node ID with an untagged node is the owner read. Only row 3 qualifies,
                // because group rows need tags and node rows carry another ID.
                ErrorConditionDBAccess.GetErrorConditions(loOwner, "", doNode(), out loDefineNumber,
                    out loEventLog, out loTextLog, out loCPUBusy, out loCustom, out loDiskBusy, out loDiskSpace, out loPhysicalMemory, out loVirtualMemory);

                Assert.Equal(new int[] { 3 }, doIDs(loDiskSpace));
                Assert.Equal(TBLErrorCondition.ErrorConditionLevelCode.Owner, new TBLErrorCondition_DiskSpace(loDiskSpace[0]).ErrorConditionLevel);
                // 21 is the condition define number of A01T's empty-ID row.
                Assert.Equal(21, loDefineNumber);
            }
        }

        [Fact]
        public void GetErrorConditions_Typed_MakesEachRowIntoItsSubclass()
        {
            using (UCSDBTransactionOwner loOwner = new UCSDBTransactionOwner(m_Connection))
            {
                TBLErrorCondition_EventLog[] loEventLog;
                TBLErrorCondition_TextLog[] loTextLog;
                TBLErrorCondition_CPUBusy[] loCPUBusy;
                TBLErrorCondition_Custom[] loCustom;
                TBLErrorCondition_DiskBusy[] loDiskBusy;
                TBLErrorCondition_DiskSpace[] loDiskSpace;
                TBLErrorCondition_PhysicalMemory[] loPhysicalMemory;
                TBLErrorCondition_VirtualMemory[] loVirtualMemory;
                TBLErrorCondition_Ping[] loPing;
                TBLErrorCondition_Http[] loHttp;
                TBLErrorCondition_TCPPort[] loTCPPort;
                TBLErrorCondition_Process[] loProcess;
                TBLErrorCondition_DBSpace[] loDBSpace;

                // The typed overload returns decoded objects, one array per type. It includes
                // Ping, Http, TCPPort, Process and DBSpace, which the string overload lacks, and
                // it has no define-number output.
                ErrorConditionDBAccess.GetErrorConditions(loOwner, "n1", doNode("web"),
                    out loEventLog, out loTextLog, out loCPUBusy, out loCustom, out loDiskBusy, out loDiskSpace, out loPhysicalMemory,
                    out loVirtualMemory, out loPing, out loHttp, out loTCPPort, out loProcess, out loDBSpace);

                // n1 tagged with web alone takes rows 1 and 2; row 7 needs linux as well.
                Assert.Equal(2, loDiskSpace.Length);
                TBLErrorCondition_Ping loPingRow = Assert.Single(loPing);
                Assert.Equal(TBLErrorCondition_Ping.ConditionTypeCode._200_ForDisplay, loPingRow.ConditionType);
                Assert.Equal("host1", loPingRow.EndpointString);
                Assert.Equal(500, loPingRow.ResponseMilliSeconds);
                // A type with no rows gives an empty array, not null.
                Assert.Empty(loHttp);
            }
        }

        [Fact]
        public void GetErrorConditions_Less011900_SortsDescAndCutsGroupRowsBesideAnUnkeyedOwnerRow()
        {
            // Replaces the seeded conditions with four disk space rows: three group rows tagged
            // web, of which only row 1 is keyed by C:, and an untagged owner row 4.
            doExecute("Delete From A11T");
            doInsert("A11", 1, "", "1", 8, "web", "C:,1000,-1");
            doInsert("A11", 2, "", "1", 8, "web", ",2000,-1");
            doInsert("A11", 3, "", "1", 8, "web", ",3000,-1");
            doInsert("A11", 4, "", "1", 8, null, ",4000,-1");
            // Sets A11005 to 2001 on row 2, so rows 2 and 3 no longer tie. The expected order puts
            // row 3, still at 2000, first.
            doExecute("Update A11T Set A11005 = '2001-01-01 00:00:00' Where A11003 = 2");
            using (UCSDBTransactionOwner loOwner = new UCSDBTransactionOwner(m_Connection))
            {
                int loDefineNumber;
                string[] loEventLog, loTextLog, loCPUBusy, loCustom, loDiskBusy, loDiskSpace, loPhysicalMemory, loVirtualMemory;

                ErrorConditionDBAccess.GetErrorConditions_Less011900(loOwner, "n1", doNode("web"), out loDefineNumber,
                    out loEventLog, out loTextLog, out loCPUBusy, out loCustom, out loDiskBusy, out loDiskSpace, out loPhysicalMemory, out loVirtualMemory);
                // keyed first; unkeyed rows with the earlier start first (Compare would put 2 before 3)
                Assert.Equal(new int[] { 1, 3, 2 }, doIDs(loDiskSpace));
                Assert.Equal(11, loDefineNumber);

                // Decoded copies of the three group rows, in the order 1, 3, 2, kept to merge with
                // the owner's result.
                TBLErrorCondition_DiskSpace[] loNodeRows = Array.ConvertAll(loDiskSpace, s => new TBLErrorCondition_DiskSpace(s));
                ErrorConditionDBAccess.GetErrorConditions_Less011900(loOwner, "", doNode(), out loDefineNumber,
                    out loEventLog, out loTextLog, out loCPUBusy, out loCustom, out loDiskBusy, out loDiskSpace, out loPhysicalMemory, out loVirtualMemory);
                TBLErrorCondition_DiskSpace loOwnerRow = new TBLErrorCondition_DiskSpace(Assert.Single(loDiskSpace));

                // group rows beside an unkeyed owner row give way to the owner's rows; a node row keeps them all
                TBLErrorCondition_DiskSpace[] loMerged = new TBLErrorCondition_DiskSpace[] { loNodeRows[0], loNodeRows[1], loOwnerRow };
                // Rows 1 and 3 are NodeGroup and row 4 is an unkeyed Owner row, so the result
                // holds row 4 alone.
                Assert.Equal(new TBLErrorCondition_DiskSpace[] { loOwnerRow }, ErrorConditionDBAccess.GetTBLErrorConditions_Less011900(loMerged));
                // loNodeRows[0] is the object stored in loMerged[0], so this also changes the
                // merged array's first element.
                loNodeRows[0].ErrorConditionLevel = TBLErrorCondition.ErrorConditionLevelCode.Node;
                // Same, not Equal: once a Node row is present, the method hands back the very
                // array it was given.
                Assert.Same(loMerged, ErrorConditionDBAccess.GetTBLErrorConditions_Less011900(loMerged));
            }
        }

        [Fact]
        public void GetErrorExcepts_BothOverloads_TakeNodeAndGroupRows()
        {
            using (UCSDBTransactionOwner loOwner = new UCSDBTransactionOwner(m_Connection))
            {
                int loDefineNumber;
                string[] loEventLog, loTextLog;
                TBLErrorExcept_EventLog[] loTBLEventLog;
                TBLErrorExcept_TextLog[] loTBLTextLog;

                // n1 tagged db takes EventLog row 1, its own, and TextLog row 3, the db group row;
                // the owner TextLog row 2 is left out.
                ErrorConditionDBAccess.GetErrorExcepts(loOwner, "n1", doNode("db"), out loTBLEventLog, out loTBLTextLog);
                TBLErrorExcept_EventLog loEventLogRow = Assert.Single(loTBLEventLog);
                Assert.Equal("Application", loEventLogRow.LogNamePattern);
                Assert.Equal(EventLogTypeCode.Error, loEventLogRow.EntryType);
                Assert.Equal("n1", loEventLogRow.NodeID);
                Assert.Equal("other", Assert.Single(loTBLTextLog).TextPattern);

                // Without the db tag, n1 keeps only its EventLog row, and 12 is n1's exception
                // define number in A01T.
                ErrorConditionDBAccess.GetErrorExcepts(loOwner, "n1", doNode(), out loDefineNumber, out loEventLog, out loTextLog);
                Assert.Single(loEventLog);
                Assert.Empty(loTextLog);
                Assert.Equal(12, loDefineNumber);

                // The owner read takes the untagged TextLog row 2, whose first value is the folder
                // pattern.
                ErrorConditionDBAccess.GetErrorExcepts(loOwner, "", doNode(), out loDefineNumber, out loEventLog, out loTextLog);
                Assert.Empty(loEventLog);
                Assert.Equal("^/var/log$", new TBLErrorExcept_TextLog(Assert.Single(loTextLog)).FolderPathPattern);
                Assert.Equal(22, loDefineNumber);
            }
        }

        [Fact]
        public void GetDefineNumbers_ZeroWhereRowMissing()
        {
            int loNodeCondition, loNodeExcept, loOwnerCondition, loOwnerExcept;

            // A UCSDBConnectOwner never sets Transaction, so its commands run with none. The four
            // outputs are n1's condition and exception numbers, then the owner row's.
            ErrorConditionDBAccess.GetDefineNumbers(new UCSDBConnectOwner(m_Connection), "n1", out loNodeCondition, out loNodeExcept, out loOwnerCondition, out loOwnerExcept);
            Assert.Equal(new int[] { 11, 12, 21, 22 }, new int[] { loNodeCondition, loNodeExcept, loOwnerCondition, loOwnerExcept });

            // With no A01T rows at all, each output falls to 0.
            doExecute("Delete From A01T");
            ErrorConditionDBAccess.GetDefineNumbers(new UCSDBConnectOwner(m_Connection), "n1", out loNodeCondition, out loNodeExcept, out loOwnerCondition, out loOwnerExcept);
            Assert.Equal(new int[] { 0, 0, 0, 0 }, new int[] { loNodeCondition, loNodeExcept, loOwnerCondition, loOwnerExcept });
        }

        [Fact]
        public void TransactionOwner_DisposeRollsBackWhatWasNotCommitted()
        {
            using (UCSDBTransactionOwner loOwner = new UCSDBTransactionOwner(m_Connection))
            {
                // Deletes n1's A01T row through the owner; a read through that same owner then
                // finds no row.
                using (DbCommand loCommand = loOwner.CreateCommand("Delete From A01T Where A01001 = 'n1'"))
                    loCommand.ExecuteNonQuery();
                Assert.Null(TBLDefineUp.GetTBLDefineUp(loOwner, "n1"));
            }
            // After Dispose without Commit, the delete is undone, and a new UCSDBConnectOwner
            // reads 11 again.
            Assert.Equal(11, TBLDefineUp.GetTBLDefineUp(new UCSDBConnectOwner(m_Connection), "n1").DefineNumber_ErrorCondition);
        }

        [Fact]
        public void GetErrorConditions_NodeIDWithQuote_FindsOnlyThatNode()
        {
            // Gives o'brien a define row, with the quote doubled for the SQL literal.
            doExecute("Insert Into A01T Values ('o''brien', 31, 32)");
            using (UCSDBTransactionOwner loOwner = new UCSDBTransactionOwner(m_Connection))
            {
                int loDefineNumber;
                string[] loEventLog, loTextLog, loCPUBusy, loCustom, loDiskBusy, loDiskSpace, loPhysicalMemory, loVirtualMemory;

                ErrorConditionDBAccess.GetErrorConditions(loOwner, "o'brien", doNode(), out loDefineNumber,
                    out loEventLog, out loTextLog, out loCPUBusy, out loCustom, out loDiskBusy, out loDiskSpace, out loPhysicalMemory, out loVirtualMemory);

                // Only row 9 comes back: the quoted ID matches exactly and picks up neither n1's
                // rows nor the owner's.
                Assert.Equal(new int[] { 9 }, doIDs(loDiskSpace));
                Assert.Equal("o'brien", new TBLErrorCondition_DiskSpace(loDiskSpace[0]).NodeID);
                Assert.Equal(31, loDefineNumber);
            }
        }
    }
}

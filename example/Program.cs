/*
 * Runs a disk-space check end to end on an in-memory database. It loads the schema and the
 * caller's insert script. Then, inside one transaction owner, it fetches error conditions and
 * exceptions for the given node and for the owner (empty node ID), hands each set to INIDefineUp
 * and commits. A sample built from the last three arguments is then matched against node
 * conditions first and owner conditions second. The chosen condition is printed with its good or
 * error verdict.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using SqlServerStandIn;

namespace lorrevia.com.UCS.Example
{
    // From the database to a judged disk-space sample, on the SQL Server stand-in.
    // Arguments: inserts.sql nodeID selectTags(comma-separated) drive freeBytes freePercent
    public class Program
    {
        public static int Main(string[] inArgs)
        {
            // Exactly six arguments are needed; any other count prints the usage and exits with 2,
            // while every run that gets past here exits with 0.
            if (inArgs.Length != 6)
            {
                Console.Error.WriteLine("usage: inserts.sql nodeID selectTags drive freeBytes freePercent");
                return 2;
            }

            string loNodeID = inArgs[1];
            // Empty entries are dropped, so "a,,b" gives {"a","b"} and an empty argument gives no
            // tags at all.
            TBLNode loTBLNode = new TBLNode { SelectTags = inArgs[2].Split(',', StringSplitOptions.RemoveEmptyEntries) };

            // Sets the INI folder to a fixed folder under the system temp path before any of the
            // INIDefineUp calls below.
            UCSEnvironments.BRGEnvironments.INIFileFolderPath = Path.Combine(Path.GetTempPath(), "UCSErrorCondition.Example");
            INIDefineUp.Reload();
            INIDefineUp.Delete();

            using (SqlServerConnection loConnection = new SqlServerConnection("Data Source=:memory:"))
            {
                loConnection.Open();
                // The schema script from the program folder runs before the script named by the
                // first argument, so that second script can use the tables it creates.
                doExecute(loConnection, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ErrorConditionSchema.sql")));
                doExecute(loConnection, File.ReadAllText(inArgs[0]));

                using (UCSDBTransactionOwner loOwner = new UCSDBTransactionOwner(loConnection))
                {
                    // C# evaluates arguments left to right, so the node's conditions are fetched
                    // and saved before the owner's; the printed numbers are the counts each call
                    // returns.
                    Console.WriteLine("conditions fetched: node {0}, owner {1}",
                        doSaveErrorConditions(loOwner, loNodeID, loTBLNode), doSaveErrorConditions(loOwner, "", loTBLNode));
                    doSaveErrorExcepts(loOwner, loNodeID, loTBLNode);
                    doSaveErrorExcepts(loOwner, "", loTBLNode);
                    // Commit is reached only when all four fetch-and-save calls returned without
                    // throwing.
                    loOwner.Commit();
                }
            }

            // Invariant culture makes "12.5" parse the same under any locale; a malformed number
            // throws FormatException and ends the run.
            MNTDiskSpace loSample = new MNTDiskSpace
            {
                DriveName = inArgs[3],
                FreeSpaceBytes_Average = long.Parse(inArgs[4], CultureInfo.InvariantCulture),
                FreeSpacePercent_Average = double.Parse(inArgs[5], CultureInfo.InvariantCulture),
            };
            UTCDateTime loNow = new UTCDateTime(DateTime.UtcNow);
            // The ?? falls back to the owner's conditions only when no node condition is returned
            // for this sample and time.
            TBLErrorCondition_DiskSpace loCondition =
                ErrorCondition_DiskSpace.GetErrorCondition(INIDefineUp.TBLErrorConditions_Node_DiskSpace, loNow, loSample)
                ?? ErrorCondition_DiskSpace.GetErrorCondition(INIDefineUp.TBLErrorConditions_Owner_DiskSpace, loNow, loSample);

            if (loCondition == null)
            {
                Console.WriteLine("no condition applies to drive {0}", loSample.DriveName);
                return 0;
            }
            Console.WriteLine("condition {0} ({1}): drive '{2}', free bytes min {3}, free percent min {4}",
                loCondition.ErrorConditionID, loCondition.ErrorConditionLevel, loCondition.DriveName, loCondition.FreeMinBytes, loCondition.FreeMinPercent);
            Console.WriteLine(ErrorCondition_DiskSpace.CheckErrorConditionIsGood(loCondition, loSample) ? "good" : "error");
            return 0;
        }

        private static void doExecute(DbConnection inConnection, string inSQL)
        {
            using (DbCommand loCommand = inConnection.CreateCommand())
            {
                loCommand.CommandText = inSQL;
                loCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns how many condition strings were fetched, summed over the eight type arrays; an
        /// empty node ID selects the owner's save, any other the node's.
        /// </summary>
        private static int doSaveErrorConditions(UCSDBTransactionOwner inOwner, string inNodeID, TBLNode inTBLNode)
        {
            int loDefineNumber;
            string[] loEventLog, loTextLog, loCPUBusy, loCustom, loDiskBusy, loDiskSpace, loPhysicalMemory, loVirtualMemory;

            ErrorConditionDBAccess.GetErrorConditions(inOwner, inNodeID, inTBLNode, out loDefineNumber,
                out loEventLog, out loTextLog, out loCPUBusy, out loCustom, out loDiskBusy, out loDiskSpace, out loPhysicalMemory, out loVirtualMemory);
            if (inNodeID.Length != 0)
                INIDefineUp.Save_ErrorCondition_Node(loDefineNumber, loEventLog, loTextLog, loCPUBusy, loCustom, loDiskBusy, loDiskSpace, loPhysicalMemory, loVirtualMemory);
            else
                INIDefineUp.Save_ErrorCondition_Owner(loDefineNumber, loEventLog, loTextLog, loCPUBusy, loCustom, loDiskBusy, loDiskSpace, loPhysicalMemory, loVirtualMemory);
            return loEventLog.Length + loTextLog.Length + loCPUBusy.Length + loCustom.Length + loDiskBusy.Length + loDiskSpace.Length + loPhysicalMemory.Length + loVirtualMemory.Length;
        }

        /// <summary>
        /// Same node-or-owner choice as doSaveErrorConditions, but for exceptions, which come only
        /// as event-log and text-log arrays.
        /// </summary>
        private static void doSaveErrorExcepts(UCSDBTransactionOwner inOwner, string inNodeID, TBLNode inTBLNode)
        {
            int loDefineNumber;
            string[] loEventLog, loTextLog;

            ErrorConditionDBAccess.GetErrorExcepts(inOwner, inNodeID, inTBLNode, out loDefineNumber, out loEventLog, out loTextLog);
            if (inNodeID.Length != 0)
                INIDefineUp.Save_ErrorExcept_Node(loDefineNumber, loEventLog, loTextLog);
            else
                INIDefineUp.Save_ErrorExcept_Owner(loDefineNumber, loEventLog, loTextLog);
        }
    }
}

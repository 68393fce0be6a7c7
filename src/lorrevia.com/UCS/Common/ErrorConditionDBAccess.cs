/*
 * Reads the error-condition and error-exception definitions that apply to one node, or to the
 * owner when the node ID is empty, and returns them either as typed row arrays or as sorted arrays
 * of encoded strings. The typed GetErrorConditions and GetErrorExcepts overloads build a SQL
 * query, keep rows whose node-group tags match the given node, and split them into one list per
 * kind. The string overloads call the typed ones, sort each kind, and encode every row. Alongside
 * the strings they return a define number read from TBLDefineUp, or 0 when no such row exists. The
 * _Less011900 path adds a filtering step for three kinds and sorts those three in descending order
 * instead.
 */
using System;
using lorrevia.com.UCS.Central;
using System.Collections.Generic;

namespace lorrevia.com.UCS.Common
{
	/// <summary>
	/// Static lookups with no fields; each public method reads through the connection or
	/// transaction owner passed in, so callers choose which database session and transaction the
	/// queries run in.
	/// </summary>
	public class ErrorConditionDBAccess
	{
		#region ErrorCondition

		/// <summary>
		/// Fetches two pairs of define numbers in one call: the node's pair, looked up by inNodeID,
		/// and the owner's pair, looked up with an empty ID. Each pair becomes 0 and 0 when
		/// GetTBLDefineUp returns null, so callers can compare numbers without null checks. Unlike
		/// the other lookups here, it runs on a UCSDBConnectOwner rather than a transaction owner.
		/// </summary>
		public static void GetDefineNumbers(
			UCSDBConnectOwner inUCSDBConnectOwner, string inNodeID,
			out int outDefineNumber_Node_ErrorCondition, out int outDefineNumber_Node_ErrorExcept,
			out int outDefineNumber_Owner_ErrorCondition, out int outDefineNumber_Owner_ErrorExcept
		)
		{
			TBLDefineUp loTBLDefineUp;

			// If inNodeID is itself empty, both lookups use the same key, and the node and owner
			// pairs come out equal.
			loTBLDefineUp = TBLDefineUp.GetTBLDefineUp(inUCSDBConnectOwner, inNodeID);
			if (loTBLDefineUp == null) {
				outDefineNumber_Node_ErrorCondition = 0;
				outDefineNumber_Node_ErrorExcept = 0;
			} else {
				outDefineNumber_Node_ErrorCondition = loTBLDefineUp.DefineNumber_ErrorCondition;
				outDefineNumber_Node_ErrorExcept = loTBLDefineUp.DefineNumber_ErrorExcept;
			}

			// The empty string selects the owner-level row, matching the empty-ID convention of
			// the queries below.
			loTBLDefineUp = TBLDefineUp.GetTBLDefineUp(inUCSDBConnectOwner, string.Empty);
			if (loTBLDefineUp == null) {
				outDefineNumber_Owner_ErrorCondition = 0;
				outDefineNumber_Owner_ErrorExcept = 0;
			} else {
				outDefineNumber_Owner_ErrorCondition = loTBLDefineUp.DefineNumber_ErrorCondition;
				outDefineNumber_Owner_ErrorExcept = loTBLDefineUp.DefineNumber_ErrorExcept;
			}
		}

		/// <summary>
		/// Returns the applicable conditions of eight kinds as encoded strings, each array sorted
		/// with its kind's Compare, plus the node's error-condition define number. The Ping, Http,
		/// TCPPort, Process and DBSpace arrays are fetched by the typed overload but are not
		/// returned by this one. A kind with no rows yields a zero-length array, never null.
		/// </summary>
		public static void GetErrorConditions(
			UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, TBLNode inTBLNode,
			out int outDefineNumber,
			out string[] outErrorConditionStrings_EventLog,
			out string[] outErrorConditionStrings_TextLog,
			out string[] outErrorConditionStrings_CPUBusy,
			out string[] outErrorConditionStrings_Custom,
			out string[] outErrorConditionStrings_DiskBusy,
			out string[] outErrorConditionStrings_DiskSpace,
			out string[] outErrorConditionStrings_PhysicalMemory,
			out string[] outErrorConditionStrings_VirtualMemory
		)
		{
			TBLErrorCondition_EventLog[] loTBLErrorConditions_EventLog;
			TBLErrorCondition_TextLog[] loTBLErrorConditions_TextLog;
			TBLErrorCondition_CPUBusy[] loTBLErrorConditions_CPUBusy;
			TBLErrorCondition_Custom[] loTBLErrorConditions_Custom;
			TBLErrorCondition_DiskBusy[] loTBLErrorConditions_DiskBusy;
			TBLErrorCondition_DiskSpace[] loTBLErrorConditions_DiskSpace;
			TBLErrorCondition_PhysicalMemory[] loTBLErrorConditions_PhysicalMemory;
			TBLErrorCondition_VirtualMemory[] loTBLErrorConditions_VirtualMemory;
			TBLErrorCondition_Ping[] loTBLErrorConditions_Ping;
			TBLErrorCondition_Http[] loTBLErrorConditions_Http;
			TBLErrorCondition_TCPPort[] loTBLErrorConditions_TCPPort;
			TBLErrorCondition_Process[] loTBLErrorConditions_Process;
			TBLErrorCondition_DBSpace[] loTBLErrorConditions_DBSpace;

			GetErrorConditions(
				inUCSDBTransactionOwner, inNodeID, inTBLNode,
				out loTBLErrorConditions_EventLog,
				out loTBLErrorConditions_TextLog,
				out loTBLErrorConditions_CPUBusy,
				out loTBLErrorConditions_Custom,
				out loTBLErrorConditions_DiskBusy,
				out loTBLErrorConditions_DiskSpace,
				out loTBLErrorConditions_PhysicalMemory,
				out loTBLErrorConditions_VirtualMemory, 
				out loTBLErrorConditions_Ping, out loTBLErrorConditions_Http, out loTBLErrorConditions_TCPPort, out loTBLErrorConditions_Process, out loTBLErrorConditions_DBSpace
			);

			// Sorting happens here, not in the query, so the order depends only on each kind's
			// Compare and not on the row order the database returns.
			Array.Sort(loTBLErrorConditions_EventLog, ErrorCondition_EventLog.Compare);
			Array.Sort(loTBLErrorConditions_TextLog, ErrorCondition_TextLog.Compare);
			Array.Sort(loTBLErrorConditions_CPUBusy, ErrorCondition_CPUBusy.Compare);
			Array.Sort(loTBLErrorConditions_Custom, ErrorCondition_Custom.Compare);
			Array.Sort(loTBLErrorConditions_DiskBusy, ErrorCondition_DiskBusy.Compare);
			Array.Sort(loTBLErrorConditions_DiskSpace, ErrorCondition_DiskSpace.Compare);
			Array.Sort(loTBLErrorConditions_PhysicalMemory, ErrorCondition_PhysicalMemory.Compare);
			Array.Sort(loTBLErrorConditions_VirtualMemory, ErrorCondition_VirtualMemory.Compare);

			// Encoding must follow the sort because each string array keeps the element order of
			// its typed array.
			outErrorConditionStrings_EventLog = doGetErrorConditionStrings(loTBLErrorConditions_EventLog);
			outErrorConditionStrings_TextLog = doGetErrorConditionStrings(loTBLErrorConditions_TextLog);
			outErrorConditionStrings_CPUBusy = doGetErrorConditionStrings(loTBLErrorConditions_CPUBusy);
			outErrorConditionStrings_Custom = doGetErrorConditionStrings(loTBLErrorConditions_Custom);
			outErrorConditionStrings_DiskBusy = doGetErrorConditionStrings(loTBLErrorConditions_DiskBusy);
			outErrorConditionStrings_DiskSpace = doGetErrorConditionStrings(loTBLErrorConditions_DiskSpace);
			outErrorConditionStrings_PhysicalMemory = doGetErrorConditionStrings(loTBLErrorConditions_PhysicalMemory);
			outErrorConditionStrings_VirtualMemory = doGetErrorConditionStrings(loTBLErrorConditions_VirtualMemory);

			TBLDefineUp loTBLDefineUp;

			// Read after the conditions, inside the same transaction; a missing row yields 0.
			loTBLDefineUp = TBLDefineUp.GetTBLDefineUp(inUCSDBTransactionOwner, inNodeID);
			if (loTBLDefineUp == null) {
				outDefineNumber = 0;
			} else {
				outDefineNumber = loTBLDefineUp.DefineNumber_ErrorCondition;
			}
		}

		/// <summary>
		/// Maps each row to its EncodeString, index for index; a zero-length input gives a
		/// zero-length array. Array covariance lets each typed array above be passed as
		/// TBLErrorCondition[].
		/// </summary>
		private static string[] doGetErrorConditionStrings(TBLErrorCondition[] inTBLErrorConditions)
		{
			int i;
			string[] loResults;

			loResults = new string[inTBLErrorConditions.Length];
			for (i = 0;  i < inTBLErrorConditions.Length;  i++) {
				loResults[i] = inTBLErrorConditions[i].EncodeString;
			}
			return loResults;
		}

		/// <summary>
		/// Runs one query over A11T and places each returned row in one of thirteen lists by its
		/// ErrorConditionType, keeping each list in the order the rows arrive. A NodeGroup-level
		/// row is kept only if inTBLNode.MatchSelectTag accepts its SelectTags; rows of any other
		/// level are kept regardless. Because the || short-circuits, inTBLNode is touched only when
		/// a NodeGroup row comes back. inNodeID must not be null, since its Length is read.
		/// </summary>
		public static void GetErrorConditions(
			UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, TBLNode inTBLNode,
			out TBLErrorCondition_EventLog[] outTBLErrorConditions_EventLog,
			out TBLErrorCondition_TextLog[] outTBLErrorConditions_TextLog,
			out TBLErrorCondition_CPUBusy[] outTBLErrorConditions_CPUBusy,
			out TBLErrorCondition_Custom[] outTBLErrorConditions_Custom,
			out TBLErrorCondition_DiskBusy[] outTBLErrorConditions_DiskBusy,
			out TBLErrorCondition_DiskSpace[] outTBLErrorConditions_DiskSpace,
			out TBLErrorCondition_PhysicalMemory[] outTBLErrorConditions_PhysicalMemory,
			out TBLErrorCondition_VirtualMemory[] outTBLErrorConditions_VirtualMemory,
			out TBLErrorCondition_Ping[] outTBLErrorConditions_Ping,
			out TBLErrorCondition_Http[] outTBLErrorConditions_Http,
			out TBLErrorCondition_TCPPort[] outTBLErrorConditions_TCPPort,
			out TBLErrorCondition_Process[] outTBLErrorConditions_Process,
			out TBLErrorCondition_DBSpace[] outTBLErrorConditions_DBSpace
		)
		{
			List<TBLErrorCondition_EventLog> loErrorConditions_EventLog;
			List<TBLErrorCondition_TextLog> loErrorConditions_TextLog;
			List<TBLErrorCondition_CPUBusy> loErrorConditions_CPUBusy;
			List<TBLErrorCondition_Custom> loErrorConditions_Custom;
			List<TBLErrorCondition_DiskBusy> loErrorConditions_DiskBusy;
			List<TBLErrorCondition_DiskSpace> loErrorConditions_DiskSpace;
			List<TBLErrorCondition_PhysicalMemory> loErrorConditions_PhysicalMemory;
			List<TBLErrorCondition_VirtualMemory> loErrorConditions_VirtualMemory;
			List<TBLErrorCondition_Ping> loErrorConditions_Ping;
			List<TBLErrorCondition_Http> loErrorConditions_Http;
			List<TBLErrorCondition_TCPPort> loErrorConditions_TCPPort;
			List<TBLErrorCondition_Process> loErrorConditions_Process;
			List<TBLErrorCondition_DBSpace> loErrorConditions_DBSpace;
			string loSQL;

			//レコードが多いときは、処理時間が長くなるので、TABLOCKXを使用している。
			loErrorConditions_EventLog = new List<TBLErrorCondition_EventLog>();
			// The lists start empty so that a kind with no matching rows still ends as a
			// zero-length array.
			loErrorConditions_TextLog = new List<TBLErrorCondition_TextLog>();
			loErrorConditions_CPUBusy = new List<TBLErrorCondition_CPUBusy>();
			loErrorConditions_Custom = new List<TBLErrorCondition_Custom>();
			loErrorConditions_DiskBusy = new List<TBLErrorCondition_DiskBusy>();
			loErrorConditions_DiskSpace = new List<TBLErrorCondition_DiskSpace>();
			loErrorConditions_PhysicalMemory = new List<TBLErrorCondition_PhysicalMemory>();
			loErrorConditions_VirtualMemory = new List<TBLErrorCondition_VirtualMemory>();
			loErrorConditions_Ping = new List<TBLErrorCondition_Ping>();
			loErrorConditions_Http = new List<TBLErrorCondition_Http>();
			loErrorConditions_TCPPort = new List<TBLErrorCondition_TCPPort>();
			loErrorConditions_Process = new List<TBLErrorCondition_Process>();
			loErrorConditions_DBSpace = new List<TBLErrorCondition_DBSpace>();

			// An empty ID selects only rows with an empty A11001 and a null A11851. A non-empty ID
			// selects rows keyed to that node, plus rows with an empty A11001 and a non-null
			// A11851; any of these that are NodeGroup level then pass through the tag check below.
			// Both forms require A11002 = '1'.
			if (inNodeID.Length == 0) {
				loSQL = "Select * From A11T with (TABLOCKX) Where A11001 = '' and A11851 is null and A11002 = '1'";
			} else {
				// Single quotes in the ID are doubled so that an apostrophe stays inside the
				// quoted SQL literal.
				loSQL = string.Format("Select * From A11T with (TABLOCKX) Where (A11001 = '{0}' or (A11001 = '' and A11851 is not null)) and A11002 = '1'", inNodeID.Replace("'", "''"));
			}

			foreach (TBLErrorCondition loTBLErrorCondition in TBLErrorCondition.GetTBLErrorConditions(loSQL, inUCSDBTransactionOwner)) {
				if (
					loTBLErrorCondition.ErrorConditionLevel != TBLErrorCondition.ErrorConditionLevelCode.NodeGroup
					|| inTBLNode.MatchSelectTag(loTBLErrorCondition.SelectTags)
				) {
					// Three type codes share the TextLog list, and the final else takes every type
					// not matched before it as TBLErrorCondition_DBSpace. Each cast throws
					// InvalidCastException unless GetTBLErrorConditions built the subclass that
					// matches the row's type.
					if (loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.EventLog) {
						loErrorConditions_EventLog.Add((TBLErrorCondition_EventLog)loTBLErrorCondition);
					} else if (
						loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.TextLog
						|| loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.TextLog_NodeManagerStatus
						|| loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.TextLog_UCSTalkStatus
					) {
						loErrorConditions_TextLog.Add((TBLErrorCondition_TextLog)loTBLErrorCondition);
					} else if (loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.CPUBusy) {
						loErrorConditions_CPUBusy.Add((TBLErrorCondition_CPUBusy)loTBLErrorCondition);
					} else if (loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.Custom) {
						loErrorConditions_Custom.Add((TBLErrorCondition_Custom)loTBLErrorCondition);
					} else if (loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.DiskBusy) {
						loErrorConditions_DiskBusy.Add((TBLErrorCondition_DiskBusy)loTBLErrorCondition);
					} else if (loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.DiskSpace) {
						loErrorConditions_DiskSpace.Add((TBLErrorCondition_DiskSpace)loTBLErrorCondition);
					} else if (loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.PhysicalMemory) {
						loErrorConditions_PhysicalMemory.Add((TBLErrorCondition_PhysicalMemory)loTBLErrorCondition);
					} else if (loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.VirtualMemory) {
						loErrorConditions_VirtualMemory.Add((TBLErrorCondition_VirtualMemory)loTBLErrorCondition);
					} else if (loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.Ping) {
						loErrorConditions_Ping.Add((TBLErrorCondition_Ping)loTBLErrorCondition);
					} else if (loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.Http) {
						loErrorConditions_Http.Add((TBLErrorCondition_Http)loTBLErrorCondition);
					} else if (loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.TCPPort) {
						loErrorConditions_TCPPort.Add((TBLErrorCondition_TCPPort)loTBLErrorCondition);
					} else if (loTBLErrorCondition.ErrorConditionType == ErrorConditionTypeCode.Process) {
						loErrorConditions_Process.Add((TBLErrorCondition_Process)loTBLErrorCondition);
					} else {
						loErrorConditions_DBSpace.Add((TBLErrorCondition_DBSpace)loTBLErrorCondition);
					}
				}
			}

			// ToArray copies each list, so callers can sort or filter the returned arrays without
			// touching these lists.
			outTBLErrorConditions_EventLog = loErrorConditions_EventLog.ToArray();
			outTBLErrorConditions_TextLog = loErrorConditions_TextLog.ToArray();
			outTBLErrorConditions_CPUBusy = loErrorConditions_CPUBusy.ToArray();
			outTBLErrorConditions_Custom = loErrorConditions_Custom.ToArray();
			outTBLErrorConditions_DiskBusy = loErrorConditions_DiskBusy.ToArray();
			outTBLErrorConditions_DiskSpace = loErrorConditions_DiskSpace.ToArray();
			outTBLErrorConditions_PhysicalMemory = loErrorConditions_PhysicalMemory.ToArray();
			outTBLErrorConditions_VirtualMemory = loErrorConditions_VirtualMemory.ToArray();
			outTBLErrorConditions_Ping = loErrorConditions_Ping.ToArray();
			outTBLErrorConditions_Http = loErrorConditions_Http.ToArray();
			outTBLErrorConditions_TCPPort = loErrorConditions_TCPPort.ToArray();
			outTBLErrorConditions_Process = loErrorConditions_Process.ToArray();
			outTBLErrorConditions_DBSpace = loErrorConditions_DBSpace.ToArray();
		}
		
		/// <summary>
		/// Same result shape as the other string overload, but CPUBusy, DiskBusy and DiskSpace
		/// first pass through GetTBLErrorConditions_Less011900 and are then sorted with
		/// Compare_Desc instead of Compare. The other five returned kinds are handled as in
		/// GetErrorConditions, and the define number again comes from DefineNumber_ErrorCondition.
		/// </summary>
		public static void GetErrorConditions_Less011900(
			UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, TBLNode inTBLNode,
			out int outDefineNumber, out string[] outErrorConditionStrings_EventLog, out string[] outErrorConditionStrings_TextLog, out string[] outErrorConditionStrings_CPUBusy, out string[] outErrorConditionStrings_Custom, out string[] outErrorConditionStrings_DiskBusy, out string[] outErrorConditionStrings_DiskSpace, out string[] outErrorConditionStrings_PhysicalMemory, out string[] outErrorConditionStrings_VirtualMemory
		)
		{
			TBLErrorCondition_EventLog[] loTBLErrorConditions_EventLog;
			TBLErrorCondition_TextLog[] loTBLErrorConditions_TextLog;
			TBLErrorCondition_CPUBusy[] loTBLErrorConditions_CPUBusy;
			TBLErrorCondition_Custom[] loTBLErrorConditions_Custom;
			TBLErrorCondition_DiskBusy[] loTBLErrorConditions_DiskBusy;
			TBLErrorCondition_DiskSpace[] loTBLErrorConditions_DiskSpace;
			TBLErrorCondition_PhysicalMemory[] loTBLErrorConditions_PhysicalMemory;
			TBLErrorCondition_VirtualMemory[] loTBLErrorConditions_VirtualMemory;
			TBLErrorCondition_Ping[] loTBLErrorConditions_Ping;
			TBLErrorCondition_Http[] loTBLErrorConditions_Http;
			TBLErrorCondition_TCPPort[] loTBLErrorConditions_TCPPort;
			TBLErrorCondition_Process[] loTBLErrorConditions_Process;
			TBLErrorCondition_DBSpace[] loTBLErrorConditions_DBSpace;

			GetErrorConditions(
				inUCSDBTransactionOwner, inNodeID, inTBLNode,
				out loTBLErrorConditions_EventLog, out loTBLErrorConditions_TextLog,
				out loTBLErrorConditions_CPUBusy, out loTBLErrorConditions_Custom,
				out loTBLErrorConditions_DiskBusy, out loTBLErrorConditions_DiskSpace,
				out loTBLErrorConditions_PhysicalMemory, out loTBLErrorConditions_VirtualMemory, 
				out loTBLErrorConditions_Ping, out loTBLErrorConditions_Http, out loTBLErrorConditions_TCPPort, out loTBLErrorConditions_Process, out loTBLErrorConditions_DBSpace
			);

			// Each call may return the same array or a new one holding only Owner-level rows, so
			// the local is reassigned before it is sorted and encoded.
			loTBLErrorConditions_CPUBusy = GetTBLErrorConditions_Less011900(loTBLErrorConditions_CPUBusy);
			loTBLErrorConditions_DiskBusy = GetTBLErrorConditions_Less011900(loTBLErrorConditions_DiskBusy);
			loTBLErrorConditions_DiskSpace = GetTBLErrorConditions_Less011900(loTBLErrorConditions_DiskSpace);

			Array.Sort(loTBLErrorConditions_EventLog, ErrorCondition_EventLog.Compare);
			Array.Sort(loTBLErrorConditions_TextLog, ErrorCondition_TextLog.Compare);
			Array.Sort(loTBLErrorConditions_CPUBusy, ErrorCondition_CPUBusy.Compare_Desc);
			Array.Sort(loTBLErrorConditions_Custom, ErrorCondition_Custom.Compare);
			Array.Sort(loTBLErrorConditions_DiskBusy, ErrorCondition_DiskBusy.Compare_Desc);
			Array.Sort(loTBLErrorConditions_DiskSpace, ErrorCondition_DiskSpace.Compare_Desc);
			Array.Sort(loTBLErrorConditions_PhysicalMemory, ErrorCondition_PhysicalMemory.Compare);
			Array.Sort(loTBLErrorConditions_VirtualMemory, ErrorCondition_VirtualMemory.Compare);

			outErrorConditionStrings_EventLog = doGetErrorConditionStrings(loTBLErrorConditions_EventLog);
			outErrorConditionStrings_TextLog = doGetErrorConditionStrings(loTBLErrorConditions_TextLog);
			outErrorConditionStrings_CPUBusy = doGetErrorConditionStrings(loTBLErrorConditions_CPUBusy);
			outErrorConditionStrings_Custom = doGetErrorConditionStrings(loTBLErrorConditions_Custom);
			outErrorConditionStrings_DiskBusy = doGetErrorConditionStrings(loTBLErrorConditions_DiskBusy);
			outErrorConditionStrings_DiskSpace = doGetErrorConditionStrings(loTBLErrorConditions_DiskSpace);
			outErrorConditionStrings_PhysicalMemory = doGetErrorConditionStrings(loTBLErrorConditions_PhysicalMemory);
			outErrorConditionStrings_VirtualMemory = doGetErrorConditionStrings(loTBLErrorConditions_VirtualMemory);

			TBLDefineUp loTBLDefineUp;

			loTBLDefineUp = TBLDefineUp.GetTBLDefineUp(inUCSDBTransactionOwner, inNodeID);
			if (loTBLDefineUp == null) {
				outDefineNumber = 0;
			} else {
				outDefineNumber = loTBLDefineUp.DefineNumber_ErrorCondition;
			}
		}

		/// <summary>
		/// Typed wrapper over the shared filter. The cast back to TBLErrorCondition_CPUBusy[] works
		/// in both outcomes: an unchanged input is still the CPUBusy array, and a filtered result
		/// is built as a CPUBusy array by the converter.
		/// </summary>
		public static TBLErrorCondition_CPUBusy[] GetTBLErrorConditions_Less011900(TBLErrorCondition_CPUBusy[] inTBLErrorConditions_CPUBusy)
		{
			return (TBLErrorCondition_CPUBusy[])doGetTBLErrorConditions_Less011900(inTBLErrorConditions_CPUBusy, ErrorCondition_CPUBusy.KeyFound, doArrayConvert_CPUBusy);
		}

		/// <summary>
		/// Copies the filtered base-typed list into a TBLErrorCondition_CPUBusy[] element by
		/// element. List.ToArray would give a TBLErrorCondition[], and the caller's cast could not
		/// convert that array.
		/// </summary>
		private static TBLErrorCondition[] doArrayConvert_CPUBusy(List<TBLErrorCondition> inList)
		{
			int i;
			TBLErrorCondition_CPUBusy[] loArray;

			loArray = new TBLErrorCondition_CPUBusy[inList.Count];
			for (i = 0;  i < inList.Count;  i++) {
				loArray[i] = (TBLErrorCondition_CPUBusy)inList[i];
			}

			return loArray;
		}

		/// <summary>
		/// Same wrapping as the CPUBusy overload, using the DiskBusy KeyFound test and converter.
		/// </summary>
		public static TBLErrorCondition_DiskBusy[] GetTBLErrorConditions_Less011900(TBLErrorCondition_DiskBusy[] inTBLErrorConditions_DiskBusy)
		{
			return (TBLErrorCondition_DiskBusy[])doGetTBLErrorConditions_Less011900(inTBLErrorConditions_DiskBusy, ErrorCondition_DiskBusy.KeyFound, doArrayConvert_DiskBusy);
		}

		/// <summary>
		/// DiskBusy counterpart of doArrayConvert_CPUBusy; the concrete array type is what lets the
		/// caller's cast succeed.
		/// </summary>
		private static TBLErrorCondition[] doArrayConvert_DiskBusy(List<TBLErrorCondition> inList)
		{
			int i;
			TBLErrorCondition_DiskBusy[] loArray;

			loArray = new TBLErrorCondition_DiskBusy[inList.Count];
			for (i = 0;  i < inList.Count;  i++) {
				loArray[i] = (TBLErrorCondition_DiskBusy)inList[i];
			}

			return loArray;
		}

		/// <summary>
		/// DiskSpace variant; the input array object comes back unchanged unless the shared filter
		/// drops the NodeGroup rows.
		/// </summary>
		public static TBLErrorCondition_DiskSpace[] GetTBLErrorConditions_Less011900(TBLErrorCondition_DiskSpace[] inTBLErrorConditions_DiskSpace)
		{
			return (TBLErrorCondition_DiskSpace[])doGetTBLErrorConditions_Less011900(inTBLErrorConditions_DiskSpace, ErrorCondition_DiskSpace.KeyFound, doArrayConvert_DiskSpace);
		}

		/// <summary>
		/// Builds the TBLErrorCondition_DiskSpace[] that the DiskSpace wrapper casts to; element
		/// order follows the list.
		/// </summary>
		private static TBLErrorCondition[] doArrayConvert_DiskSpace(List<TBLErrorCondition> inList)
		{
			int i;
			TBLErrorCondition_DiskSpace[] loArray;

			loArray = new TBLErrorCondition_DiskSpace[inList.Count];
			for (i = 0;  i < inList.Count;  i++) {
				loArray[i] = (TBLErrorCondition_DiskSpace)inList[i];
			}

			return loArray;
		}

		/// <summary>
		/// Lets the shared filter return an array of the caller's concrete element type without
		/// knowing that type.
		/// </summary>
		private delegate TBLErrorCondition[] ArrayConvert(List<TBLErrorCondition> inList);

		/// <summary>
		/// Returns the input untouched unless three things all hold: every row is Owner or
		/// NodeGroup level, at least one row is NodeGroup, and at least one Owner row fails
		/// inKeyFound. In that case only the Owner rows are kept, in input order, and passed to
		/// inArrayConvert. Example: [Owner with key, Owner without key, NodeGroup] gives a new
		/// array of the two Owner rows, while [Owner with key, NodeGroup] comes back unchanged. An
		/// empty input is returned as is.
		/// </summary>
		private static TBLErrorCondition[] doGetTBLErrorConditions_Less011900(TBLErrorCondition[] inTBLErrorConditions, ErrorConditionBase.KeyFound inKeyFound, ArrayConvert inArrayConvert)
		{
			bool loIsOwnerNodeGroup;
			bool loIsNodeGroup;

			loIsOwnerNodeGroup = false;
			loIsNodeGroup = false;

			foreach (TBLErrorCondition loTBLErrorCondition in inTBLErrorConditions) {
				if (loTBLErrorCondition.ErrorConditionLevel == TBLErrorCondition.ErrorConditionLevelCode.Owner) {
					// Only Owner rows are tested with inKeyFound; one failing row is enough to set
					// the flag.
					if (!inKeyFound(loTBLErrorCondition)) {
						loIsOwnerNodeGroup = true;
					}
				} else if (loTBLErrorCondition.ErrorConditionLevel == TBLErrorCondition.ErrorConditionLevelCode.NodeGroup) {
					loIsNodeGroup = true;
				} else {
					// A row of any other level ends the scan at once and disables filtering for
					// the whole array.
					return inTBLErrorConditions;
				}
			}

			if (!loIsNodeGroup) {
				return inTBLErrorConditions;
			}

			if (!loIsOwnerNodeGroup) {
				return inTBLErrorConditions;
			}

			// Reached only when NodeGroup rows exist alongside an Owner row lacking its key. All
			// NodeGroup rows are dropped, and Owner rows that pass inKeyFound are kept as well.
			List<TBLErrorCondition> loList = new List<TBLErrorCondition>();
			foreach (TBLErrorCondition loTBLErrorCondition in inTBLErrorConditions) {
				if (loTBLErrorCondition.ErrorConditionLevel == TBLErrorCondition.ErrorConditionLevelCode.Owner) {
					loList.Add(loTBLErrorCondition);
				}
			}
			return inArrayConvert(loList);
		}

		#endregion ErrorCondition

		#region ErrorExcept
		/// <summary>
		/// Exception counterpart of the string GetErrorConditions. It fetches EventLog and TextLog
		/// excepts, sorts them, encodes each with EncodeString, and reports the node's
		/// DefineNumber_ErrorExcept, or 0 when no TBLDefineUp row exists.
		/// </summary>
		public static void GetErrorExcepts(
			UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, TBLNode inTBLNode,
			out int outDefineNumber,
			out string[] outErrorExceptStrings_EventLog,
			out string[] outErrorExceptStrings_TextLog
		)
		{
			TBLErrorExcept_EventLog[] loTBLErrorExcepts_EventLog;
			TBLErrorExcept_TextLog[] loTBLErrorExcepts_TextLog;

			GetErrorExcepts(
				inUCSDBTransactionOwner, inNodeID, inTBLNode,
				out loTBLErrorExcepts_EventLog,
				out loTBLErrorExcepts_TextLog
			);

			// These sorts reuse the condition comparers ErrorCondition_EventLog.Compare and
			// ErrorCondition_TextLog.Compare, so changing those comparers also changes the order
			// of excepts.
			Array.Sort(loTBLErrorExcepts_EventLog, ErrorCondition_EventLog.Compare);
			Array.Sort(loTBLErrorExcepts_TextLog, ErrorCondition_TextLog.Compare);
			outErrorExceptStrings_EventLog = doGetErrorExceptStrings(loTBLErrorExcepts_EventLog);
			outErrorExceptStrings_TextLog = doGetErrorExceptStrings(loTBLErrorExcepts_TextLog);

			TBLDefineUp loTBLDefineUp;

			loTBLDefineUp = TBLDefineUp.GetTBLDefineUp(inUCSDBTransactionOwner, inNodeID);
			if (loTBLDefineUp == null) {
				outDefineNumber = 0;
			} else {
				outDefineNumber = loTBLDefineUp.DefineNumber_ErrorExcept;
			}
		}

		/// <summary>
		/// Same index-for-index mapping as doGetErrorConditionStrings, typed for TBLErrorExcept
		/// rows; a zero-length input gives a zero-length output.
		/// </summary>
		private static string[] doGetErrorExceptStrings(TBLErrorExcept[] inTBLErrorExcepts)
		{
			int i;
			string[] loResults;

			loResults = new string[inTBLErrorExcepts.Length];
			for (i = 0;  i < inTBLErrorExcepts.Length;  i++) {
				loResults[i] = inTBLErrorExcepts[i].EncodeString;
			}
			return loResults;
		}

		/// <summary>
		/// Same query shape and tag filter as the typed GetErrorConditions, but over A21T, and only
		/// two kinds are collected. inNodeID must not be null, and inTBLNode is used only for
		/// NodeGroup rows.
		/// </summary>
		public static void GetErrorExcepts(
			UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, TBLNode inTBLNode,
			out TBLErrorExcept_EventLog[] outTBLErrorExcepts_EventLog,
			out TBLErrorExcept_TextLog[] outTBLErrorExcepts_TextLog
		)
		{
			List<TBLErrorExcept_EventLog> loErrorExcepts_EventLog;
			List<TBLErrorExcept_TextLog> loErrorExcepts_TextLog;
			string loSQL;

			//レコードが多いときは、処理時間が長くなるので、TABLOCKXを使用している。
			loErrorExcepts_EventLog = new List<TBLErrorExcept_EventLog>();
			loErrorExcepts_TextLog = new List<TBLErrorExcept_TextLog>();

			// Row selection mirrors the A11T query. An empty ID selects owner rows only; otherwise
			// the query takes the node's rows plus empty-ID rows with a non-null A21851. Every row
			// must have A21002 = '1'.
			if (inNodeID.Length == 0) {
				loSQL = "Select * From A21T with (TABLOCKX) Where A21001 = '' and A21851 is null and A21002 = '1'";
			} else {
				loSQL = string.Format("Select * From A21T with (TABLOCKX) Where (A21001 = '{0}' or (A21001 = '' and A21851 is not null)) and A21002 = '1'", inNodeID.Replace("'", "''"));
			}

			foreach (TBLErrorExcept loTBLErrorExcept in TBLErrorExcept.GetTBLErrorExcepts(loSQL, inUCSDBTransactionOwner)) {
				if (
					loTBLErrorExcept.ErrorConditionLevel != TBLErrorExcept.ErrorConditionLevelCode.NodeGroup
					|| inTBLNode.MatchSelectTag(loTBLErrorExcept.SelectTags)
				) {
					// Only the EventLog and TextLog types are collected; a row of any other
					// ErrorExceptType passes the tag check but goes into neither list.
					if (loTBLErrorExcept.ErrorExceptType == ErrorExceptTypeCode.EventLog) {
						loErrorExcepts_EventLog.Add((TBLErrorExcept_EventLog)loTBLErrorExcept);
					} else if (loTBLErrorExcept.ErrorExceptType == ErrorExceptTypeCode.TextLog) {
						loErrorExcepts_TextLog.Add((TBLErrorExcept_TextLog)loTBLErrorExcept);
					}
				}
			}

			// Both lists are copied to new arrays, which may be empty but are never null.
			outTBLErrorExcepts_EventLog = loErrorExcepts_EventLog.ToArray();
			outTBLErrorExcepts_TextLog = loErrorExcepts_TextLog.ToArray();
		}

		#endregion ErrorExcept
	}
}

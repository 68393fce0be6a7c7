/*
 * Decides whether an event-log entry raises an error, or is let through by an error exception, by
 * matching it against configured rules. Both questions check the node's list before the owner's,
 * and a hit in the node list settles the answer without reading the owner list. Each list is
 * scanned in order. Disabled entries and entries outside their service window are skipped, and the
 * first remaining entry whose filters all fit the log entry wins. CheckEventLog holds the
 * field-by-field test shared by conditions and exceptions.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
	public class ErrorCondition_EventLog
	{
		/// <summary>
		/// Returns _300_Error when either list matches. Otherwise it returns the owner-list result,
		/// which is _100_Normality.
		/// </summary>
		public static MonitorStatusTypeCode CheckEventLogMonitorStatus( TBLErrorCondition[] inTBLErrorConditions_Node, TBLErrorCondition[] inTBLErrorConditions_Owner, UTCDateTime inNow, MNTEventLog inMNTEventLog )
		{
			if( doCheckEventLogMonitorStatus( inTBLErrorConditions_Node, inNow, inMNTEventLog ) == MonitorStatusTypeCode._300_Error )
			{
				return MonitorStatusTypeCode._300_Error;
			}

			return doCheckEventLogMonitorStatus( inTBLErrorConditions_Owner, inNow, inMNTEventLog );
		}

		/// <summary>
		/// The service window is inclusive at both ends, so a time equal to ServiceStartTime or
		/// ServiceEndTime is still checked. An empty array gives _100_Normality.
		/// </summary>
		private static MonitorStatusTypeCode doCheckEventLogMonitorStatus( TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTEventLog inMNTEventLog )
		{
			foreach( TBLErrorCondition tBLErrorCondition in inTBLErrorConditions )
			{
				if( tBLErrorCondition.IsEnable == false )
				{
					continue;
				}

				if( inNow.DateTime < tBLErrorCondition.ServiceStartTime.DateTime )
				{
					continue;
				}

				if( inNow.DateTime > tBLErrorCondition.ServiceEndTime.DateTime )
				{
					continue;
				}

				// Every enabled entry inside its window must be a TBLErrorCondition_EventLog, or
				// this cast throws InvalidCastException.
				TBLErrorCondition_EventLog tBLErrorCondition_EventLog = (TBLErrorCondition_EventLog)tBLErrorCondition;


				if( CheckEventLog( inMNTEventLog, tBLErrorCondition_EventLog.LogNamePattern, tBLErrorCondition_EventLog.LogNameIgnoreCase, tBLErrorCondition_EventLog.EntryType, tBLErrorCondition_EventLog.SourcePattern, tBLErrorCondition_EventLog.SourceIgnoreCase, tBLErrorCondition_EventLog.MessageID, tBLErrorCondition_EventLog.MessagePattern, tBLErrorCondition_EventLog.MessageIgnoreCase ) == false )
				{
					continue;
				}
				
				return MonitorStatusTypeCode._300_Error;
			}

			return MonitorStatusTypeCode._100_Normality;
		}

		/// <summary>
		/// A true result means an exception in the node list or the owner list covers this log
		/// entry.
		/// </summary>
		public static bool InterceptEventLog( TBLErrorExcept[] inTBLErrorExcepts_Node, TBLErrorExcept[] inTBLErrorExcepts_Owner, UTCDateTime inNow, MNTEventLog inMNTEventLog )
		{
			if( doInterceptEventLog( inTBLErrorExcepts_Node, inNow, inMNTEventLog ) == true )
			{
				return true;
			}

			return doInterceptEventLog( inTBLErrorExcepts_Owner, inNow, inMNTEventLog );
		}

		/// <summary>
		/// Uses the same enable and inclusive window rules as doCheckEventLogMonitorStatus. An
		/// empty array gives false.
		/// </summary>
		private static bool doInterceptEventLog( TBLErrorExcept[] inTBLErrorExcepts, UTCDateTime inNow, MNTEventLog inMNTEventLog )
		{
			foreach( TBLErrorExcept tBLErrorExcept in inTBLErrorExcepts )
			{
				if( tBLErrorExcept.IsEnable == false )
				{
					continue;
				}

				if( inNow.DateTime < tBLErrorExcept.ServiceStartTime.DateTime )
				{
					continue;
				}

				if( inNow.DateTime > tBLErrorExcept.ServiceEndTime.DateTime )
				{
					continue;
				}

				TBLErrorExcept_EventLog tBLErrorExcept_EventLog = (TBLErrorExcept_EventLog)tBLErrorExcept;


				if( CheckEventLog( inMNTEventLog, tBLErrorExcept_EventLog.LogNamePattern, tBLErrorExcept_EventLog.LogNameIgnoreCase, tBLErrorExcept_EventLog.EntryType, tBLErrorExcept_EventLog.SourcePattern, tBLErrorExcept_EventLog.SourceIgnoreCase, tBLErrorExcept_EventLog.MessageID, tBLErrorExcept_EventLog.MessagePattern, tBLErrorExcept_EventLog.MessageIgnoreCase ) == false )
				{
					continue;
				}
				
				return true;
			}

			return false;
		}

		/// <summary>
		/// Every test must pass for a match. An empty pattern skips its regex test and a MessageCD
		/// of -1 skips the code test, but the entry type is always compared exactly. With empty
		/// source and message patterns and MessageCD -1, only the log name and the entry type
		/// decide.
		/// </summary>
		private static bool CheckEventLog( MNTEventLog inMNTEventLog, string inLogNamePattern, bool inLogNameIgnoreCase, EventLogTypeCode inEntryType, string inSourcePattern, bool inSourceIgnoreCase, long inMessageCD, string inMessagePattern, bool inMessageIgnoreCase )
		{
			if( ( inLogNamePattern.Length != 0 )&&
			    ( CheckMethod.RegularExpression( inMNTEventLog.LogName, inLogNamePattern, inLogNameIgnoreCase ) == false ) )
			{
				return false;
			}

			if( inEntryType != inMNTEventLog.EventLogType )
			{
				return false;
			}

			if( ( inSourcePattern.Length != 0 )&&
			    ( CheckMethod.RegularExpression( inMNTEventLog.Source, inSourcePattern, inSourceIgnoreCase ) == false ) )
			{
				return false;
			}
			
			if( ( inMessageCD != -1 )&&
			    ( inMessageCD != inMNTEventLog.MessageCD ) )
			{
				return false;
			}

			if( ( inMessagePattern.Length != 0 )&&
			    ( CheckMethod.RegularExpression( inMNTEventLog.Message, inMessagePattern, inMessageIgnoreCase ) == false ) )
			{
				return false;
			}

			return true;
		}


		public static int Compare( TBLErrorCondition inX, TBLErrorCondition inY )
		{
			return ErrorConditionBase.Compare( inX, inY, doCompare_Key );
		}

		/// <summary>
		/// Returns 0 for every pair, so event-log conditions contribute no key of their own to the
		/// ordering.
		/// </summary>
		private static int doCompare_Key( TBLErrorCondition inX, TBLErrorCondition inY )
		{
			return 0;
		}

		/// <summary>
		/// This overload does the same for error exceptions; its key comparer also treats every
		/// pair as equal.
		/// </summary>
		public static int Compare( TBLErrorExcept inX, TBLErrorExcept inY )
		{
			return ErrorConditionBase.Compare( inX, inY, doCompare_Key );
		}

		private static int doCompare_Key( TBLErrorExcept inX, TBLErrorExcept inY )
		{
			return 0;
		}
	};
}

/*
 * Finds and checks process error conditions keyed on the process name. The name matcher and
 * comparer are handed to ErrorConditionBase for lookup, sorting and duplicate checks.
 * CheckErrorConditionIsGood then tests the monitor's process count against the chosen condition's
 * optional lower and upper bounds.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
	public class ErrorCondition_Process
	{
		public static TBLErrorCondition_Process GetErrorCondition( TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTProcess inMNTProcess )
		{
			return (TBLErrorCondition_Process)ErrorConditionBase.GetErrorCondition( inTBLErrorConditions, inNow, inMNTProcess, doMatch_Key );
		}

		/// <summary>
		/// A null or empty ProcessName gives Match_NotDefine. Otherwise the name must equal the
		/// monitor's DisplayProcessName case-sensitively, so "App.exe" does not match "app.exe".
		/// </summary>
		private static ErrorConditionBase.Match_ResultCode doMatch_Key( TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase )
		{
			TBLErrorCondition_Process tBLErrorCondition_Process = (TBLErrorCondition_Process)inTBLErrorCondition;

			if( string.IsNullOrEmpty( tBLErrorCondition_Process.ProcessName ) == true )
			{
				return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
			}

			MNTProcess mNTProcess = (MNTProcess)inMNTBase;

			if( string.Compare( tBLErrorCondition_Process.ProcessName, mNTProcess.DisplayProcessName, false ) == 0 )
			{
				return ErrorConditionBase.Match_ResultCode.Match_Key;
			}

			return ErrorConditionBase.Match_ResultCode.Unmatch;
		}

		public static int Compare( TBLErrorCondition inX, TBLErrorCondition inY )
		{
			return ErrorConditionBase.Compare( inX, inY, doCompare_Key );
		}

		public static bool Duplicate( TBLErrorCondition[] inTBLErrorConditions, TBLErrorCondition inTBLErrorCondition )
		{
			return ErrorConditionBase.Duplicate( inTBLErrorConditions, inTBLErrorCondition, doCompare_Key );
		}

		/// <summary>
		/// Unnamed conditions sort after named ones, and two unnamed conditions compare equal.
		/// Named conditions are ordered case-sensitively, matching the case-sensitive rule
		/// doMatch_Key uses.
		/// </summary>
		private static int doCompare_Key( TBLErrorCondition inX, TBLErrorCondition inY )
		{
			TBLErrorCondition_Process tBLErrorCondition_Process_1 = (TBLErrorCondition_Process)inX;
			TBLErrorCondition_Process tBLErrorCondition_Process_2 = (TBLErrorCondition_Process)inY;

			if( string.IsNullOrEmpty( tBLErrorCondition_Process_1.ProcessName ) == true )
			{
				if( string.IsNullOrEmpty( tBLErrorCondition_Process_2.ProcessName ) == true )
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}

			if( string.IsNullOrEmpty( tBLErrorCondition_Process_2.ProcessName ) == true )
			{
				return -1;
			}

			return string.Compare( tBLErrorCondition_Process_1.ProcessName, tBLErrorCondition_Process_2.ProcessName, false );
		}

		/// <summary>
		/// A bound of -1 switches that test off, and both bounds are inclusive. With a minimum of 1
		/// and a maximum of 3, a count of 0 fails, 3 passes and 4 fails.
		/// </summary>
		public static bool CheckErrorConditionIsGood( TBLErrorCondition_Process inTBLErrorCondition_Process, MNTProcess inMNTProcess )
		{
			if( inTBLErrorCondition_Process.ProcessMinCount != -1 )
			{
				if( inMNTProcess.ProcessCount < inTBLErrorCondition_Process.ProcessMinCount )
				{
					return false;
				}
			}

			if( inTBLErrorCondition_Process.ProcessMaxCount != -1 )
			{
				if( inMNTProcess.ProcessCount > inTBLErrorCondition_Process.ProcessMaxCount )
				{
					return false;
				}
			}

			return true;
		}
	};
}

/*
 * Finds and checks physical-memory error conditions, which have no key. Every condition matches
 * the monitor and every pair compares equal. CheckErrorConditionIsGood then tests the chosen
 * condition's free-byte and free-percent thresholds against the monitor's averages.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
	public class ErrorCondition_PhysicalMemory
	{
		public static TBLErrorCondition_PhysicalMemory GetErrorCondition( TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTPhysicalMemory inMNTPhysicalMemory )
		{
			return (TBLErrorCondition_PhysicalMemory)ErrorConditionBase.GetErrorCondition( inTBLErrorConditions, inNow, inMNTPhysicalMemory, doMatch_Key );
		}

		/// <summary>
		/// Always returns Match_Key, so every condition the base routine considers is a candidate
		/// for this monitor.
		/// </summary>
		private static ErrorConditionBase.Match_ResultCode doMatch_Key( TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase )
		{
			return ErrorConditionBase.Match_ResultCode.Match_Key;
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
		/// Returns 0 for every pair, so Duplicate finds no key that tells two memory conditions
		/// apart.
		/// </summary>
		private static int doCompare_Key( TBLErrorCondition inX, TBLErrorCondition inY )
		{
			return 0;
		}

		/// <summary>
		/// A threshold of -1 switches that test off. Equal values pass: with FreeMinBytes 1000, an
		/// average of 1000 passes and an average of 999 fails.
		/// </summary>
		public static bool CheckErrorConditionIsGood( TBLErrorCondition_PhysicalMemory inTBLErrorCondition_PhysicalMemory, MNTPhysicalMemory inMNTPhysicalMemory )
		{
			if( inTBLErrorCondition_PhysicalMemory.FreeMinBytes != -1 )
			{
				if( inTBLErrorCondition_PhysicalMemory.FreeMinBytes > inMNTPhysicalMemory.FreeSpaceBytes_Average )
				{
					return false;
				};
			}

			if( inTBLErrorCondition_PhysicalMemory.FreeMinPercent != -1 )
			{
				if( inTBLErrorCondition_PhysicalMemory.FreeMinPercent > inMNTPhysicalMemory.FreeSpacePercent_Average )
				{
					return false;
				};
			}

			return true;
		}
	};
}

/*
 * Finds and checks disk-space error conditions for one monitored drive, keyed on the drive name.
 * The public entry points hand the shared routines in ErrorConditionBase a drive-name matcher
 * (doMatch_Key) and a drive-name comparer (doCompare_Key). The older lookup and the descending
 * sort also get KeyFound. Once a condition has been picked, CheckErrorConditionIsGood tests its
 * byte and percent thresholds against the monitor's averaged free space.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
	public class ErrorCondition_DiskSpace
	{
		public static TBLErrorCondition_DiskSpace GetErrorCondition( TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTDiskSpace inMNTDiskSpace )
		{
			return (TBLErrorCondition_DiskSpace)ErrorConditionBase.GetErrorCondition( inTBLErrorConditions, inNow, inMNTDiskSpace, doMatch_Key );
		}

		/// <summary>
		/// Works like GetErrorCondition, but also passes KeyFound so the base routine can tell
		/// which conditions carry a drive name.
		/// </summary>
		public static TBLErrorCondition_DiskSpace GetErrorCondition_Less011900( TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTDiskSpace inMNTDiskSpace )
		{
			return (TBLErrorCondition_DiskSpace)ErrorConditionBase.GetErrorCondition_Less011900( inTBLErrorConditions, inNow, inMNTDiskSpace, doMatch_Key, KeyFound );
		}

		/// <summary>
		/// A null or empty DriveName gives Match_NotDefine, meaning the condition names no drive.
		/// Otherwise the names must be exactly equal with ==, which is case-sensitive, so "C:"
		/// against "c:" gives Unmatch.
		/// </summary>
		private static ErrorConditionBase.Match_ResultCode doMatch_Key( TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase )
		{
			TBLErrorCondition_DiskSpace tBLErrorCondition_DiskSpace = (TBLErrorCondition_DiskSpace)inTBLErrorCondition;

			if( string.IsNullOrEmpty( tBLErrorCondition_DiskSpace.DriveName ) == true )
			{
				return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
			}

			MNTDiskSpace mNTDiskSpace = (MNTDiskSpace)inMNTBase;

			if( mNTDiskSpace.DriveName == tBLErrorCondition_DiskSpace.DriveName )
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
		/// Conditions without a drive name sort after named ones: "" against "D:" returns 1, and
		/// two empty names return 0. Named drives are ordered by a case-sensitive string.Compare.
		/// </summary>
		private static int doCompare_Key( TBLErrorCondition inX, TBLErrorCondition inY )
		{
			TBLErrorCondition_DiskSpace tBLErrorCondition_DiskSpace_1 = (TBLErrorCondition_DiskSpace)inX;
			TBLErrorCondition_DiskSpace tBLErrorCondition_DiskSpace_2 = (TBLErrorCondition_DiskSpace)inY;

			if( string.IsNullOrEmpty( tBLErrorCondition_DiskSpace_1.DriveName ) == true )
			{
				if( string.IsNullOrEmpty( tBLErrorCondition_DiskSpace_2.DriveName ) == true )
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}

			if( string.IsNullOrEmpty( tBLErrorCondition_DiskSpace_2.DriveName ) == true )
			{
				return -1;
			}

			return string.Compare( tBLErrorCondition_DiskSpace_1.DriveName, tBLErrorCondition_DiskSpace_2.DriveName, false );
		}

		/// <summary>
		/// This is the test doMatch_Key and doCompare_Key use to spot an undefined condition: a
		/// null or empty DriveName means no key.
		/// </summary>
		public static bool KeyFound( TBLErrorCondition inTBLErrorCondition )
		{
			if( string.IsNullOrEmpty( ((TBLErrorCondition_DiskSpace)inTBLErrorCondition).DriveName ) == true )
			{
				return false;
			}

			return true;
		}

		public static int Compare_Desc( TBLErrorCondition inX, TBLErrorCondition inY )
		{
			return ErrorConditionBase.Compare_Desc( inX, inY, doCompare_Key, KeyFound );
		}

		/// <summary>
		/// A threshold of -1 switches that test off. Equal values pass both tests: with
		/// FreeMinPercent 10, an average of 10 passes and an average of 9 fails.
		/// </summary>
		public static bool CheckErrorConditionIsGood( TBLErrorCondition_DiskSpace inTBLErrorCondition_DiskSpace, MNTDiskSpace inMNTDiskSpace )
		{
			if( inTBLErrorCondition_DiskSpace.FreeMinBytes != -1 )
			{
				if( inMNTDiskSpace.FreeSpaceBytes_Average < inTBLErrorCondition_DiskSpace.FreeMinBytes )
				{
					return false;
				};
			}

			if( inTBLErrorCondition_DiskSpace.FreeMinPercent != -1 )
			{
				if( inTBLErrorCondition_DiskSpace.FreeMinPercent > inMNTDiskSpace.FreeSpacePercent_Average )
				{
					return false;
				};
			}

			return true;
		}
	};
}

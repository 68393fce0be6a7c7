/*
 * Finds and checks ping error conditions keyed on an endpoint string, in the same way as the HTTP
 * conditions. ConditionType chooses the display endpoint for _200_ForDisplay and the use endpoint
 * for any other defined type. The comparer orders conditions by type and endpoint.
 * CheckErrorConditionIsGood tests the response limit against the monitor's minimum response time.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
	public class ErrorCondition_Ping
	{
		public static TBLErrorCondition_Ping GetErrorCondition( TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTPing inMNTPing )
		{
			return (TBLErrorCondition_Ping)ErrorConditionBase.GetErrorCondition( inTBLErrorConditions, inNow, inMNTPing, doMatch_Key );
		}

		/// <summary>
		/// An undefined type gives Match_NotDefine. Endpoints are compared ignoring case, and any
		/// type besides _100_NotDefine and _200_ForDisplay is checked against ForUseEndpoint.
		/// </summary>
		private static ErrorConditionBase.Match_ResultCode doMatch_Key( TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase )
		{
			TBLErrorCondition_Ping tBLErrorCondition_Ping = (TBLErrorCondition_Ping)inTBLErrorCondition;

			if( tBLErrorCondition_Ping.ConditionType == TBLErrorCondition_Ping.ConditionTypeCode._100_NotDefine )
			{
				return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
			}

			MNTPing mNTPing = (MNTPing)inMNTBase;

			if( tBLErrorCondition_Ping.ConditionType == TBLErrorCondition_Ping.ConditionTypeCode._200_ForDisplay )
			{
				if( string.Compare( mNTPing.ForDisplayEndpoint, tBLErrorCondition_Ping.EndpointString, true ) == 0 )
				{
					return ErrorConditionBase.Match_ResultCode.Match_Key;
				}
			}
			else
			{
				if( string.Compare( mNTPing.ForUseEndpoint, tBLErrorCondition_Ping.EndpointString, true ) == 0 )
				{
					return ErrorConditionBase.Match_ResultCode.Match_Key;
				}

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
		/// The subtraction runs second minus first, so the type with the higher numeric value sorts
		/// first. Equal types fall back to a case-sensitive endpoint compare.
		/// </summary>
		private static int doCompare_Key( TBLErrorCondition inX, TBLErrorCondition inY )
		{
			TBLErrorCondition_Ping tBLErrorCondition_Ping_1 = (TBLErrorCondition_Ping)inX;
			TBLErrorCondition_Ping tBLErrorCondition_Ping_2 = (TBLErrorCondition_Ping)inY;

			int iConditionType_1 = (int)tBLErrorCondition_Ping_1.ConditionType;
			int iConditionType_2 = (int)tBLErrorCondition_Ping_2.ConditionType;

			int iResult = iConditionType_2 - iConditionType_1;

			if( iResult != 0 )
			{
				return iResult;
			}

			return string.Compare( tBLErrorCondition_Ping_1.EndpointString, tBLErrorCondition_Ping_2.EndpointString, false );
		}

		/// <summary>
		/// Fails when the configured ResponseMilliSeconds is smaller than the monitor's
		/// MinimumResponseTimeMilliSeconds. A value of 200 against a minimum of 250 fails, and
		/// equal values pass.
		/// </summary>
		public static bool CheckErrorConditionIsGood( TBLErrorCondition_Ping inTBLErrorCondition_Ping, MNTPing inMNTPing )
		{
			if( inTBLErrorCondition_Ping.ResponseMilliSeconds < inMNTPing.MinimumResponseTimeMilliSeconds )
			{
				return false;
			}

			return true;
		}
	};
}

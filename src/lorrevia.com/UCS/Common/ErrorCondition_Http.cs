/*
 * Finds and checks HTTP error conditions keyed on an endpoint string. The condition's
 * ConditionType chooses which monitor endpoint is compared: the display endpoint for
 * _200_ForDisplay, and the use endpoint for any other defined type. The comparer orders conditions
 * by type, then by endpoint. CheckErrorConditionIsGood tests the configured response limit against
 * the monitor's minimum response time.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
	public class ErrorCondition_Http
	{
		public static TBLErrorCondition_Http GetErrorCondition( TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTHttp inMNTHttp )
		{
			return (TBLErrorCondition_Http)ErrorConditionBase.GetErrorCondition( inTBLErrorConditions, inNow, inMNTHttp, doMatch_Key );
		}

		private static ErrorConditionBase.Match_ResultCode doMatch_Key( TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase )
		{
			TBLErrorCondition_Http tBLErrorCondition_Http = (TBLErrorCondition_Http)inTBLErrorCondition;

			if( tBLErrorCondition_Http.ConditionType == TBLErrorCondition_Http.ConditionTypeCode._100_NotDefine )
			{
				return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
			}

			MNTHttp mNTHttp = (MNTHttp)inMNTBase;

			if( tBLErrorCondition_Http.ConditionType == TBLErrorCondition_Http.ConditionTypeCode._200_ForDisplay )
			{
				if( string.Compare( mNTHttp.ForDisplayEndpoint, tBLErrorCondition_Http.EndpointString, true ) == 0 )
				{
					return ErrorConditionBase.Match_ResultCode.Match_Key;
				}
			}
			else
			{
				if( string.Compare( mNTHttp.ForUseEndpoint, tBLErrorCondition_Http.EndpointString, true ) == 0 )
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
		/// The subtraction runs second minus first, so the type with the larger numeric value sorts
		/// first. Ties are broken by a case-sensitive endpoint compare, even though matching
		/// ignores case.
		/// </summary>
		private static int doCompare_Key( TBLErrorCondition inX, TBLErrorCondition inY )
		{
			TBLErrorCondition_Http tBLErrorCondition_Http_1 = (TBLErrorCondition_Http)inX;
			TBLErrorCondition_Http tBLErrorCondition_Http_2 = (TBLErrorCondition_Http)inY;

			int iConditionType_1 = (int)tBLErrorCondition_Http_1.ConditionType;
			int iConditionType_2 = (int)tBLErrorCondition_Http_2.ConditionType;

			int iResult = iConditionType_2 - iConditionType_1;

			if( iResult != 0 )
			{
				return iResult;
			}

			return string.Compare( tBLErrorCondition_Http_1.EndpointString, tBLErrorCondition_Http_2.EndpointString, false );
		}

		/// <summary>
		/// Fails only when ResponseMilliSeconds is below the monitor's minimum. A limit of 500
		/// against a minimum of 600 fails, and equal values pass.
		/// </summary>
		public static bool CheckErrorConditionIsGood( TBLErrorCondition_Http inTBLErrorCondition_Http, MNTHttp inMNTHttp )
		{
			if( inTBLErrorCondition_Http.ResponseMilliSeconds < inMNTHttp.MinimumResponseTimeMilliSeconds )
			{
				return false;
			}

			return true;
		}
	};
}

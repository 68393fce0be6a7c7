/*
 * Finds and checks TCP-port error conditions, whose key can be a display endpoint, an FQDN or a
 * port number, depending on ConditionType. The matcher compares the chosen key against the
 * monitor's endpoint or its TCPPortInfo. The comparer sorts conditions by a fixed type rank, then
 * by key. CheckErrorConditionIsGood tests the response limit against the monitor's minimum
 * response time.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
	public class ErrorCondition_TCPPort
	{
		public static TBLErrorCondition_TCPPort GetErrorCondition( TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTTCPPort inMNTTCPPort )
		{
			return (TBLErrorCondition_TCPPort)ErrorConditionBase.GetErrorCondition( inTBLErrorConditions, inNow, inMNTTCPPort, doMatch_Key );
		}

		/// <summary>
		/// Display endpoints and FQDNs are compared ignoring case. Any other defined type is read
		/// as a port number: EndpointString "8080" matches port 8080, and a string that does not
		/// parse never matches.
		/// </summary>
		private static ErrorConditionBase.Match_ResultCode doMatch_Key( TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase )
		{
			TBLErrorCondition_TCPPort tBLErrorCondition_TCPPort = (TBLErrorCondition_TCPPort)inTBLErrorCondition;

			if( tBLErrorCondition_TCPPort.ConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode._100_NotDefine )
			{
				return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
			}

			MNTTCPPort mNTTCPPort = (MNTTCPPort)inMNTBase;

			if( tBLErrorCondition_TCPPort.ConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode._200_ForDisplay )
			{
				if( string.Compare( mNTTCPPort.ForDisplayEndpoint, tBLErrorCondition_TCPPort.EndpointString, true ) == 0 )
				{
					return ErrorConditionBase.Match_ResultCode.Match_Key;
				}
			}
			else if( tBLErrorCondition_TCPPort.ConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode._300_FQDN )
			{
				if( string.Compare( mNTTCPPort.TCPPortInfo.FQDN, tBLErrorCondition_TCPPort.EndpointString, true ) == 0 )
				{
					return ErrorConditionBase.Match_ResultCode.Match_Key;
				}
			}
			else
			{
				int iPortNumber;

				if( int.TryParse( tBLErrorCondition_TCPPort.EndpointString, out iPortNumber ) )
				{
					if( mNTTCPPort.TCPPortInfo.PortNumber == iPortNumber )
					{
						return ErrorConditionBase.Match_ResultCode.Match_Key;
					}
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
		/// Sorts ascending by the rank from doGetConditionTypeInt, so display conditions come
		/// before port-number conditions, and those before FQDN conditions. Two undefined
		/// conditions compare equal.
		/// </summary>
		private static int doCompare_Key( TBLErrorCondition inX, TBLErrorCondition inY )
		{
			TBLErrorCondition_TCPPort tBLErrorCondition_TCPPort_1 = (TBLErrorCondition_TCPPort)inX;
			TBLErrorCondition_TCPPort tBLErrorCondition_TCPPort_2 = (TBLErrorCondition_TCPPort)inY;

			int iConditionType_1 = doGetConditionTypeInt( tBLErrorCondition_TCPPort_1.ConditionType );
			int iConditionType_2 = doGetConditionTypeInt( tBLErrorCondition_TCPPort_2.ConditionType );

			int iResult = iConditionType_1 - iConditionType_2;

			if( iResult != 0 )
			{
				return iResult;
			}

			if( tBLErrorCondition_TCPPort_1.ConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode._100_NotDefine )
			{
				return 0;
			}

			// Port numbers are compared as numbers, so "80" sorts before "443" even though the
			// string "443" is smaller. An unparsable port becomes int.MaxValue and lands after any
			// real port.
			if( tBLErrorCondition_TCPPort_1.ConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode._310_PortNumber )
			{
				int iPortNumber_1;

				if( int.TryParse( tBLErrorCondition_TCPPort_1.EndpointString, out iPortNumber_1 ) == false )
				{
					iPortNumber_1 = int.MaxValue;
				}

				int iPortNumber_2;

				if( int.TryParse( tBLErrorCondition_TCPPort_2.EndpointString, out iPortNumber_2 ) == false )
				{
					iPortNumber_2 = int.MaxValue;
				}

				return iPortNumber_1 - iPortNumber_2;
			}

			// FQDN and display keys are compared ignoring case, matching how doMatch_Key compares
			// them.
			return string.Compare( tBLErrorCondition_TCPPort_1.EndpointString, tBLErrorCondition_TCPPort_2.EndpointString, true );
		}

		/// <summary>
		/// Maps each type to its sort rank. Any type not listed here, including _100_NotDefine,
		/// gets 400 and sorts last.
		/// </summary>
		private static int doGetConditionTypeInt( TBLErrorCondition_TCPPort.ConditionTypeCode inConditionType )
		{
			if( inConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode._200_ForDisplay )
			{
				return 100;
			}

			if( inConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode._310_PortNumber )
			{
				return 200;
			}

			if( inConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode._300_FQDN )
			{
				return 300;
			}

			return 400;
		}

		/// <summary>
		/// Fails only when ResponseMilliSeconds is below the monitor's minimum response time. A
		/// limit of 300 against a minimum of 300 passes.
		/// </summary>
		public static bool CheckErrorConditionIsGood( TBLErrorCondition_TCPPort inTBLErrorCondition_TCPPort, MNTTCPPort inMNTTCPPort )
		{
			if( inTBLErrorCondition_TCPPort.ResponseMilliSeconds < inMNTTCPPort.MinimumResponseTimeMilliSeconds )
			{
				return false;
			}

			return true;
		}
	};
}

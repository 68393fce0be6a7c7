/*
 * Applies the shared routines in ErrorConditionBase to CPU-busy rows keyed by CPUName. An empty
 * CPUName makes a row a wildcard: it matches any CPU sample, sorts after named rows and reports
 * KeyFound false. Rows and samples are cast to the CPU-busy types, so passing any other subtype
 * throws InvalidCastException. CheckErrorConditionIsGood compares the sample's average busy
 * percent against the row's limit.
 */
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_CPUBusy
    {
        public static TBLErrorCondition_CPUBusy GetErrorCondition(
            TBLErrorCondition[] inTBLErrorConditions,
            Bridge.Common.UTCDateTime inNow,
            MNTCPUBusy inMNTCPUBusy)
        {
            return (TBLErrorCondition_CPUBusy)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTCPUBusy, doMatch_Key);
        }
        public static TBLErrorCondition_CPUBusy GetErrorCondition_Less011900(
            TBLErrorCondition[] inTBLErrorConditions,
            Bridge.Common.UTCDateTime inNow,
            MNTCPUBusy inMNTCPUBusy)
        {
            return (TBLErrorCondition_CPUBusy)ErrorConditionBase.GetErrorCondition_Less011900(inTBLErrorConditions, inNow, inMNTCPUBusy, doMatch_Key, KeyFound);
        }
        /// <summary>
        /// Empty CPUName gives Match_NotDefine. Otherwise the name must equal the sample's name
        /// exactly, case included, or the row is Unmatch.
        /// </summary>
        private static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            TBLErrorCondition_CPUBusy loTBLErrorCondition_CPUBusy = (TBLErrorCondition_CPUBusy)inTBLErrorCondition;

            if (string.IsNullOrEmpty(loTBLErrorCondition_CPUBusy.CPUName))
                return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
            if (((MNTCPUBusy)inMNTBase).CPUName == loTBLErrorCondition_CPUBusy.CPUName)
                return ErrorConditionBase.Match_ResultCode.Match_Key;

            return ErrorConditionBase.Match_ResultCode.Unmatch;
        }
        public static int Compare(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return ErrorConditionBase.Compare(inX, inY, doCompare_Key);
        }
        public static bool Duplicate(TBLErrorCondition[] inTBLErrorConditions, TBLErrorCondition inTBLErrorCondition)
        {
            return ErrorConditionBase.Duplicate(inTBLErrorConditions, inTBLErrorCondition, doCompare_Key);
        }
        /// <summary>
        /// Empty or null names sort after set names, and two empty names are equal. Set names
        /// compare case-sensitively.
        /// </summary>
        private static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            TBLErrorCondition_CPUBusy loX = (TBLErrorCondition_CPUBusy)inX;
            TBLErrorCondition_CPUBusy loY = (TBLErrorCondition_CPUBusy)inY;

            if (string.IsNullOrEmpty(loX.CPUName))
            {
                if (string.IsNullOrEmpty(loY.CPUName))
                    return 0;
                return 1;
            }

            if (string.IsNullOrEmpty(loY.CPUName))
                return -1;
            return string.Compare(loX.CPUName, loY.CPUName, false);
        }
        /// <summary>
        /// True only for a set CPUName. Compare_Desc and the Less011900 lookup receive it as their
        /// KeyFound callback.
        /// </summary>
        public static bool KeyFound(TBLErrorCondition inTBLErrorCondition)
        {
            if (string.IsNullOrEmpty(((TBLErrorCondition_CPUBusy)inTBLErrorCondition).CPUName))
                return false;
            return true;
        }
        public static int Compare_Desc(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return ErrorConditionBase.Compare_Desc(inX, inY, doCompare_Key, KeyFound);
        }
        /// <summary>
        /// Good only when the average is strictly below BusyMaxPercent. Example: a limit of 80 with
        /// an average of 80 is not good.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_CPUBusy inTBLErrorCondition_CPUBusy, MNTCPUBusy inMNTCPUBusy)
        {
            if (inTBLErrorCondition_CPUBusy.BusyMaxPercent > inMNTCPUBusy.BusyPercent_Average)
                return true;

            return false;
        }
    }
}

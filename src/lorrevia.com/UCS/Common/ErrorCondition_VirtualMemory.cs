/*
 * Picks the virtual-memory error condition that applies to a monitored sample and judges whether
 * the sample's averaged free space meets that condition's minimums. Selection, ordering and
 * duplicate detection are handed to ErrorConditionBase, with key callbacks that treat every
 * virtual-memory condition as the same key.
 */
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_VirtualMemory
    {
        public static TBLErrorCondition_VirtualMemory GetErrorCondition(
            TBLErrorCondition[] inTBLErrorConditions,
            UTCDateTime inNow,
            MNTVirtualMemory inMNTVirtualMemory)
        {
            // The cast throws if the selected condition is not a TBLErrorCondition_VirtualMemory,
            // and it passes a null result through unchanged.
            return (TBLErrorCondition_VirtualMemory)ErrorConditionBase.GetErrorCondition(
                inTBLErrorConditions,
                inNow,
                inMNTVirtualMemory,
                doMatch_Key);
        }
        private static ErrorConditionBase.Match_ResultCode doMatch_Key(
            TBLErrorCondition inTBLErrorCondition,
            MNTBase inMNTBase)
        {
            // Every condition passes the key stage, since this monitor type supplies nothing to
            // match against.
            return ErrorConditionBase.Match_ResultCode.Match_Key;
        }
        public static int Compare(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return ErrorConditionBase.Compare(inX, inY, doCompare_Key);
        }
        public static bool Duplicate(TBLErrorCondition[] inTBLErrorConditions, TBLErrorCondition inTBLErrorCondition)
        {
            // Because doCompare_Key always returns 0, any two conditions are equal on key, and
            // duplicate detection rests only on what ErrorConditionBase compares.
            return ErrorConditionBase.Duplicate(inTBLErrorConditions, inTBLErrorCondition, doCompare_Key);
        }
        private static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return 0;
        }
        public static bool CheckErrorConditionIsGood(
            TBLErrorCondition_VirtualMemory inTBLErrorCondition_VirtualMemory,
            MNTVirtualMemory inMNTVirtualMemory)
        {
            // A value of -1 disables a threshold. The sample fails when its average is strictly
            // below the minimum. For example, FreeMinPercent 10 with an average of 8 returns
            // false, while an average of exactly 10 passes.
            if (inTBLErrorCondition_VirtualMemory.FreeMinBytes != -1 && inTBLErrorCondition_VirtualMemory.FreeMinBytes > inMNTVirtualMemory.FreeSpaceBytes_Average) return false;
            if (inTBLErrorCondition_VirtualMemory.FreeMinPercent != -1 && inTBLErrorCondition_VirtualMemory.FreeMinPercent > inMNTVirtualMemory.FreeSpacePercent_Average) return false;
            return true;
        }
    }
}

/*
 * Applies the shared routines in ErrorConditionBase to custom-watch rows keyed by CustomWatchCD.
 * There is no wildcard: a row matches only on an equal code, so Match_NotDefine is never produced,
 * and no KeyFound or Less011900 variant is offered. CheckErrorConditionIsGood hands the sample's
 * average, minimum and maximum values to the row's own CheckCondition.
 */
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_Custom
    {
        public static TBLErrorCondition_Custom GetErrorCondition(
            TBLErrorCondition[] inTBLErrorConditions,
            Bridge.Common.UTCDateTime inNow,
            MNTCustomBase inMNTCustomBase)
        {
            return (TBLErrorCondition_Custom)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTCustomBase, doMatch_Key);
        }
        /// <summary>
        /// Returns only Match_Key or Unmatch, so a row is picked only when its CustomWatchCD equals
        /// the sample's.
        /// </summary>
        private static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            TBLErrorCondition_Custom loTBLErrorCondition_Custom = (TBLErrorCondition_Custom)inTBLErrorCondition;
            MNTCustomBase loMNTCustomBase = (MNTCustomBase)inMNTBase;

            if (loTBLErrorCondition_Custom.CustomWatchCD == loMNTCustomBase.CustomWatchCD)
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
        /// Plain case-sensitive string.Compare with no empty-key handling, so a null code sorts
        /// before any set code.
        /// </summary>
        private static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            TBLErrorCondition_Custom loX = (TBLErrorCondition_Custom)inX;
            TBLErrorCondition_Custom loY = (TBLErrorCondition_Custom)inY;

            return string.Compare(loX.CustomWatchCD, loY.CustomWatchCD, false);
        }
        /// <summary>
        /// A row with UseConditional off is always good. Otherwise a true result from
        /// CheckCondition marks the sample as not good.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_Custom inTBLErrorCondition_Custom, MNTCustomBase inMNTCustomBase)
        {
            if (!inTBLErrorCondition_Custom.UseConditional)
                return true;

            if (inTBLErrorCondition_Custom.CheckCondition(
                inMNTCustomBase.CustomValue_Average,
                inMNTCustomBase.CustomValue_Minimum,
                inMNTCustomBase.CustomValue_Maximum))
                return false;


            return true;
        }
    }
}

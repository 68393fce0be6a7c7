/*
 * Applies the shared routines in ErrorConditionBase to database-space rows keyed by DBName, where
 * an empty DBName makes a row a wildcard for any database. Names are matched and compared
 * case-insensitively. CheckErrorConditionIsGood tests free bytes and free percent against optional
 * minimums.
 */
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_DBSpace
    {
        public static TBLErrorCondition_DBSpace GetErrorCondition(
            TBLErrorCondition[] inTBLErrorConditions,
            Bridge.Common.UTCDateTime inNow,
            MNTDBSpace inMNTDBSpace)
        {
            return (TBLErrorCondition_DBSpace)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTDBSpace, doMatch_Key);
        }
        /// <summary>
        /// Empty DBName gives Match_NotDefine. Otherwise names are matched ignoring case, so
        /// "Sales" matches "SALES".
        /// </summary>
        private static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            TBLErrorCondition_DBSpace loTBLErrorCondition_DBSpace = (TBLErrorCondition_DBSpace)inTBLErrorCondition;

            if (string.IsNullOrEmpty(loTBLErrorCondition_DBSpace.DBName))
                return ErrorConditionBase.Match_ResultCode.Match_NotDefine;

            MNTDBSpace loMNTDBSpace = (MNTDBSpace)inMNTBase;

            if (string.Compare(loTBLErrorCondition_DBSpace.DBName, loMNTDBSpace.DBName, true) == 0)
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
        /// Empty names sort after set names. The case-insensitive comparison matches doMatch_Key,
        /// so Duplicate treats names that differ only in case as the same key.
        /// </summary>
        private static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            TBLErrorCondition_DBSpace loX = (TBLErrorCondition_DBSpace)inX;
            TBLErrorCondition_DBSpace loY = (TBLErrorCondition_DBSpace)inY;

            if (string.IsNullOrEmpty(loX.DBName))
            {
                if (string.IsNullOrEmpty(loY.DBName))
                    return 0;
                return 1;
            }

            if (string.IsNullOrEmpty(loY.DBName))
                return -1;
            return string.Compare(loX.DBName, loY.DBName, true);
        }
        /// <summary>
        /// A minimum of -1 turns that check off. Each check that is on must pass, and free space
        /// equal to the minimum passes. Example: FreeMinBytes 1000 with 999 bytes free gives false;
        /// with FreeMinPercent -1 only the byte check applies.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_DBSpace inTBLErrorCondition_DBSpace, MNTDBSpace inMNTDBSpace)
        {
            if (inTBLErrorCondition_DBSpace.FreeMinBytes != -1)
            {
                if (inTBLErrorCondition_DBSpace.FreeMinBytes > inMNTDBSpace.FreeSpaceBytes)
                    return false;
            }
            if (inTBLErrorCondition_DBSpace.FreeMinPercent != -1)
            {
                if (inTBLErrorCondition_DBSpace.FreeMinPercent > inMNTDBSpace.FreeSpacePercent)
                    return false;
            }

            return true;
        }
    }
}

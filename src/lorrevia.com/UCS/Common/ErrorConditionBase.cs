/*
 * Picks, orders and checks for overlaps among error-condition rows for one monitored sample, with
 * the key logic of each type passed in as delegates. Both lookup methods scan the array in the
 * order given. They skip disabled rows and rows whose service window excludes inNow, then let a
 * Match_ConditionKey callback judge the key, so the array's order decides which row wins. Compare
 * and Compare_Desc order rows by level, then key, then start time, then first select tag.
 * Duplicate finds an enabled row that clashes with another on level, window and key. The class
 * keeps no state; the ErrorCondition_* classes supply the callbacks.
 */
using System;

using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
    class ErrorConditionBase
    {
        /// <summary>
        /// Outcome of a key callback. In the shown callbacks, Match_NotDefine is returned when the
        /// row leaves its key empty, so the row acts as a wildcard.
        /// </summary>
        internal enum Match_ResultCode
        {
            Match_Key = 100,
            Match_NotDefine = 200,
            Unmatch = 900
        }

        internal delegate int Compare_ConditionKey(TBLErrorCondition inX, TBLErrorCondition inY);
        internal delegate int Compare_ExceptKey(TBLErrorExcept inX, TBLErrorExcept inY);
        internal delegate Match_ResultCode Match_ConditionKey(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase);
        internal delegate bool KeyFound(TBLErrorCondition inTBLErrorCondition);

        /// <summary>
        /// Returns the first enabled, in-window row whose callback result is not Unmatch, so a
        /// wildcard (Match_NotDefine) row placed before a keyed row wins over it. Returns null on
        /// an empty array or when nothing qualifies.
        /// </summary>
        internal static TBLErrorCondition GetErrorCondition(
            TBLErrorCondition[] inTBLErrorConditions,
            Bridge.Common.UTCDateTime inNow,
            MNTBase inMNTBase,
            Match_ConditionKey inMatch_ConditionKey)
        {
            foreach (TBLErrorCondition loTBLErrorCondition in inTBLErrorConditions)
            {
                if (loTBLErrorCondition.IsEnable == false)
                    continue;

                // The window is inclusive at both ends: a row whose start or end equals inNow is
                // kept.
                if (loTBLErrorCondition.ServiceStartTime.DateTime > inNow.DateTime)
                    continue;
                if (loTBLErrorCondition.ServiceEndTime.DateTime < inNow.DateTime)
                    continue;

                if (inMatch_ConditionKey(loTBLErrorCondition, inMNTBase) == Match_ResultCode.Unmatch)
                    continue;
                return loTBLErrorCondition;
            }
            return null;
        }
        /// <summary>
        /// A keyed match (Match_Key) returns at once. Wildcard rows are only remembered, and the
        /// last one seen is returned if no keyed row matches. Example: rows [A with empty key, B
        /// keyed "C0"]: a sample for "C0" gives B, a sample for "C1" gives A, and with no wildcard
        /// row the result is null.
        /// </summary>
        internal static TBLErrorCondition GetErrorCondition_Less011900(
            TBLErrorCondition[] inTBLErrorConditions,
            Bridge.Common.UTCDateTime inNow,
            MNTBase inMNTBase,
            Match_ConditionKey inMatch_ConditionKey,
            KeyFound inKeyFound)
        {
            TBLErrorCondition loTBLErrorCondition_NotDefine = null;
            foreach (TBLErrorCondition loTBLErrorCondition in inTBLErrorConditions)
            {
                if (loTBLErrorCondition.IsEnable == false)
                    continue;

                if (loTBLErrorCondition.ServiceStartTime.DateTime > inNow.DateTime)
                    continue;
                if (loTBLErrorCondition.ServiceEndTime.DateTime < inNow.DateTime)
                    continue;

                Match_ResultCode loMatch_Result = inMatch_ConditionKey(loTBLErrorCondition, inMNTBase);
                if (loMatch_Result == Match_ResultCode.Match_Key)
                    return loTBLErrorCondition;
                if (loMatch_Result == Match_ResultCode.Match_NotDefine)
                    loTBLErrorCondition_NotDefine = loTBLErrorCondition;
            }

            return loTBLErrorCondition_NotDefine;
        }
        /// <summary>
        /// Ascending order: lower level first, then the per-type key, then the later
        /// ServiceStartTime first (the arguments are swapped), then rows with select tags before
        /// rows without, then the first tag, compared case-sensitively. Example: equal level and
        /// key with starts T1 &lt; T2: the T2 row sorts first.
        /// </summary>
        internal static int Compare(TBLErrorCondition inX, TBLErrorCondition inY, Compare_ConditionKey inCompare_Key)
        {
            int loResult;

            // Subtracting the enum values as ints gives the sign of the level comparison.
            loResult = (int)inX.ErrorConditionLevel - (int)inY.ErrorConditionLevel;
            if (loResult != 0)
                return loResult;

            loResult = inCompare_Key(inX, inY);
            if (loResult != 0)
                return loResult;

            loResult = DateTime.Compare(inY.ServiceStartTime.DateTime, inX.ServiceStartTime.DateTime);
            if (loResult != 0)
                return loResult;

            // A row with no select tags sorts after one that has tags. Two rows with no tags are
            // equal.
            if (inX.SelectTags.Length == 0)
            {
                if (inY.SelectTags.Length == 0)
                    return 0;
                else
                    return 1;
            }
            else
            {
                if (inY.SelectTags.Length == 0)
                    return -1;
            }

            return string.Compare(inX.SelectTags[0], inY.SelectTags[0], false);
        }
        /// <summary>
        /// Level and key are ordered as in Compare. The remaining keys depend on inKeyFound(inX).
        /// In the shown key comparers, a 0 from the key step means both rows are keyed or both are
        /// wildcards. Keyed rows put the later start first and tagged rows first. Wildcard rows put
        /// the earlier start first, untagged rows first, and first tags in reverse order.
        /// </summary>
        internal static int Compare_Desc(
            TBLErrorCondition inX, 
            TBLErrorCondition inY, 
            Compare_ConditionKey inCompare_Key, 
            KeyFound inKeyFound)
        {
            int loResult;

            loResult = (int)inX.ErrorConditionLevel - (int)inY.ErrorConditionLevel;
            if (loResult != 0)
                return loResult;

            loResult = inCompare_Key(inX, inY);
            if (loResult != 0)
                return loResult;

            bool loKeyFound = inKeyFound(inX);

            if (loKeyFound)
                loResult = DateTime.Compare(inY.ServiceStartTime.DateTime, inX.ServiceStartTime.DateTime);
            else
                loResult = DateTime.Compare(inX.ServiceStartTime.DateTime, inY.ServiceStartTime.DateTime);
            if (loResult != 0)
                return loResult;

            if (loKeyFound)
            {
                if (inX.SelectTags.Length == 0)
                {
                    if (inY.SelectTags.Length == 0)
                        return 0;
                    else
                        return 1;
                }
                else
                {
                    if (inY.SelectTags.Length == 0)
                        return -1;
                }

                return string.Compare(inX.SelectTags[0], inY.SelectTags[0], false);
            }
            else
            {
                if (inX.SelectTags.Length == 0)
                {
                    if (inY.SelectTags.Length == 0)
                        return 0;
                    else
                        return -1;
                }
                else
                {
                    if (inY.SelectTags.Length == 0)
                        return 1;
                }

                return string.Compare(inY.SelectTags[0], inX.SelectTags[0], false);
            }
        }

        /// <summary>
        /// Same ordering as the TBLErrorCondition overload of Compare, for except rows, with the
        /// key comparison supplied by Compare_ExceptKey.
        /// </summary>
        internal static int Compare(TBLErrorExcept inX, TBLErrorExcept inY, Compare_ExceptKey inCompare_Key)
        {
            int loResult = (int)inX.ErrorConditionLevel - (int)inY.ErrorConditionLevel;
            if (loResult != 0)
                return loResult;

            loResult = inCompare_Key(inX, inY);
            if (loResult != 0)
                return loResult;

            loResult = DateTime.Compare(inY.ServiceStartTime.DateTime, inX.ServiceStartTime.DateTime);
            if (loResult != 0)
                return loResult;

            if (inX.SelectTags.Length == 0)
            {
                if (inY.SelectTags.Length == 0)
                    return 0;
                else
                    return 1;
            }
            else
            {
                if (inY.SelectTags.Length == 0)
                    return -1;
            }

            return string.Compare(inX.SelectTags[0], inY.SelectTags[0], false);
        }
        /// <summary>
        /// True when another enabled row with a different ErrorConditionID clashes with the input:
        /// same level, touching or overlapping window, and an equal key (inCompare_Key returns 0).
        /// A disabled input never clashes.
        /// </summary>
        internal static bool Duplicate(TBLErrorCondition[] inTBLErrorConditions, TBLErrorCondition inTBLErrorCondition, Compare_ConditionKey inCompare_Key)
        {
            if (inTBLErrorCondition.IsEnable == false)
                return false;

            TBLErrorCondition.ErrorConditionLevelCode loErrorConditionLevel = inTBLErrorCondition.ErrorConditionLevel;
            foreach (TBLErrorCondition loTBLErrorCondition in inTBLErrorConditions)
            {
                if (loTBLErrorCondition.IsEnable == false)
                    continue;
                if (loTBLErrorCondition.ErrorConditionID == inTBLErrorCondition.ErrorConditionID)
                    continue; // same

                if (loTBLErrorCondition.ErrorConditionLevel != loErrorConditionLevel)
                    continue;

                // Windows overlap inclusively. Example: other [10,20] and input [20,30] share the
                // instant 20, so the row is not skipped.
                if (loTBLErrorCondition.ServiceStartTime.DateTime > inTBLErrorCondition.ServiceEndTime.DateTime)
                    continue;
                if (loTBLErrorCondition.ServiceEndTime.DateTime < inTBLErrorCondition.ServiceStartTime.DateTime)
                    continue;

                if (inCompare_Key(loTBLErrorCondition, inTBLErrorCondition) != 0)
                    continue;

                // At Node level the NodeIDs must also be equal, and at NodeGroup level the select
                // tags must match. At any other level the equal key alone is enough.
                if (loErrorConditionLevel == TBLErrorCondition.ErrorConditionLevelCode.Node)
                {
                    if (loTBLErrorCondition.NodeID == inTBLErrorCondition.NodeID)
                        return true;
                }
                else if (loErrorConditionLevel == TBLErrorCondition.ErrorConditionLevelCode.NodeGroup)
                {
                    // judge SelectTags
                    if (loTBLErrorCondition.MatchSelectTag(inTBLErrorCondition.SelectTags))
                        return true;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
    }
}

using System;

using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
    class ErrorConditionBase
    {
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

        internal static TBLErrorCondition GetErrorCondition(
            TBLErrorCondition[] inTBLErrorConditions,
            Bridge.Common.UTCDateTime inNow,
            MNTBase inMNTBase,
            Match_ConditionKey inMatch_ConditionKey)
        {
            foreach (TBLErrorCondition a in inTBLErrorConditions)
            {
                if (a.IsEnable == false)
                    continue;

                if (a.ServiceStartTime.DateTime > inNow.DateTime)
                    continue;
                if (a.ServiceEndTime.DateTime < inNow.DateTime)
                    continue;

                if (inMatch_ConditionKey(a, inMNTBase) == Match_ResultCode.Unmatch)
                    continue;
                return a;
            }
            return null;
        }
        internal static TBLErrorCondition GetErrorCondition_Less011900(
            TBLErrorCondition[] inTBLErrorConditions,
            Bridge.Common.UTCDateTime inNow,
            MNTBase inMNTBase,
            Match_ConditionKey inMatch_ConditionKey,
            KeyFound inKeyFound)
        {
            TBLErrorCondition w = null;
            foreach (TBLErrorCondition a in inTBLErrorConditions)
            {
                if (a.IsEnable == false)
                    continue;

                if (a.ServiceStartTime.DateTime > inNow.DateTime)
                    continue;
                if (a.ServiceEndTime.DateTime < inNow.DateTime)
                    continue;

                Match_ResultCode z = inMatch_ConditionKey(a, inMNTBase);
                if (z == Match_ResultCode.Match_Key)
                    return a;
                if (z == Match_ResultCode.Match_NotDefine)
                    w = a;
            }

            return w;
        }
        internal static int Compare(TBLErrorCondition inX, TBLErrorCondition inY, Compare_ConditionKey inCompare_Key)
        {
            int a;

            a = (int)inX.ErrorConditionLevel - (int)inY.ErrorConditionLevel;
            if (a != 0)
                return a;

            a = inCompare_Key(inX, inY);
            if (a != 0)
                return a;

            a = DateTime.Compare(inY.ServiceStartTime.DateTime, inX.ServiceStartTime.DateTime);
            if (a != 0)
                return a;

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
        internal static int Compare_Desc(
            TBLErrorCondition inX, 
            TBLErrorCondition inY, 
            Compare_ConditionKey inCompare_Key, 
            KeyFound inKeyFound)
        {
            int a;

            a = (int)inX.ErrorConditionLevel - (int)inY.ErrorConditionLevel;
            if (a != 0)
                return a;

            a = inCompare_Key(inX, inY);
            if (a != 0)
                return a;

            bool b = inKeyFound(inX);

            if (b)
                a = DateTime.Compare(inY.ServiceStartTime.DateTime, inX.ServiceStartTime.DateTime);
            else
                a = DateTime.Compare(inX.ServiceStartTime.DateTime, inY.ServiceStartTime.DateTime);
            if (a != 0)
                return a;

            if (b)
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

        internal static int Compare(TBLErrorExcept inX, TBLErrorExcept inY, Compare_ExceptKey inCompare_Key)
        {
            int a = (int)inX.ErrorConditionLevel - (int)inY.ErrorConditionLevel;
            if (a != 0)
                return a;

            a = inCompare_Key(inX, inY);
            if (a != 0)
                return a;

            a = DateTime.Compare(inY.ServiceStartTime.DateTime, inX.ServiceStartTime.DateTime);
            if (a != 0)
                return a;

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
        internal static bool Duplicate(TBLErrorCondition[] inTBLErrorConditions, TBLErrorCondition inTBLErrorCondition, Compare_ConditionKey inCompare_Key)
        {
            if (inTBLErrorCondition.IsEnable == false)
                return false;

            TBLErrorCondition.ErrorConditionLevelCode a = inTBLErrorCondition.ErrorConditionLevel;
            foreach (TBLErrorCondition b in inTBLErrorConditions)
            {
                if (b.IsEnable == false)
                    continue;
                if (b.ErrorConditionID == inTBLErrorCondition.ErrorConditionID)
                    continue; // same

                if (b.ErrorConditionLevel != a)
                    continue;

                if (b.ServiceStartTime.DateTime > inTBLErrorCondition.ServiceEndTime.DateTime)
                    continue;
                if (b.ServiceEndTime.DateTime < inTBLErrorCondition.ServiceStartTime.DateTime)
                    continue;

                if (inCompare_Key(b, inTBLErrorCondition) != 0)
                    continue;

                if (a == TBLErrorCondition.ErrorConditionLevelCode.Node)
                {
                    if (b.NodeID == inTBLErrorCondition.NodeID)
                        return true;
                }
                else if (a == TBLErrorCondition.ErrorConditionLevelCode.NodeGroup)
                {
                    // judge SelectTags
                    if (b.MatchSelectTag(inTBLErrorCondition.SelectTags))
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

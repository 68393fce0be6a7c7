/*
 * Applies the shared routines in ErrorConditionBase to disk-busy rows keyed by DriveName. An empty
 * DriveName makes a row a wildcard: it matches any drive, sorts after named rows and reports
 * KeyFound false. Rows and samples are cast to the disk-busy types, so any other subtype throws
 * InvalidCastException. CheckErrorConditionIsGood compares the sample's average busy percent
 * against the row's limit.
 */
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_DiskBusy
    {
        public static TBLErrorCondition_DiskBusy GetErrorCondition(
            TBLErrorCondition[] inTBLErrorConditions,
            Bridge.Common.UTCDateTime inNow,
            MNTDiskBusy inMNTDiskBusy)
        {
            return (TBLErrorCondition_DiskBusy)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTDiskBusy, doMatch_Key);
        }
        public static TBLErrorCondition_DiskBusy GetErrorCondition_Less011900(
            TBLErrorCondition[] inTBLErrorConditions,
            Bridge.Common.UTCDateTime inNow,
            MNTDiskBusy inMNTDiskBusy)
        {
            return (TBLErrorCondition_DiskBusy)ErrorConditionBase.GetErrorCondition_Less011900(inTBLErrorConditions, inNow, inMNTDiskBusy, doMatch_Key, KeyFound);
        }
        /// <summary>
        /// Empty DriveName gives Match_NotDefine. Otherwise the drive name must equal the sample's
        /// exactly, case included, or the row is Unmatch.
        /// </summary>
        private static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            TBLErrorCondition_DiskBusy loTBLErrorCondition_DiskBusy = (TBLErrorCondition_DiskBusy)inTBLErrorCondition;

            if (string.IsNullOrEmpty(loTBLErrorCondition_DiskBusy.DriveName))
                return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
            if (((MNTDiskBusy)inMNTBase).DriveName == loTBLErrorCondition_DiskBusy.DriveName)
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
        /// Empty or null drive names sort after set names, and two empty names are equal. Set names
        /// compare case-sensitively, unlike DBName.
        /// </summary>
        private static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            TBLErrorCondition_DiskBusy loX = (TBLErrorCondition_DiskBusy)inX;
            TBLErrorCondition_DiskBusy loY = (TBLErrorCondition_DiskBusy)inY;

            if (string.IsNullOrEmpty(loX.DriveName))
            {
                if (string.IsNullOrEmpty(loY.DriveName))
                    return 0;
                return 1;
            }

            if (string.IsNullOrEmpty(loY.DriveName))
                return -1;
            return string.Compare(loX.DriveName, loY.DriveName, false);
        }
        /// <summary>
        /// True only for a set DriveName. It is the KeyFound callback for Compare_Desc and the
        /// Less011900 lookup.
        /// </summary>
        public static bool KeyFound(TBLErrorCondition inTBLErrorCondition)
        {
            if (string.IsNullOrEmpty(((TBLErrorCondition_DiskBusy)inTBLErrorCondition).DriveName))
                return false;
            return true;
        }
        /// <summary>
        /// The order of the wildcard rows is reversed relative to Compare, as described in
        /// ErrorConditionBase.Compare_Desc.
        /// </summary>
        public static int Compare_Desc(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return ErrorConditionBase.Compare_Desc(inX, inY, doCompare_Key, KeyFound);
        }

        /// <summary>
        /// Good only when the average is strictly below BusyMaxPercent. Example: a limit of 90 with
        /// an average of 89.5 is good, and an average of 90 is not.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_DiskBusy inTBLErrorCondition_DiskBusy, MNTDiskBusy inMNTDiskBusy)
        {
            if (inTBLErrorCondition_DiskBusy.BusyMaxPercent > inMNTDiskBusy.BusyPercent_Average)
                return true;

            return false;
        }
    }
}

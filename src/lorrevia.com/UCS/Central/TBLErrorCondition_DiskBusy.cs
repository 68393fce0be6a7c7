/*
 * Holds a disk-busy condition: a drive name and a maximum busy percent, decoded from the first two
 * value fields in GetValues order, with "" and 100 for a new condition.
 */
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLErrorCondition_DiskBusy : TBLErrorCondition
    {
        public string DriveName { get; set; } = "";
        public int BusyMaxPercent { get; set; } = 100;

        public TBLErrorCondition_DiskBusy() : base(ErrorConditionTypeCode.DiskBusy)
        {
        }

        public TBLErrorCondition_DiskBusy(string inEncodeString) : base(inEncodeString)
        {
            DriveName = Values[0];
            BusyMaxPercent = TBLEncoder.ToInt(Values[1]);
        }

        protected override object[] GetValues()
        {
            return new object[] { DriveName, BusyMaxPercent };
        }
    }
}

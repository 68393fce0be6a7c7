/*
 * Holds a CPU-busy condition: a CPU name and a maximum busy percent, read from the first two value
 * fields and written back by GetValues in that same order, with "" and 100 for a new condition.
 */
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLErrorCondition_CPUBusy : TBLErrorCondition
    {
        public string CPUName { get; set; } = "";
        public int BusyMaxPercent { get; set; } = 100;

        public TBLErrorCondition_CPUBusy() : base(ErrorConditionTypeCode.CPUBusy)
        {
        }

        public TBLErrorCondition_CPUBusy(string inEncodeString) : base(inEncodeString)
        {
            CPUName = Values[0];
            BusyMaxPercent = TBLEncoder.ToInt(Values[1]);
        }

        protected override object[] GetValues()
        {
            return new object[] { CPUName, BusyMaxPercent };
        }
    }
}

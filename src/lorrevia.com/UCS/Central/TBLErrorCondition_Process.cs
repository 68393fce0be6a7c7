/*
 * Holds a process condition: a process name with minimum and maximum counts, decoded from three
 * value fields in the order GetValues writes them; a new condition starts with both counts at -1.
 */
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLErrorCondition_Process : TBLErrorCondition
    {
        public string ProcessName { get; set; } = "";
        public int ProcessMinCount { get; set; } = -1;
        public int ProcessMaxCount { get; set; } = -1;

        public TBLErrorCondition_Process() : base(ErrorConditionTypeCode.Process)
        {
        }

        public TBLErrorCondition_Process(string inEncodeString) : base(inEncodeString)
        {
            ProcessName = Values[0];
            ProcessMinCount = TBLEncoder.ToInt(Values[1]);
            ProcessMaxCount = TBLEncoder.ToInt(Values[2]);
        }

        protected override object[] GetValues()
        {
            return new object[] { ProcessName, ProcessMinCount, ProcessMaxCount };
        }
    }
}

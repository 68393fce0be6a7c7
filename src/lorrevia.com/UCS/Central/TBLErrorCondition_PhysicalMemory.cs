/*
 * Holds a physical-memory condition: minimum free bytes and percent with no name field, so they
 * sit at value fields 0 and 1 rather than 1 and 2 as in the disk-space type.
 */
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLErrorCondition_PhysicalMemory : TBLErrorCondition
    {
        public long FreeMinBytes { get; set; } = -1;
        public int FreeMinPercent { get; set; } = -1;

        public TBLErrorCondition_PhysicalMemory() : base(ErrorConditionTypeCode.PhysicalMemory)
        {
        }

        public TBLErrorCondition_PhysicalMemory(string inEncodeString) : base(inEncodeString)
        {
            FreeMinBytes = TBLEncoder.ToLong(Values[0]);
            FreeMinPercent = TBLEncoder.ToInt(Values[1]);
        }

        protected override object[] GetValues()
        {
            return new object[] { FreeMinBytes, FreeMinPercent };
        }
    }
}

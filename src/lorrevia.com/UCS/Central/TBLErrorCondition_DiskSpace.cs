/*
 * Holds the disk-space condition that the example prints: a drive name with minimum free bytes and
 * percent, decoded from three value fields in the order GetValues writes them, both minimums
 * starting at -1.
 */
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLErrorCondition_DiskSpace : TBLErrorCondition
    {
        public string DriveName { get; set; } = "";
        public long FreeMinBytes { get; set; } = -1;
        public int FreeMinPercent { get; set; } = -1;

        public TBLErrorCondition_DiskSpace() : base(ErrorConditionTypeCode.DiskSpace)
        {
        }

        public TBLErrorCondition_DiskSpace(string inEncodeString) : base(inEncodeString)
        {
            DriveName = Values[0];
            FreeMinBytes = TBLEncoder.ToLong(Values[1]);
            FreeMinPercent = TBLEncoder.ToInt(Values[2]);
        }

        protected override object[] GetValues()
        {
            return new object[] { DriveName, FreeMinBytes, FreeMinPercent };
        }
    }
}

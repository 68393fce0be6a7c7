/*
 * Holds a database-space condition: a database name with minimum free bytes and percent, decoded
 * from three value fields in the order GetValues writes them; a new condition starts with both
 * minimums at -1.
 */
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLErrorCondition_DBSpace : TBLErrorCondition
    {
        public string DBName { get; set; } = "";
        public long FreeMinBytes { get; set; } = -1;
        public int FreeMinPercent { get; set; } = -1;

        public TBLErrorCondition_DBSpace() : base(ErrorConditionTypeCode.DBSpace)
        {
        }

        public TBLErrorCondition_DBSpace(string inEncodeString) : base(inEncodeString)
        {
            DBName = Values[0];
            FreeMinBytes = TBLEncoder.ToLong(Values[1]);
            FreeMinPercent = TBLEncoder.ToInt(Values[2]);
        }

        protected override object[] GetValues()
        {
            return new object[] { DBName, FreeMinBytes, FreeMinPercent };
        }
    }
}

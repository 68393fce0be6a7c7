/*
 * Holds an HTTP condition: a condition type, an endpoint string and a response time in
 * milliseconds, decoded from three value fields in the order GetValues writes them.
 */
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLErrorCondition_Http : TBLErrorCondition
    {
        public enum ConditionTypeCode
        {
            _100_NotDefine = 100,
            _200_ForDisplay = 200,
            _300_ForUse = 300,
        }

        public ConditionTypeCode ConditionType { get; set; } = ConditionTypeCode._100_NotDefine;
        public string EndpointString { get; set; } = "";
        public long ResponseMilliSeconds { get; set; }

        public TBLErrorCondition_Http() : base(ErrorConditionTypeCode.Http)
        {
        }

        public TBLErrorCondition_Http(string inEncodeString) : base(inEncodeString)
        {
            // The cast is unchecked, so a stored code other than 100, 200 or 300 is kept as an
            // unnamed value.
            ConditionType = (ConditionTypeCode)TBLEncoder.ToInt(Values[0]);
            EndpointString = Values[1];
            ResponseMilliSeconds = TBLEncoder.ToLong(Values[2]);
        }

        protected override object[] GetValues()
        {
            return new object[] { ConditionType, EndpointString, ResponseMilliSeconds };
        }
    }
}

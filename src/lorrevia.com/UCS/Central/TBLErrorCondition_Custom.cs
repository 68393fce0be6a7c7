/*
 * Holds a custom-watch condition and judges a sample against it. The decoding constructor reads
 * five value fields in the order GetValues writes them, so the two must change together.
 * CheckCondition picks the average, minimum or maximum by ConditionalValueType and compares it
 * with the threshold by ConditionalOperator; it does not consult UseConditional.
 */
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLErrorCondition_Custom : TBLErrorCondition
    {
        // Which of the sample's three values is compared with the threshold.
        public enum ConditionalValueTypeCode
        {
            Average = 1,
            Minimum = 2,
            Maximum = 3,
        }

        public enum ConditionalOperatorCode
        {
            GreaterThan = 1,
            GreaterEqual = 2,
            LessThan = 3,
            LessEqual = 4,
        }

        public string CustomWatchCD { get; set; } = "";
        public bool UseConditional { get; set; }
        public ConditionalValueTypeCode ConditionalValueType { get; set; } = ConditionalValueTypeCode.Average;
        public ConditionalOperatorCode ConditionalOperator { get; set; } = ConditionalOperatorCode.GreaterThan;
        public double ConditionalThreshold { get; set; }

        public TBLErrorCondition_Custom() : base(ErrorConditionTypeCode.Custom)
        {
        }

        public TBLErrorCondition_Custom(string inEncodeString) : base(inEncodeString)
        {
            CustomWatchCD = Values[0];
            UseConditional = TBLEncoder.ToBool(Values[1]);
            // The casts are unchecked, so a number outside these enums is kept and later handled
            // by the defaults in CheckCondition.
            ConditionalValueType = (ConditionalValueTypeCode)TBLEncoder.ToInt(Values[2]);
            ConditionalOperator = (ConditionalOperatorCode)TBLEncoder.ToInt(Values[3]);
            ConditionalThreshold = TBLEncoder.ToDouble(Values[4]);
        }

        protected override object[] GetValues()
        {
            return new object[] { CustomWatchCD, UseConditional, ConditionalValueType, ConditionalOperator, ConditionalThreshold };
        }

        // True when the sample breaks the condition: "value operator threshold" holds.
        public bool CheckCondition(double inAverage, double inMinimum, double inMaximum)
        {
            // Average unless Minimum or Maximum is chosen, so an unknown value type also compares
            // the average.
            double loValue = inAverage;

            if (ConditionalValueType == ConditionalValueTypeCode.Minimum)
                loValue = inMinimum;
            else if (ConditionalValueType == ConditionalValueTypeCode.Maximum)
                loValue = inMaximum;

            // Any operator code not listed, GreaterThan included, tests >. With Maximum, LessEqual
            // and threshold 10, a maximum of 8 gives 8 <= 10, true.
            switch (ConditionalOperator)
            {
                case ConditionalOperatorCode.GreaterEqual: return loValue >= ConditionalThreshold;
                case ConditionalOperatorCode.LessThan: return loValue < ConditionalThreshold;
                case ConditionalOperatorCode.LessEqual: return loValue <= ConditionalThreshold;
                default: return loValue > ConditionalThreshold;
            }
        }
    }
}

/*
 * Holds an event-log condition: patterns for log name, source and message, each with its own
 * ignore-case flag, plus an entry type and a message ID. The decoding constructor reads eight
 * value fields in exactly the order GetValues lists them. Flags read as "1" or other, and the
 * entry type is an unchecked cast. Adding a field means changing both at the same position.
 */
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLErrorCondition_EventLog : TBLErrorCondition
    {
        public string LogNamePattern { get; set; } = "";
        public bool LogNameIgnoreCase { get; set; }
        public EventLogTypeCode EntryType { get; set; } = EventLogTypeCode.Error;
        public string SourcePattern { get; set; } = "";
        public bool SourceIgnoreCase { get; set; }
        public long MessageID { get; set; } = -1;
        public string MessagePattern { get; set; } = "";
        public bool MessageIgnoreCase { get; set; }

        public TBLErrorCondition_EventLog() : base(ErrorConditionTypeCode.EventLog)
        {
        }

        public TBLErrorCondition_EventLog(string inEncodeString) : base(inEncodeString)
        {
            LogNamePattern = Values[0];
            LogNameIgnoreCase = TBLEncoder.ToBool(Values[1]);
            EntryType = (EventLogTypeCode)TBLEncoder.ToInt(Values[2]);
            SourcePattern = Values[3];
            SourceIgnoreCase = TBLEncoder.ToBool(Values[4]);
            MessageID = TBLEncoder.ToLong(Values[5]);
            MessagePattern = Values[6];
            MessageIgnoreCase = TBLEncoder.ToBool(Values[7]);
        }

        protected override object[] GetValues()
        {
            return new object[] { LogNamePattern, LogNameIgnoreCase, EntryType, SourcePattern, SourceIgnoreCase, MessageID, MessagePattern, MessageIgnoreCase };
        }
    }
}

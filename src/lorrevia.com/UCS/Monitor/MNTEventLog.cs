/*
 * Holds one event-log entry on top of MNTBase: the log name, entry type, source, message code and
 * message text.
 */
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
    public class MNTEventLog : MNTBase
    {
        public string LogName { get; set; } = "";
        public EventLogTypeCode EventLogType { get; set; }
        public string Source { get; set; } = "";
        public long MessageCD { get; set; }
        public string Message { get; set; } = "";
    }
}

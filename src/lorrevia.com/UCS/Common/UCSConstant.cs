/*
 * Declares enumerations of fixed integer codes. Each member has an explicit value, so the codes
 * can be stored or compared as plain numbers. The file holds only declarations, with no behavior
 * or shared state.
 */
namespace lorrevia.com.UCS.Common
{
    public enum FolderPathMatchVersionCode
    {
        v010500 = 10500,
        v010600 = 10600,
        v010700 = 10700,
    }

    public enum MonitorStatusTypeCode
    {
        _100_Normality = 100,
        _300_Error = 300,
    }

    /// <summary>
    /// The values are distinct powers of two, from 1 to 16, so any sum of several values differs
    /// from every single value.
    /// </summary>
    public enum EventLogTypeCode
    {
        Error = 1,
        Warning = 2,
        Information = 4,
        SuccessAudit = 8,
        FailureAudit = 16,
    }

    public enum ErrorConditionTypeCode
    {
        EventLog = 1,
        TextLog = 2,
        TextLog_NodeManagerStatus = 3,
        TextLog_UCSTalkStatus = 4,
        CPUBusy = 5,
        Custom = 6,
        DiskBusy = 7,
        DiskSpace = 8,
        PhysicalMemory = 9,
        VirtualMemory = 10,
        Ping = 11,
        Http = 12,
        TCPPort = 13,
        Process = 14,
        DBSpace = 15,
    }

    public enum ErrorExceptTypeCode
    {
        EventLog = 1,
        TextLog = 2,
    }
}

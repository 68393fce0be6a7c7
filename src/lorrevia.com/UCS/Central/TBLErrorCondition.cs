using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    // One row of A11T: an error condition that a node's samples are judged against.
    public abstract class TBLErrorCondition
    {
        // Ascending from the most specific: GetErrorCondition takes the first match.
        public enum ErrorConditionLevelCode
        {
            Node = 100,
            NodeGroup = 200,
            Owner = 300,
        }

        private const int c_CommonCount = 8;

        public int ErrorConditionID { get; set; }
        public ErrorConditionTypeCode ErrorConditionType { get; set; }
        public ErrorConditionLevelCode ErrorConditionLevel { get; set; } = ErrorConditionLevelCode.Owner;
        public string NodeID { get; set; } = "";
        public bool IsEnable { get; set; } = true;
        public UTCDateTime ServiceStartTime { get; set; } = new UTCDateTime(DateTime.MinValue);
        public UTCDateTime ServiceEndTime { get; set; } = new UTCDateTime(DateTime.MaxValue);
        public string[] SelectTags { get; set; } = new string[0];

        // The type's own fields of the decoded string, for the subclass's constructor.
        protected string[] Values { get; private set; }

        protected TBLErrorCondition(ErrorConditionTypeCode inErrorConditionType)
        {
            ErrorConditionType = inErrorConditionType;
        }

        protected TBLErrorCondition(string inEncodeString)
        {
            string[] loFields = TBLEncoder.Decode(inEncodeString);

            ErrorConditionID = TBLEncoder.ToInt(loFields[0]);
            ErrorConditionType = (ErrorConditionTypeCode)TBLEncoder.ToInt(loFields[1]);
            ErrorConditionLevel = (ErrorConditionLevelCode)TBLEncoder.ToInt(loFields[2]);
            NodeID = loFields[3];
            IsEnable = TBLEncoder.ToBool(loFields[4]);
            ServiceStartTime = TBLEncoder.ToUTCDateTime(loFields[5]);
            ServiceEndTime = TBLEncoder.ToUTCDateTime(loFields[6]);
            SelectTags = TBLEncoder.Decode(loFields[7]);
            Values = new string[loFields.Length - c_CommonCount];
            Array.Copy(loFields, c_CommonCount, Values, 0, Values.Length);
        }

        public string EncodeString
        {
            get
            {
                return TBLEncoder.Encode(
                    new object[] { ErrorConditionID, ErrorConditionType, ErrorConditionLevel, NodeID, IsEnable, ServiceStartTime, ServiceEndTime, SelectTags },
                    GetValues());
            }
        }

        protected abstract object[] GetValues();

        public bool MatchSelectTag(string[] inSelectTags)
        {
            foreach (string loSelectTag in inSelectTags)
            {
                if (Array.IndexOf(SelectTags, loSelectTag) < 0)
                    return false;
            }
            return true;
        }

        public static TBLErrorCondition[] GetTBLErrorConditions(string inSQL, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            List<TBLErrorCondition> loResults = new List<TBLErrorCondition>();

            foreach (string loEncodeString in TBLEncoder.GetEncodeStrings(inSQL, inUCSDBConnectOwner, "A11"))
                loResults.Add(doCreate(loEncodeString));
            return loResults.ToArray();
        }

        private static TBLErrorCondition doCreate(string inEncodeString)
        {
            switch ((ErrorConditionTypeCode)TBLEncoder.ToInt(TBLEncoder.Decode(inEncodeString)[1]))
            {
                case ErrorConditionTypeCode.EventLog: return new TBLErrorCondition_EventLog(inEncodeString);
                case ErrorConditionTypeCode.TextLog:
                case ErrorConditionTypeCode.TextLog_NodeManagerStatus:
                case ErrorConditionTypeCode.TextLog_UCSTalkStatus: return new TBLErrorCondition_TextLog(inEncodeString);
                case ErrorConditionTypeCode.CPUBusy: return new TBLErrorCondition_CPUBusy(inEncodeString);
                case ErrorConditionTypeCode.Custom: return new TBLErrorCondition_Custom(inEncodeString);
                case ErrorConditionTypeCode.DiskBusy: return new TBLErrorCondition_DiskBusy(inEncodeString);
                case ErrorConditionTypeCode.DiskSpace: return new TBLErrorCondition_DiskSpace(inEncodeString);
                case ErrorConditionTypeCode.PhysicalMemory: return new TBLErrorCondition_PhysicalMemory(inEncodeString);
                case ErrorConditionTypeCode.VirtualMemory: return new TBLErrorCondition_VirtualMemory(inEncodeString);
                case ErrorConditionTypeCode.Ping: return new TBLErrorCondition_Ping(inEncodeString);
                case ErrorConditionTypeCode.Http: return new TBLErrorCondition_Http(inEncodeString);
                case ErrorConditionTypeCode.TCPPort: return new TBLErrorCondition_TCPPort(inEncodeString);
                case ErrorConditionTypeCode.Process: return new TBLErrorCondition_Process(inEncodeString);
                default: return new TBLErrorCondition_DBSpace(inEncodeString);
            }
        }
    }
}

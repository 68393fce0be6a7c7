/*
 * Base class for the error-condition row types, exposing the base's integer ID, type and level as
 * typed properties. GetTBLErrorConditions runs a query through TBLEncoder with the A11 column
 * prefix. It turns each row's encoded string into the subclass chosen by its type code, in the
 * order the rows are read.
 */
using System.Collections.Generic;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    // One row of A11T: an error condition that a node's samples are judged against.
    public abstract class TBLErrorCondition : TBLErrorBase
    {
        // Ascending from the most specific: GetErrorCondition takes the first match.
        public enum ErrorConditionLevelCode
        {
            Node = 100,
            NodeGroup = 200,
            Owner = 300,
        }

        /// <summary>
        /// These properties cast stored integers without checking, so a code outside an enum still
        /// comes back, as an unnamed value.
        /// </summary>
        public int ErrorConditionID { get { return ID; } set { ID = value; } }
        public ErrorConditionTypeCode ErrorConditionType { get { return (ErrorConditionTypeCode)TypeCode; } set { TypeCode = (int)value; } }
        public ErrorConditionLevelCode ErrorConditionLevel { get { return (ErrorConditionLevelCode)LevelCode; } set { LevelCode = (int)value; } }

        protected TBLErrorCondition(ErrorConditionTypeCode inErrorConditionType) : base((int)inErrorConditionType)
        {
        }

        protected TBLErrorCondition(string inEncodeString) : base(inEncodeString)
        {
        }

        /// <summary>
        /// True when every requested tag is among this condition's own tags: own {"a","b"} matches
        /// {"a"} and an empty request, but not {"c"}.
        /// </summary>
        public bool MatchSelectTag(string[] inSelectTags)
        {
            return TBLEncoder.ContainsAll(SelectTags, inSelectTags);
        }

        public static TBLErrorCondition[] GetTBLErrorConditions(string inSQL, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            List<TBLErrorCondition> loResults = new List<TBLErrorCondition>();

            List<int> loTypeCodes;
            List<string> loEncodeStrings = TBLEncoder.GetEncodeStrings(inSQL, inUCSDBConnectOwner, "A11", out loTypeCodes);

            // The two lists are filled row by row together, so index i pairs one row's type code
            // with its string.
            for (int i = 0; i < loEncodeStrings.Count; i++)
                loResults.Add(doCreate((ErrorConditionTypeCode)loTypeCodes[i], loEncodeStrings[i]));
            return loResults.ToArray();
        }

        private static TBLErrorCondition doCreate(ErrorConditionTypeCode inErrorConditionType, string inEncodeString)
        {
            // The three text-log types share one class, and any code not listed here, known or
            // unknown, builds a DBSpace condition.
            switch (inErrorConditionType)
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

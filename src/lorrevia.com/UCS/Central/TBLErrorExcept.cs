using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    // One row of A21T: an error exception, a log line that is not to be taken as an error.
    public abstract class TBLErrorExcept
    {
        public enum ErrorConditionLevelCode
        {
            Node = 100,
            NodeGroup = 200,
            Owner = 300,
        }

        private const int c_CommonCount = 8;

        public int ErrorExceptID { get; set; }
        public ErrorExceptTypeCode ErrorExceptType { get; set; }
        public ErrorConditionLevelCode ErrorConditionLevel { get; set; } = ErrorConditionLevelCode.Owner;
        public string NodeID { get; set; } = "";
        public bool IsEnable { get; set; } = true;
        public UTCDateTime ServiceStartTime { get; set; } = new UTCDateTime(DateTime.MinValue);
        public UTCDateTime ServiceEndTime { get; set; } = new UTCDateTime(DateTime.MaxValue);
        public string[] SelectTags { get; set; } = new string[0];

        protected string[] Values { get; private set; }

        protected TBLErrorExcept(ErrorExceptTypeCode inErrorExceptType)
        {
            ErrorExceptType = inErrorExceptType;
        }

        protected TBLErrorExcept(string inEncodeString)
        {
            string[] loFields = TBLEncoder.Decode(inEncodeString);

            ErrorExceptID = TBLEncoder.ToInt(loFields[0]);
            ErrorExceptType = (ErrorExceptTypeCode)TBLEncoder.ToInt(loFields[1]);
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
                    new object[] { ErrorExceptID, ErrorExceptType, ErrorConditionLevel, NodeID, IsEnable, ServiceStartTime, ServiceEndTime, SelectTags },
                    GetValues());
            }
        }

        protected abstract object[] GetValues();

        public static TBLErrorExcept[] GetTBLErrorExcepts(string inSQL, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            List<TBLErrorExcept> loResults = new List<TBLErrorExcept>();

            foreach (string loEncodeString in TBLEncoder.GetEncodeStrings(inSQL, inUCSDBConnectOwner, "A21"))
            {
                if ((ErrorExceptTypeCode)TBLEncoder.ToInt(TBLEncoder.Decode(loEncodeString)[1]) == ErrorExceptTypeCode.EventLog)
                    loResults.Add(new TBLErrorExcept_EventLog(loEncodeString));
                else
                    loResults.Add(new TBLErrorExcept_TextLog(loEncodeString));
            }
            return loResults.ToArray();
        }
    }
}

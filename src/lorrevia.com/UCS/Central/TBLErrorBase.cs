using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    // What an error condition (A11T) and an error exception (A21T) share, and their encoded form:
    // ID, type, level, node ID, enable flag, service window, select tags, then the type's own values.
    public abstract class TBLErrorBase
    {
        /// <summary>
        /// This is the count of shared fields at the front of every encoded string. The type's own
        /// values start at this index.
        /// </summary>
        private const int c_CommonCount = 8;

        public string NodeID { get; set; } = "";
        public bool IsEnable { get; set; } = true;
        public UTCDateTime ServiceStartTime { get; set; } = new UTCDateTime(DateTime.MinValue);
        public UTCDateTime ServiceEndTime { get; set; } = new UTCDateTime(DateTime.MaxValue);
        public string[] SelectTags { get; set; } = new string[0];

        protected int ID { get; set; }
        protected int TypeCode { get; set; }
        /// <summary>
        /// The level stays Owner until it is set or decoded.
        /// </summary>
        protected int LevelCode { get; set; } = (int)TBLErrorCondition.ErrorConditionLevelCode.Owner;

        // The type's own fields of the decoded string, for the subclass's constructor.
        protected string[] Values { get; private set; }

        protected TBLErrorBase(int inTypeCode)
        {
            TypeCode = inTypeCode;
        }

        /// <summary>
        /// A decoded string of 11 fields leaves 3 in Values. Fewer than 8 fields makes an index
        /// throw before Values is built.
        /// </summary>
        protected TBLErrorBase(string inEncodeString)
        {
            string[] loFields = TBLEncoder.Decode(inEncodeString);

            ID = TBLEncoder.ToInt(loFields[0]);
            TypeCode = TBLEncoder.ToInt(loFields[1]);
            LevelCode = TBLEncoder.ToInt(loFields[2]);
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
                // The shared fields must stay in the order the decoding constructor reads them.
                // GetValues must match the order each subclass reads Values.
                return TBLEncoder.Encode(
                    new object[] { ID, TypeCode, LevelCode, NodeID, IsEnable, ServiceStartTime, ServiceEndTime, SelectTags },
                    GetValues());
            }
        }

        protected abstract object[] GetValues();
    }
}

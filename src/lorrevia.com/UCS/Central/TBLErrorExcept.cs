/*
 * Reads error-exception rows and turns each into a typed object. GetTBLErrorExcepts gets the
 * encoded strings and type codes for "A21" from TBLEncoder under the given SQL, then builds an
 * EventLog or a TextLog subclass for each row. The typed properties here are casts over the base
 * class's ID, TypeCode and LevelCode.
 */
using System.Collections.Generic;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    // One row of A21T: an error exception, a log line that is not to be taken as an error.
    public abstract class TBLErrorExcept : TBLErrorBase
    {
        /// <summary>
        /// These numbers are what LevelCode holds, so changing them changes how stored rows read
        /// back.
        /// </summary>
        public enum ErrorConditionLevelCode
        {
            Node = 100,
            NodeGroup = 200,
            Owner = 300,
        }

        /// <summary>
        /// These accessors add no storage of their own.
        /// </summary>
        public int ErrorExceptID { get { return ID; } set { ID = value; } }
        public ErrorExceptTypeCode ErrorExceptType { get { return (ErrorExceptTypeCode)TypeCode; } set { TypeCode = (int)value; } }
        public ErrorConditionLevelCode ErrorConditionLevel { get { return (ErrorConditionLevelCode)LevelCode; } set { LevelCode = (int)value; } }

        protected TBLErrorExcept(ErrorExceptTypeCode inErrorExceptType) : base((int)inErrorExceptType)
        {
        }

        protected TBLErrorExcept(string inEncodeString) : base(inEncodeString)
        {
        }

        public static TBLErrorExcept[] GetTBLErrorExcepts(string inSQL, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            List<TBLErrorExcept> loResults = new List<TBLErrorExcept>();

            List<int> loTypeCodes;
            // The loop relies on loTypeCodes holding one entry per encoded string, matched by
            // index.
            List<string> loEncodeStrings = TBLEncoder.GetEncodeStrings(inSQL, inUCSDBConnectOwner, "A21", out loTypeCodes);

            for (int i = 0; i < loEncodeStrings.Count; i++)
            {
                // Any type code other than EventLog yields a TextLog object.
                if ((ErrorExceptTypeCode)loTypeCodes[i] == ErrorExceptTypeCode.EventLog)
                    loResults.Add(new TBLErrorExcept_EventLog(loEncodeStrings[i]));
                else
                    loResults.Add(new TBLErrorExcept_TextLog(loEncodeStrings[i]));
            }
            return loResults.ToArray();
        }
    }
}

/*
 * Builds and parses the comma-joined strings that the row classes are made from. Encode puts the
 * common fields first and the type's values after, formatting each by its runtime type. A string
 * array is joined and escaped on its own, then escaped again as one field of the outer string.
 * Decode reverses one level of this, so nested lists take a second Decode. GetEncodeStrings turns
 * each A11T or A21T row into such a string.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    // The encoded form that the node's INI file and the database's value columns share:
    // fields joined by ',', with '\', ',', CR and LF escaped by '\'.
    internal static class TBLEncoder
    {
        internal static string Encode(object[] inCommon, object[] inValues)
        {
            List<string> loFields = new List<string>();

            foreach (object loValue in inCommon)
                loFields.Add(doFormat(loValue));
            foreach (object loValue in inValues)
                loFields.Add(doFormat(loValue));
            return doJoin(loFields);
        }

        internal static string[] Decode(string inEncodeString)
        {
            List<string> loFields = new List<string>();
            StringBuilder loField = new StringBuilder();

            // An empty string gives no fields, so encoding a single empty field does not
            // round-trip to one empty field.
            if (inEncodeString.Length == 0)
                return new string[0];
            for (int i = 0; i < inEncodeString.Length; i++)
            {
                char c = inEncodeString[i];
                // Only an unescaped comma splits: for "a\,b,c" the backslash branch below consumes
                // the first comma, giving {"a,b","c"}.
                if (c == ',')
                {
                    loFields.Add(loField.ToString());
                    loField.Clear();
                    continue;
                }
                if (c == '\\' && i + 1 < inEncodeString.Length)
                {
                    i++;
                    c = inEncodeString[i] == 'n' ? '\n' : inEncodeString[i] == 'r' ? '\r' : inEncodeString[i];
                }
                loField.Append(c);
            }
            // The last field is always added, so "a," gives {"a",""}.
            loFields.Add(loField.ToString());
            return loFields.ToArray();
        }

        internal static int ToInt(string inField) { return int.Parse(inField, CultureInfo.InvariantCulture); }
        internal static long ToLong(string inField) { return long.Parse(inField, CultureInfo.InvariantCulture); }
        internal static double ToDouble(string inField) { return double.Parse(inField, CultureInfo.InvariantCulture); }
        /// <summary>
        /// Only "1" is true; "0", "true" or anything else is false.
        /// </summary>
        internal static bool ToBool(string inField) { return inField == "1"; }

        internal static UTCDateTime ToUTCDateTime(string inField)
        {
            // RoundtripKind keeps the Kind that the "o" format wrote, so a trailing Z comes back
            // as Utc.
            return new UTCDateTime(DateTime.Parse(inField, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
        }

        // True when every tag of inSelectTags is one of inOwnSelectTags.
        internal static bool ContainsAll(string[] inOwnSelectTags, string[] inSelectTags)
        {
            // An empty tag list is contained in anything and gives true.
            foreach (string loSelectTag in inSelectTags)
            {
                if (Array.IndexOf(inOwnSelectTags, loSelectTag) < 0)
                    return false;
            }
            return true;
        }

        // Each row of A11T or A21T (by inPrefix) as the encoded string that the row classes decode, with its type.
        internal static List<string> GetEncodeStrings(string inSQL, UCSDBConnectOwner inUCSDBConnectOwner, string inPrefix, out List<int> outTypeCodes)
        {
            List<string> loResults = new List<string>();

            outTypeCodes = new List<int>();

            using (DbCommand loCommand = inUCSDBConnectOwner.CreateCommand(inSQL))
            using (DbDataReader loReader = loCommand.ExecuteReader())
            {
                while (loReader.Read())
                {
                    string loNodeID = Convert.ToString(loReader[inPrefix + "001"]);
                    object loSelectTags = loReader[inPrefix + "851"];
                    // the level codes of conditions and exceptions share their values
                    TBLErrorCondition.ErrorConditionLevelCode loLevel = loNodeID.Length != 0 ? TBLErrorCondition.ErrorConditionLevelCode.Node
                        : loSelectTags is DBNull ? TBLErrorCondition.ErrorConditionLevelCode.Owner : TBLErrorCondition.ErrorConditionLevelCode.NodeGroup;

                    // Added before the call below, whose outTypeCodes[Count - 1] is then this
                    // row's type code.
                    outTypeCodes.Add(Convert.ToInt32(loReader[inPrefix + "004"]));

                    loResults.Add(Encode(
                        new object[] {
                            Convert.ToInt32(loReader[inPrefix + "003"]), outTypeCodes[outTypeCodes.Count - 1], loLevel, loNodeID,
                            Convert.ToString(loReader[inPrefix + "002"]) == "1",
                            new UTCDateTime(loReader.GetDateTime(loReader.GetOrdinal(inPrefix + "005"))),
                            new UTCDateTime(loReader.GetDateTime(loReader.GetOrdinal(inPrefix + "006"))),
                            loSelectTags is DBNull ? new string[0] : Decode((string)loSelectTags) },
                        Decode(Convert.ToString(loReader[inPrefix + "101"]))));
                }
            }
            return loResults;
        }

        private static string doFormat(object inValue)
        {
            // Arrays are checked first so a tag list becomes one field; enums are written as their
            // numbers, dates in the "o" round-trip format, and null as "".
            if (inValue is string[])
                return doJoin((string[])inValue);
            if (inValue is bool)
                return (bool)inValue ? "1" : "0";
            if (inValue is Enum)
                return Convert.ToInt32(inValue).ToString(CultureInfo.InvariantCulture);
            if (inValue is UTCDateTime)
                return ((UTCDateTime)inValue).DateTime.ToString("o", CultureInfo.InvariantCulture);
            return Convert.ToString(inValue, CultureInfo.InvariantCulture);
        }

        private static string doJoin(IEnumerable<string> inFields)
        {
            List<string> loFields = new List<string>();

            // Backslash is escaped first so the backslashes added before commas, CR and LF are not
            // doubled: {"x","y"} joins to "x,y" and then, as one outer field, to "x\,y".
            foreach (string loField in inFields)
                loFields.Add(loField.Replace("\\", "\\\\").Replace(",", "\\,").Replace("\r", "\\r").Replace("\n", "\\n"));
            return string.Join(",", loFields);
        }
    }
}

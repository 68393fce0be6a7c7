/*
 * Holds one key's parameters, never null since setting null stores an empty array, and reads or
 * writes them as one invariant integer.
 */
using System.Globalization;

namespace lorrevia.com.Bridge.Common
{
    public class INIFileKey
    {
        private string[] m_Params = new string[0];

        public string[] Params
        {
            get { return m_Params; }
            set { m_Params = value ?? new string[0]; }
        }

        public int GetIntSingleValue(int inDefaultValue)
        {
            int loValue;

            // Any count but one, or text that is not an integer, gives the default: {"5"} returns
            // 5, while {"5","6"} and {} do not.
            if (m_Params.Length != 1 || !int.TryParse(m_Params[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out loValue))
                return inDefaultValue;
            return loValue;
        }

        public void SetIntSingleValue(int inValue)
        {
            m_Params = new string[] { inValue.ToString(CultureInfo.InvariantCulture) };
        }
    }
}

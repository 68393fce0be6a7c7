/*
 * Gives static access to the system code "UCS" and to one shared BRGEnvironments instance created
 * once for the type.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class UCSEnvironments
    {
        private static BRGEnvironments s_BRGEnvironments = new BRGEnvironments();

        public static string SystemCD { get { return "UCS"; } }

        public static BRGEnvironments BRGEnvironments { get { return s_BRGEnvironments; } }
    }
}

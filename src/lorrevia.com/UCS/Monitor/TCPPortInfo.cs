/*
 * Pairs an FQDN string with a port number. These default to empty and zero.
 */
namespace lorrevia.com.UCS.Monitor
{
    public class TCPPortInfo
    {
        public string FQDN { get; set; } = "";
        public int PortNumber { get; set; }
    }
}

/*
 * Holds an endpoint for display, its host and port as a TCPPortInfo, and a minimum response time
 * in milliseconds.
 */
namespace lorrevia.com.UCS.Monitor
{
    public class MNTTCPPort : MNTBase
    {
        public string ForDisplayEndpoint { get; set; } = "";
        public TCPPortInfo TCPPortInfo { get; set; } = new TCPPortInfo();
        public long MinimumResponseTimeMilliSeconds { get; set; }
    }
}

/*
 * Holds an HTTP endpoint in a display form and a form for use, with a minimum response time in
 * milliseconds.
 */
namespace lorrevia.com.UCS.Monitor
{
    public class MNTHttp : MNTBase
    {
        public string ForDisplayEndpoint { get; set; } = "";
        public string ForUseEndpoint { get; set; } = "";
        public long MinimumResponseTimeMilliSeconds { get; set; }
    }
}

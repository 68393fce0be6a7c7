/*
 * Holds a process name for display and a process count, extending MNTBase.
 */
namespace lorrevia.com.UCS.Monitor
{
    public class MNTProcess : MNTBase
    {
        public string DisplayProcessName { get; set; } = "";
        public int ProcessCount { get; set; }
    }
}

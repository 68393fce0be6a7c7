/*
 * Holds a CPU name and its average busy percentage, added to MNTBase.
 */
namespace lorrevia.com.UCS.Monitor
{
    public class MNTCPUBusy : MNTBase
    {
        public string CPUName { get; set; } = "";
        public double BusyPercent_Average { get; set; }
    }
}

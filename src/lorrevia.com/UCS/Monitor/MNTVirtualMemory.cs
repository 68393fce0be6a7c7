/*
 * Average free virtual memory of a sample, in bytes and percent.
 */
namespace lorrevia.com.UCS.Monitor
{
    public class MNTVirtualMemory : MNTBase
    {
        public long FreeSpaceBytes_Average { get; set; }
        public double FreeSpacePercent_Average { get; set; }
    }
}

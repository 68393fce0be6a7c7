/*
 * Holds a drive name with its average free space, both in bytes and as a percentage.
 */
namespace lorrevia.com.UCS.Monitor
{
    public class MNTDiskSpace : MNTBase
    {
        public string DriveName { get; set; } = "";
        public long FreeSpaceBytes_Average { get; set; }
        public double FreeSpacePercent_Average { get; set; }
    }
}

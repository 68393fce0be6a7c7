/*
 * Holds a database name with its free space in bytes and as a percentage.
 */
namespace lorrevia.com.UCS.Monitor
{
    public class MNTDBSpace : MNTBase
    {
        public string DBName { get; set; } = "";
        public long FreeSpaceBytes { get; set; }
        public double FreeSpacePercent { get; set; }
    }
}

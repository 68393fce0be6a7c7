/*
 * Holds a drive name and its average busy percentage, extending MNTBase.
 */
namespace lorrevia.com.UCS.Monitor
{
    public class MNTDiskBusy : MNTBase
    {
        public string DriveName { get; set; } = "";
        public double BusyPercent_Average { get; set; }
    }
}

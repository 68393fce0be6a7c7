/*
 * Holds a custom watch code with the average, minimum and maximum of its value, added to what
 * MNTBase carries.
 */
namespace lorrevia.com.UCS.Monitor
{
    public class MNTCustomBase : MNTBase
    {
        public string CustomWatchCD { get; set; } = "";
        public double CustomValue_Average { get; set; }
        public double CustomValue_Minimum { get; set; }
        public double CustomValue_Maximum { get; set; }
    }
}

/*
 * Holds one text-log line together with a node ID and the folder path, file name and file
 * description of its text file.
 */
namespace lorrevia.com.UCS.Monitor
{
    public class MNTTextLog : MNTBase
    {
        public string NodeID { get; set; } = "";
        public string TextFileFolderPath { get; set; } = "";
        public string TextFileName { get; set; } = "";
        public string TextFileDescription { get; set; } = "";
        public string LogText { get; set; } = "";
    }
}

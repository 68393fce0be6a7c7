using System;

namespace lorrevia.com.Bridge.Common
{
    public class BRGEnvironments
    {
        // The program's own folder unless the caller points it elsewhere.
        public string INIFileFolderPath { get; set; } = AppContext.BaseDirectory;
    }
}

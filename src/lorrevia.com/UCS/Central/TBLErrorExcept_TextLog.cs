/*
 * Holds an error exception that matches text-log lines by four patterns: folder path, file name,
 * file description and text, each with its own ignore-case flag.
 */
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLErrorExcept_TextLog : TBLErrorExcept
    {
        public string FolderPathPattern { get; set; } = "";
        public bool FolderPathIgnoreCase { get; set; }
        public string FileNamePattern { get; set; } = "";
        public bool FileNameIgnoreCase { get; set; }
        public string FileDescriptionPattern { get; set; } = "";
        public bool FileDescriptionIgnoreCase { get; set; }
        public string TextPattern { get; set; } = "";
        public bool TextIgnoreCase { get; set; }

        public TBLErrorExcept_TextLog() : base(ErrorExceptTypeCode.TextLog)
        {
        }

        /// <summary>
        /// Reads Values in a fixed order, each pattern followed by its flag, indices 0 to 7. The
        /// order must stay equal to GetValues.
        /// </summary>
        public TBLErrorExcept_TextLog(string inEncodeString) : base(inEncodeString)
        {
            FolderPathPattern = Values[0];
            FolderPathIgnoreCase = TBLEncoder.ToBool(Values[1]);
            FileNamePattern = Values[2];
            FileNameIgnoreCase = TBLEncoder.ToBool(Values[3]);
            FileDescriptionPattern = Values[4];
            FileDescriptionIgnoreCase = TBLEncoder.ToBool(Values[5]);
            TextPattern = Values[6];
            TextIgnoreCase = TBLEncoder.ToBool(Values[7]);
        }

        /// <summary>
        /// Returns the same eight values in the same order the string constructor reads them from
        /// Values.
        /// </summary>
        protected override object[] GetValues()
        {
            return new object[] { FolderPathPattern, FolderPathIgnoreCase, FileNamePattern, FileNameIgnoreCase, FileDescriptionPattern, FileDescriptionIgnoreCase, TextPattern, TextIgnoreCase };
        }
    }
}

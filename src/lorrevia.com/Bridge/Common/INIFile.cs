/*
 * Reads a UTF-8 key=value file into a dictionary whose keys may repeat, each repeat adding one
 * parameter, and remembers the order in which keys were first seen. The indexer creates absent
 * keys, and Save rewrites the whole file in that order behind a ';' header line. Refresh reloads
 * only when the text on disk differs from m_Text, and Delete removes the file and empties the
 * keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    // One "key=value" line a parameter; '\', CR and LF in a value are escaped.
    public class INIFile
    {
        private string m_FolderPath;
        private string m_FilePath;
        private bool m_IsReadOnly;
        private Dictionary<string, INIFileKey> m_Keys;
        /// <summary>
        /// Save writes keys in this order, not dictionary order; the indexer adds each new key to
        /// both collections together.
        /// </summary>
        private List<string> m_KeyOrder = new List<string>();
        /// <summary>
        /// Text last loaded or saved, null when the file was absent; Refresh compares against it.
        /// </summary>
        private string m_Text;

        public INIFile(string inFolderPath, string inFileName, bool inIsReadOnly, bool inIgnoreKeyCase)
        {
            m_FolderPath = inFolderPath;
            m_FilePath = Path.Combine(inFolderPath, inFileName);
            m_IsReadOnly = inIsReadOnly;
            m_Keys = new Dictionary<string, INIFileKey>(inIgnoreKeyCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
            doLoad(doReadText());
        }

        public INIFileKey this[string inKey]
        {
            get
            {
                INIFileKey loKey;

                // Reading an absent key adds it with no parameters; Save writes no line for it
                // until a parameter is set.
                if (!m_Keys.TryGetValue(inKey, out loKey))
                {
                    loKey = new INIFileKey();
                    m_Keys.Add(inKey, loKey);
                    m_KeyOrder.Add(inKey);
                }
                return loKey;
            }
        }

        public bool Refresh()
        {
            string loText = doReadText();

            if (loText == m_Text)
                return false;
            doLoad(loText);
            return true;
        }

        public void Save(string inSystemCD)
        {
            if (m_IsReadOnly)
                throw new InvalidOperationException("INIFile is read-only: " + m_FilePath);

            StringBuilder loText = new StringBuilder();
            // doLoad skips lines that start with ';', so this header line is never read back as a
            // key.
            loText.Append(";").Append(inSystemCD).Append("\n");
            foreach (string loKey in m_KeyOrder)
            {
                foreach (string loParam in m_Keys[loKey].Params)
                {
                    // Backslash is escaped first; otherwise the backslashes added for CR and LF
                    // would be doubled. A value "a" LF "b" is written as a\nb on one line.
                    loText.Append(loKey).Append("=").Append(loParam.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n")).Append("\n");
                }
            }
            Directory.CreateDirectory(m_FolderPath);
            File.WriteAllText(m_FilePath, loText.ToString(), new UTF8Encoding(false));
            // Matches what is on disk, so a Refresh right after Save returns false.
            m_Text = loText.ToString();
        }

        public bool Delete()
        {
            if (!File.Exists(m_FilePath))
                return false;
            File.Delete(m_FilePath);
            doLoad(null);
            return true;
        }

        private string doReadText()
        {
            if (!File.Exists(m_FilePath))
                return null;
            return File.ReadAllText(m_FilePath, Encoding.UTF8);
        }

        private void doLoad(string inText)
        {
            m_Text = inText;
            m_Keys.Clear();
            m_KeyOrder.Clear();
            if (inText == null)
                return;

            foreach (string loLine in inText.Split('\n'))
            {
                int loIndex = loLine.IndexOf('=');

                // The key is everything before the first '=', untrimmed: "a=b=c" gives key "a"
                // with value "b=c", and empty lines are skipped.
                if (loLine.StartsWith(";") || loIndex < 0)
                    continue;

                INIFileKey loKey = this[loLine.Substring(0, loIndex)];
                List<string> loParams = new List<string>(loKey.Params);
                // TrimEnd('\r') undoes CRLF line endings left by splitting on '\n' alone.
                loParams.Add(doUnescape(loLine.Substring(loIndex + 1).TrimEnd('\r')));
                loKey.Params = loParams.ToArray();
            }
        }

        private static string doUnescape(string inValue)
        {
            StringBuilder loValue = new StringBuilder();

            for (int i = 0; i < inValue.Length; i++)
            {
                char c = inValue[i];
                // A backslash followed by n or r gives LF or CR, followed by any other character
                // gives that character, and at the very end stays as is.
                if (c == '\\' && i + 1 < inValue.Length)
                {
                    i++;
                    c = inValue[i] == 'n' ? '\n' : inValue[i] == 'r' ? '\r' : inValue[i];
                }
                loValue.Append(c);
            }
            return loValue.ToString();
        }
    }
}

using System.Collections.Specialized;
using System.IO;

namespace DataLink.Util
{
    /// <summary>
    /// Reads an .ini file.
    /// </summary>
    public class IniFile
    {
        private readonly string FileName;

        public IniFile(string file)
        {
            FileName = file;
        }

        /// <summary>
        /// Adds the name of every [section] of the file, in file order.
        /// </summary>
        public void ReadSections(StringCollection sections)
        {
            if (!File.Exists(FileName))
            {
                return;
            }
            foreach (string raw in File.ReadAllLines(FileName))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    sections.Add(line.Substring(1, line.Length - 2).Trim());
                }
            }
        }
    }
}

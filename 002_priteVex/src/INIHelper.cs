/*
 * Keeps the whole file in nested dictionaries that SetFileName fills and GetData and SetData use.
 * Flush rebuilds the file from those dictionaries. Comments, blank lines and lines outside any
 * section are lost, and the sections and keys come out in the order the dictionaries enumerate
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace priteVex
{
    /// <summary>
    /// Reads and writes an INI file ([section] and key=value lines, UTF-8). SetData only changes
    /// the values in memory; Flush writes the whole file.
    /// </summary>
    public class INIHelper
    {
        private string fileName;
        /// <summary>
        /// Sections and keys both ignore case, so "[Main]" and "[main]" merge into one section.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public INIHelper(string fileName)
        {
            SetFileName(fileName);
        }

        /// <summary>
        /// Points the helper at another file and reads it, when it exists.
        /// </summary>
        public void SetFileName(string fileName)
        {
            this.fileName = fileName;
            sections.Clear();
            // With no file, the dictionaries stay empty and every GetData returns its default.
            if (!File.Exists(fileName)) return;
            Dictionary<string, string> section = null;
            foreach (string raw in File.ReadAllLines(fileName, Encoding.UTF8))
            {
                string line = raw.Trim();
                // "[ A ]" gives section "A". Key lines before any header are skipped, and a key
                // must be at least one character long. The value is everything after the first
                // '=', so "a=b=c" gives key "a" and value "b=c". A repeated key keeps its last
                // value.
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = GetSection(line.Substring(1, line.Length - 2).Trim());
                else if (section != null && line.IndexOf('=') > 0 && !line.StartsWith(";"))
                    section[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
        }

        private Dictionary<string, string> GetSection(string name)
        {
            // Creates a missing section on demand, which is how SetData adds new sections.
            if (!sections.TryGetValue(name, out Dictionary<string, string> section))
                sections[name] = section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            return section;
        }

        public string GetData(string section, string key, string defaultValue)
        {
            // A missing section and a missing key both fall back to defaultValue.
            if (sections.TryGetValue(section, out Dictionary<string, string> keys) && keys.TryGetValue(key, out string value))
                return value;
            return defaultValue;
        }

        public void SetData(string section, string key, string value)
        {
            GetSection(section)[key] = value;
        }

        /// <summary>
        /// Creates an empty file (and its folder) and forgets the values read so far.
        /// </summary>
        public void CreateFile()
        {
            // GetFullPath turns a bare file name into a path under the working directory, so dir
            // is never empty.
            string dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(fileName, "", Encoding.UTF8);
            // Clearing means a later Flush writes only the values set after this call.
            sections.Clear();
        }

        public bool Flush()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, Dictionary<string, string>> section in sections)
            {
                sb.AppendLine("[" + section.Key + "]");
                foreach (KeyValuePair<string, string> item in section.Value)
                    sb.AppendLine(item.Key + "=" + item.Value);
            }
            // This overwrites the whole file; with no sections it writes an empty file. Write
            // errors are thrown, so the result is true whenever the call returns.
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
            return true;
        }
    }
}

/*
 * Reads and updates key=value entries grouped under [section] headers in one text file, matching
 * section and key names case-insensitively. Every call reads the whole file, and Write rewrites it
 * entirely. The file name is the only state, so calls may come in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CustomFunctions
{
    /// <summary>Reads and writes an ini file of [sections] and key=value lines.</summary>
    public class IniReader
    {
        private readonly string fileName;

        public IniReader(string fileName)
        {
            this.fileName = fileName;
        }

        public string ReadString(string section, string key, string defVal)
        {
            // A missing file gives the default rather than an exception.
            if (!File.Exists(fileName)) return defVal;
            string current = null;
            foreach (string raw in File.ReadAllLines(fileName))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) { current = line.Substring(1, line.Length - 2).Trim(); continue; }
                // eq > 0 skips lines with no '=' or an empty key. The value is everything after
                // the first '=', so "a=b=c" yields "b=c". With duplicate keys the first one wins.
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(eq + 1).Trim();
            }
            return defVal;
        }

        public void Write(string section, string key, string value)
        {
            List<string> lines = File.Exists(fileName) ? new List<string>(File.ReadAllLines(fileName)) : new List<string>();
            string current = null;
            // One past the last line seen in the target section, so a new key lands after the
            // section's existing lines.
            int sectionEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) { current = line.Substring(1, line.Length - 2).Trim(); continue; }
                if (!string.Equals(current, section, StringComparison.OrdinalIgnoreCase)) continue;
                // This is updated for every line in the section, including blank ones, up to the
                // next header.
                sectionEnd = i + 1;
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    // Only the first match is replaced, with the whole line rewritten using the
                    // given key's spelling.
                    lines[i] = key + "=" + value;
                    File.WriteAllLines(fileName, lines.ToArray());
                    return;
                }
            }
            // This happens when the section is absent or its header has no lines below it before
            // the next header or the end of the file.
            if (sectionEnd < 0)
            {
                int header = lines.FindIndex(l => string.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
                // With no header, the header is appended and the key goes right after it at the
                // end of the file.
                if (header < 0) { lines.Add("[" + section + "]"); sectionEnd = lines.Count; }
                else sectionEnd = header + 1;
            }
            // For example, lines "[A]", "x=1", "[B]" and Write("A", "y", "2") give sectionEnd 2,
            // so "y=2" goes between "x=1" and "[B]".
            lines.Insert(sectionEnd, key + "=" + value);
            File.WriteAllLines(fileName, lines.ToArray());
        }
    }
}

/*
 * Reads and updates settings in one INI file, named at construction or by Init. Every read goes
 * through Find, which reopens and scans the whole file, so nothing is cached and changes made on
 * disk between calls are seen at once. The typed readers parse Find's raw text, fall back to the
 * caller's default, and return whether the key gave a usable value. WriteString reads all lines,
 * edits or adds one, and writes the whole file back with \r\n line ends.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GBasic
{
    /// <summary>
    /// Reads and writes an INI file ([Section] then Key=Value lines; ';' starts a comment).
    /// Sections and keys are matched without regard to case, as Windows does.
    /// </summary>
    public class GConfig
    {
        private string _fileName;

        public GConfig()
        {
        }

        /// <param name="create">when the file is missing, create its folder and an empty file</param>
        public GConfig(string fileName, bool create)
        {
            Init(fileName);
            // CreateDirectory does nothing when the folder already exists. Only a missing file
            // leads to a new empty one; an existing file is never touched here.
            if (create && !File.Exists(_fileName))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_fileName)));
                File.WriteAllText(_fileName, string.Empty, Encoding.Default);
            }
        }

        /// <summary>
        /// Names the file; true when it exists.
        /// </summary>
        public bool Init(string fileName)
        {
            _fileName = fileName;
            return File.Exists(fileName);
        }

        public string FileName
        {
            get { return _fileName; }
        }

        /// <summary>
        /// The value of the key, or the default when the file, section or key is missing.
        /// True when the key was found. With showError, a missing key is also traced.
        /// </summary>
        public bool ReadString(string section, string key, string defaultValue, ref string value, ref bool showError)
        {
            string found = Find(section, key);
            if (found == null)
            {
                value = defaultValue;
                if (showError)
                    GBasicCS.GTrace.GetTrace(GBasicCS.TraceSourceEnum.GBasicError, true).Print(GBasicCS.TraceLevel.Error, "Key [{0}] {1} missing in {2}", section, key, _fileName);
                return false;
            }
            value = found;
            return true;
        }

        /// <summary>
        /// NumberStyles.Integer accepts a sign and surrounding spaces, but not hex or thousands
        /// separators. Text out of int range, such as 3000000000, fails to parse and gives the
        /// default with false.
        /// </summary>
        public bool ReadLong(string section, string key, int defaultValue, ref int value)
        {
            string found = Find(section, key);
            int parsed;
            if (found != null && int.TryParse(found.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
            {
                value = parsed;
                return true;
            }
            value = defaultValue;
            return false;
        }

        public bool ReadInteger(string section, string key, short defaultValue, ref short value)
        {
            int v = 0;
            bool found = ReadLong(section, key, defaultValue, ref v);
            // If the value is found but lies outside the short range, e.g. 40000, value gets the
            // default while the method still returns true.
            value = found && v >= short.MinValue && v <= short.MaxValue ? (short)v : defaultValue;
            return found;
        }

        /// <summary>
        /// 1/0, true/false, yes/no, oui/non; anything else gives the default.
        /// </summary>
        public bool ReadBoolean(string section, string key, bool defaultValue, ref bool value)
        {
            string found = Find(section, key);
            if (found != null)
            {
                switch (found.Trim().ToLowerInvariant())
                {
                    // Values are compared after Trim and ToLowerInvariant, so TRUE or Yes with
                    // spaces around them still match, and -1 also counts as true.
                    case "1": case "true": case "yes": case "oui": case "-1":
                        value = true;
                        return true;
                    case "0": case "false": case "no": case "non":
                        value = false;
                        return true;
                }
            }
            value = defaultValue;
            return false;
        }

        public bool WriteString(string section, string key, string value)
        {
            try
            {
                List<string> lines = File.Exists(_fileName) ? new List<string>(File.ReadAllLines(_fileName, Encoding.Default)) : new List<string>();
                // sectionLine marks the first header matching the section, and insertAt follows
                // the last non-blank line seen inside it. For example, with lines [A], x=1, blank,
                // [B], insertAt becomes 2, so y=2 goes right after x=1 and before the blank line.
                int sectionLine = -1;
                int insertAt = -1;
                for (int i = 0; i < lines.Count; i++)
                {
                    string t = lines[i].Trim();
                    if (t.StartsWith("[") && t.EndsWith("]"))
                    {
                        if (sectionLine >= 0)
                            break;
                        if (string.Equals(t.Substring(1, t.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                        {
                            sectionLine = i;
                            insertAt = i + 1;
                        }
                    }
                    else if (sectionLine >= 0)
                    {
                        int eq = t.IndexOf('=');
                        if (eq > 0 && string.Equals(t.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        {
                            // The whole line is rewritten with the caller's spelling of the key,
                            // so the spacing around '=' and the key's original case are lost.
                            lines[i] = key + "=" + value;
                            File.WriteAllText(_fileName, string.Join("\r\n", lines) + "\r\n", Encoding.Default);
                            return true;
                        }
                        if (t.Length > 0)
                            insertAt = i + 1;
                    }
                }
                // When there is no such section, the header and key are appended at the very end,
                // after any trailing blank lines.
                if (sectionLine < 0)
                {
                    lines.Add("[" + section + "]");
                    insertAt = lines.Count;
                }
                lines.Insert(insertAt, key + "=" + value);
                File.WriteAllText(_fileName, string.Join("\r\n", lines) + "\r\n", Encoding.Default);
                return true;
            }
            catch (Exception)
            {
                // Any failure to read or write ends here as false, including the case where no
                // file name was set after the parameterless constructor.
                return false;
            }
        }

        public bool WriteLong(string section, string key, ref int value)
        {
            // Formatted with the invariant culture, so ReadLong, which parses the same way, reads
            // it back; value is not changed even though it is passed by ref.
            return WriteString(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The raw value of the key, null when missing.
        /// </summary>
        private string Find(string section, string key)
        {
            if (string.IsNullOrEmpty(_fileName) || !File.Exists(_fileName))
                return null;
            bool inSection = false;
            foreach (string line in File.ReadAllLines(_fileName, Encoding.Default))
            {
                string t = line.Trim();
                // Blank lines and lines starting with ';' are skipped, but a ';' later in a line
                // is not, so x=5 ;note yields 5 ;note as the value.
                if (t.Length == 0 || t.StartsWith(";"))
                    continue;
                if (t.StartsWith("[") && t.EndsWith("]"))
                {
                    // Each header resets inSection, so a section split over several blocks is
                    // searched in all of them, and the first match in file order wins.
                    inSection = string.Equals(t.Substring(1, t.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                if (!inSection)
                    continue;
                int eq = t.IndexOf('=');
                // eq > 0 skips lines that start with '=', and IndexOf finds the first '=', so
                // a=b=c gives the value b=c.
                if (eq > 0 && string.Equals(t.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return t.Substring(eq + 1).Trim();
            }
            return null;
        }
    }
}

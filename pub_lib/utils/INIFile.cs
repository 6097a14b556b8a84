/*
 * Edits an INI file as plain lines: a read loads the file, and a write loads it, changes or adds
 * one line and writes every line back. findKey does the search for both. It matches section and
 * key names without regard to case or surrounding spaces, skips lines that begin with ';', and
 * looks only in the first section of a given name.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace pub_lib.utils
{
    //reads and writes Windows INI files in managed code, as the Windows profile calls do not exist under Mono
    public class INIFile
    {
        String path;

        public INIFile(String path)
        {
            this.path = path;
        }

        public void IniWriteValue(String section, String key, String value)
        {
            List<String> lines = new List<String>();
            if (File.Exists(path))
            {
                lines.AddRange(File.ReadAllLines(path));
            }
            else
            {
                // Creates any missing parent folders so the write at the end can make a new file.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }

            int sectionEnd;
            int keyLine = findKey(lines, section, key, out sectionEnd);
            String entry = key + "=" + value;
            if (keyLine >= 0)
            {
                // The whole line is replaced, so ' Host = smtp.local ' becomes 'Host=smtp.new',
                // with the key spelled as the caller gave it.
                lines[keyLine] = entry;
            }
            else if (sectionEnd >= 0)
            {
                // Puts the key after the section's last non-blank line, so blank lines between
                // sections stay in place; in the test, port=25 lands after ';port=1' and before
                // the empty line.
                lines.Insert(sectionEnd, entry);
            }
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(entry);
            }
            File.WriteAllLines(path, lines.ToArray());
        }

        public String IniReadValue(String section, String key)
        {
            if (!File.Exists(path))
            {
                return "";
            }

            String[] lines = File.ReadAllLines(path);
            int sectionEnd;
            int keyLine = findKey(lines, section, key, out sectionEnd);
            if (keyLine < 0)
            {
                return "";
            }
            String line = lines[keyLine];
            // The value is all text after the first '=', trimmed, so a value may itself hold '='.
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        //returns the line of the key in the first section of that name, else -1;
        //sectionEnd is the line after the section's last line that is not blank, or -1 where there is no such section
        int findKey(IList<String> lines, String section, String key, out int sectionEnd)
        {
            sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                String line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    if (inSection)
                    {
                        // Reaching the next header ends the search, so a later section of the same
                        // name is never looked at.
                        return -1;
                    }
                    inSection = isSameName(line.Substring(1, line.Length - 2), section);
                    if (inSection)
                    {
                        sectionEnd = i + 1;
                    }
                }
                else if (inSection && line.Length > 0)
                {
                    sectionEnd = i + 1;
                    int sign = line.IndexOf('=');
                    // A line starting with ';' is skipped even when it holds '=', which is why
                    // ';port=1' never counts as the key port.
                    if (!line.StartsWith(";") && sign >= 0 && isSameName(line.Substring(0, sign), key))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        bool isSameName(String name1, String name2)
        {
            return String.Equals(name1.Trim(), name2.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}

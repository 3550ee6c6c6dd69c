/*
 * Reads and writes single settings in a small INI-style text file, matching section and key names
 * case-insensitively. Each call re-reads the file and each write rewrites it whole, so nothing is
 * cached between calls and a missing file reads as empty.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LDS_Console
{
    //config.ini in the program's folder: [SECTION] lines followed by KEY=VALUE lines
    public class iniHelper
    {
        string iniPath;

        public iniHelper(string path)
        {
            // A relative name resolves inside the application's base directory; Path.Combine
            // returns an absolute path unchanged.
            iniPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }

        List<string> ReadLines()
        {
            List<string> lines = new List<string>();
            if (File.Exists(iniPath))
            {
                lines.AddRange(File.ReadAllLines(iniPath));
            }
            return lines;
        }

        //Index of the key's line in the section, -1 when missing; end is where a new key of the section goes, -1 without the section
        int FindKey(List<string> lines, string section, string key, out int end)
        {
            bool inSection = false;
            end = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string text = lines[i].Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    // Every header decides membership afresh, so a later, different section ends
                    // the match. A repeated matching section resumes it and moves end into it.
                    inSection = string.Equals(text.Substring(1, text.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                    {
                        end = i + 1;
                    }
                }
                else if (inSection && text != "")
                {
                    // Blank lines do not move end. With [SERIAL], PORT=a, a blank line and [FILE],
                    // a new SERIAL key gets index 2, which puts it before the blank line.
                    end = i + 1;
                    int eq = text.IndexOf('=');
                    // eq > 0 skips lines with no '=' or a leading '='. The first matching key
                    // wins.
                    if (eq > 0 && string.Equals(text.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public string ReadString(string section, string key, string def)
        {
            List<string> lines = ReadLines();
            int end;
            int index = FindKey(lines, section, key, out end);
            if (index < 0)
            {
                return def;
            }
            string text = lines[index];
            // Everything after the first '=' is the value, so PATH=a=b reads as a=b.
            return text.Substring(text.IndexOf('=') + 1).Trim();
        }

        public void WriteString(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int end;
            int index = FindKey(lines, section, key, out end);
            if (index >= 0)
            {
                // The line is rebuilt from the caller's key spelling, dropping its old spacing and
                // case.
                lines[index] = key + "=" + value;
            }
            else if (end >= 0)
            {
                lines.Insert(end, key + "=" + value);
            }
            else
            {
                // A missing section is appended at the end of the file together with its key.
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            File.WriteAllLines(iniPath, lines.ToArray());
        }
    }
}

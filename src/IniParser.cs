/*
 * Loads an INI-style file into memory once, in the constructor, as an ordered list of section
 * names plus a key/value map for each section. Callers then read and change only that in-memory
 * map through GetSetting, AddSetting and DeleteSection. Nothing reaches disk until SaveSettings
 * rewrites the whole file at the path the constructor was given, so lines the constructor skipped
 * are gone after a save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DesktopCountdownTimer
{
    /// <summary>
    /// This reads and writes the settings file: "[SECTION]" lines, each followed by its
    /// "KEY=VALUE" lines. Values are kept as written, spaces and '=' included.
    /// </summary>
    public class IniParser
    {
        string iniPath;

        /// <summary>
        /// Holds the section names in first-seen order, which SaveSettings and getSections follow;
        /// keyPairs always has an entry for each name here.
        /// </summary>
        List<string> sections = new List<string>();
        Dictionary<string, Dictionary<string, string>> keyPairs = new Dictionary<string, Dictionary<string, string>>();

        public IniParser(string path)
        {
            iniPath = path;

            string section = null;

            // File.ReadAllLines throws when the file does not exist, so the file must exist before
            // an IniParser is made.
            foreach (string line in File.ReadAllLines(path))
            {
                string text = line.Trim();

                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    // For example, "[TIMER1]" gives "TIMER1". A repeated header reuses the
                    // existing section, so its keys merge and a later value replaces an earlier
                    // one.
                    section = text.Substring(1, text.Length - 2);
                    AddSection(section);
                    continue;
                }

                // Lines before the first section and lines without '=' are ignored.
                int i = line.IndexOf('=');
                if ((section != null) && (i > 0))
                {
                    // For example, "TITLE=Tea = green" gives the key "TITLE" and the value "Tea =
                    // green": only the key is trimmed.
                    keyPairs[section][line.Substring(0, i).Trim()] = line.Substring(i + 1);
                }
            }
        }

        void AddSection(string section)
        {
            if (!keyPairs.ContainsKey(section))
            {
                sections.Add(section);
                keyPairs[section] = new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// This returns null when the section or the key is absent.
        /// </summary>
        public string GetSetting(string section, string key)
        {
            string value = null;

            if (keyPairs.ContainsKey(section))
                keyPairs[section].TryGetValue(key, out value);

            return value;
        }

        public void AddSetting(string section, string key, string value)
        {
            AddSection(section);
            keyPairs[section][key] = value;
        }

        public void DeleteSection(string section)
        {
            sections.Remove(section);
            keyPairs.Remove(section);
        }

        public string[] getSections()
        {
            return sections.ToArray();
        }

        public void SaveSettings()
        {
            List<string> lines = new List<string>();

            foreach (string section in sections)
            {
                lines.Add("[" + section + "]");
                lines.AddRange(keyPairs[section].Select(keyPair => keyPair.Key + "=" + keyPair.Value));
                // A blank line follows each section; the constructor skips it on the next load.
                lines.Add("");
            }

            File.WriteAllLines(iniPath, lines);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;

namespace VSTWrapperBuilder
{
    /// <summary>
    /// The rules of rules.cfg: a "[shell file name]" line opens the rules of that shell, and
    /// each "prefix=folder" line under it sends the plugins whose name begins with prefix into
    /// folder. Blank lines and lines beginning with ';' are skipped.
    /// </summary>
    public class ShellRenamingRulesContainer
    {
        private Dictionary<string, List<KeyValuePair<string, string>>> shells =
            new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// A missing file loads as no rules.
        /// </summary>
        public void Load(string fileName)
        {
            shells.Clear();
            if (!File.Exists(fileName)) return;

            List<KeyValuePair<string, string>> rules = null;
            foreach (string raw in File.ReadAllLines(fileName))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";")) continue;

                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string shell = line.Substring(1, line.Length - 2).Trim();
                    if (!shells.TryGetValue(shell, out rules))
                    {
                        rules = new List<KeyValuePair<string, string>>();
                        shells[shell] = rules;
                    }
                    continue;
                }

                int n = line.IndexOf('=');
                if (rules != null && n > 0)
                    rules.Add(new KeyValuePair<string, string>(line.Substring(0, n).Trim(), line.Substring(n + 1).Trim()));
            }
        }

        public bool isShellDefined(string shellFileName)
        {
            return shells.ContainsKey(shellFileName);
        }

        /// <summary>
        /// The folder of the first rule whose prefix begins the plugin's name, or "" (the default
        /// mapping) when none matches or the shell has no rules.
        /// </summary>
        public string getFolder(string shellFileName, string pluginName)
        {
            List<KeyValuePair<string, string>> rules;
            if (shells.TryGetValue(shellFileName, out rules))
            {
                foreach (KeyValuePair<string, string> rule in rules)
                {
                    if (pluginName.StartsWith(rule.Key, StringComparison.Ordinal))
                        return rule.Value;
                }
            }
            return "";
        }
    }
}

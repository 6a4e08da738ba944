/*
 * Loads a tab-separated text table from Resources into a dictionary and looks up display strings
 * by key, loading it on the first lookup if Load was not called.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// The text table "Localization/en": lines "key<TAB>text".
    /// </summary>
    public static class LTLocalization
    {
        private const string TablePath = "Localization/en";
        private static Dictionary<string, string> table;

        public static void Load()
        {
            table = new Dictionary<string, string>();
            TextAsset asset = Resources.Load<TextAsset>(TablePath);
            // The table is already an empty dictionary here, so a missing asset leaves it empty
            // and GetText does not try to load again.
            if (asset == null)
            {
                Debug.LogError("LTLocalization: no table at " + TablePath);
                return;
            }
            string[] lines = asset.text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                int tab = line.IndexOf('\t');
                // Lines with no tab, or a tab at index 0, are skipped; a repeated key keeps its
                // last text. A literal backslash-n in the text becomes a newline.
                if (tab > 0)
                {
                    table[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
                }
            }
        }

        public static string GetText(string key)
        {
            if (table == null)
            {
                Load();
            }
            string text;
            if (key != null && table.TryGetValue(key, out text))
            {
                return text;
            }
            // Unknown or null keys give an empty string.
            return string.Empty;
        }
    }
}

/*
 * Reads the embedded string table once, on first use of the class, into a map from integer key to
 * text, and answers each look-up from that map.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

/// <summary>
/// The program's string table: Resources/Strings.txt, one "key TAB value" a line (\t, \n and \\ escaped).
/// </summary>
public static class LocalizedStrings
{
    private static readonly Dictionary<int, string> strings = Load();

    private static Dictionary<int, string> Load()
    {
        var table = new Dictionary<int, string>();
        using (Stream stream = typeof(LocalizedStrings).Assembly.GetManifestResourceStream("BrabeZo.Strings.txt"))
        using (var reader = new StreamReader(stream))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int tab = line.IndexOf('\t');
                // No tab, a tab at index 0 (an empty key) or a leading # skips the line.
                if (tab <= 0 || line.StartsWith("#"))
                    continue;
                // A non-numeric key makes int.Parse throw, and a repeated key keeps its last
                // value; escapes are undone left to right, so \\n gives a backslash then n.
                table[int.Parse(line.Substring(0, tab))] = Regex.Replace(line.Substring(tab + 1), @"\\([\\tn])",
                    m => m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "n" ? "\n" : "\\");
            }
        }
        return table;
    }

    public static string GetString(int key)
    {
        // A key missing from the table throws KeyNotFoundException.
        return strings[key];
    }
}

/*
 * Static helpers for version parsing, file comparison, address-prefix checks and a small INI-style
 * settings store. iniRead and iniSave each reload the whole file and locate the key through
 * findKey, so keys match case-insensitively and only within the named section. iniSave then
 * rewrites every line of the file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;


public static class MyFunctions
{
    // The Service Portal version in the text of a _VERSION.TXT: its first decimal number, 0 when there is none
    //
    public static float getWebVer(string text)
    {
        // The optional fraction allows a single dot, so "v2.31.5" yields 2.31.
        Match version = Regex.Match(text, @"\d+(\.\d+)?");
        if (version.Success == false)
            return 0;
        // InvariantCulture keeps '.' as the decimal separator whatever the system locale.
        return float.Parse(version.Value, CultureInfo.InvariantCulture);
    }

    public static float GetFileVersion(string fileName)
    {
        // A missing file counts as version 0, the same as text with no number.
        if (File.Exists(fileName) == false)
            return 0;
        return getWebVer(File.ReadAllText(fileName));
    }

    public static bool FileCompare(string file1, string file2)
    {
        // Both files are read fully into memory, and a missing file throws instead of returning
        // false.
        return File.ReadAllBytes(file1).SequenceEqual(File.ReadAllBytes(file2));
    }

    // The first two octets of both addresses are equal
    //
    public static bool checkSameBeginingOfIPAddres(string ip1, string ip2)
    {
        string[] octets1 = ip1.Split('.');
        string[] octets2 = ip2.Split('.');
        // Octets are compared as strings, so "010" and "10" differ; an address without a dot
        // returns false.
        return octets1.Length > 1 && octets2.Length > 1 && octets1[0] == octets2[0] && octets1[1] == octets2[1];
    }

    // The settings file: Application.ProductName + ".ini" beside the exe, "[section]" and "key=value" lines
    //
    public static string iniPath()
    {
        return Application.StartupPath;
    }

    private static string iniFile()
    {
        return Path.Combine(iniPath(), Application.ProductName + ".ini");
    }

    // Index of the "key=value" line inside [section], or -1; sectionEnd is where the key would be added (-1 without the section)
    //
    private static int findKey(List<string> lines, string section, string key, out int sectionEnd)
    {
        sectionEnd = -1;
        bool inSection = false;
        for (int i = 0; i < lines.Count; i++)
        {
            string line = lines[i].Trim();
            // A bracketed line switches the current section, and every line after it belongs to
            // that section until the next header; keys before any header never match.
            if (line.StartsWith("[") && line.EndsWith("]"))
                inSection = string.Equals(line, "[" + section + "]", StringComparison.OrdinalIgnoreCase);
            else if (inSection && line.Contains("=") && string.Equals(line.Split('=')[0].Trim(), key, StringComparison.OrdinalIgnoreCase))
                return i;
            // The header line itself sets sectionEnd to its index + 1; blank lines never move it,
            // so a new key goes after the section's last non-empty line.
            if (inSection && line.Length > 0)
                sectionEnd = i + 1;
        }
        return -1;
    }

    private static List<string> iniLines()
    {
        return File.Exists(iniFile()) ? File.ReadAllLines(iniFile()).ToList() : new List<string>();
    }

    public static void iniRead(string section, string key, out string value)
    {
        List<string> lines = iniLines();
        int sectionEnd;
        int line = findKey(lines, section, key, out sectionEnd);
        // The value is everything after the first '=', so "a=b=c" reads "b=c".
        value = (line < 0) ? "" : lines[line].Substring(lines[line].IndexOf('=') + 1).Trim();
    }

    public static void iniSave(string section, string key, string value)
    {
        List<string> lines = iniLines();
        int sectionEnd;
        int line = findKey(lines, section, key, out sectionEnd);
        if (line >= 0)
            lines[line] = key + "=" + value;
        else if (sectionEnd >= 0)
            lines.Insert(sectionEnd, key + "=" + value);
        else
            lines.AddRange(new string[] { "[" + section + "]", key + "=" + value });
        File.WriteAllLines(iniFile(), lines);
    }
}

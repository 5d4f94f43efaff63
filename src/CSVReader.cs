using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads a CSV TextAsset from Resources into one dictionary per row, keyed by the header names.
/// Values are kept as their text; the callers parse them.
/// </summary>
public static class CSVReader
{
    public static List<Dictionary<string, object>> Read(string file)
    {
        List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
        TextAsset data = Resources.Load(file) as TextAsset;
        string[] lines = data.text.Replace("\r", string.Empty).Split('\n');
        string[] header = lines[0].Split(',');
        for (int i = 1; i < lines.Length; i++)
        {
            // Blank lines (such as the one after the last row) hold no data.
            if (lines[i].Trim() == string.Empty)
                continue;
            string[] values = lines[i].Split(',');
            Dictionary<string, object> entry = new Dictionary<string, object>();
            for (int j = 0; j < header.Length && j < values.Length; j++)
            {
                entry[header[j].Trim()] = values[j].Trim();
            }
            list.Add(entry);
        }
        return list;
    }
}

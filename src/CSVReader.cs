using System.Collections.Generic;

/// <summary>
/// Reads a CSV TextAsset from Resources into one dictionary per row, keyed by the header names.
/// </summary>
public static class CSVReader
{
    public static List<Dictionary<string, object>> Read(string file)
    {
        throw new System.NotImplementedException();
    }
}

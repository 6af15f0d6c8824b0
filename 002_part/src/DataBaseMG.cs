using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Reads whole tables of the game's databases. The config DB is the folder
/// StreamingAssets/ConfigDB: one file &lt;Table&gt;.txt a table, one row a line, cells split by tabs.
/// </summary>
public class DataBaseMG : Singleton<DataBaseMG>
{
    public List<List<string>> ReadFullTable(DatabaseType type, string tableName)
    {
        string path = Path.Combine(Application.streamingAssetsPath, type.ToString(), tableName + ".txt");
        List<List<string>> rows = new List<List<string>>();
        foreach (string line in File.ReadAllLines(path))
        {
            rows.Add(new List<string>(line.TrimEnd('\r').Split('\t')));
        }
        return rows;
    }
}

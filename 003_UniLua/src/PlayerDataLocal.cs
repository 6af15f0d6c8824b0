using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The local "PlayerData" table: the player's rows kept on this device, in LocalDB/PlayerData.txt
/// under the persistent data path, one row a line, cells split by tabs, in the order of
/// PlayerDataConfig's fields.
/// </summary>
public class PlayerDataLocal
{
    private static readonly FieldInfo[] Columns = typeof(PlayerDataConfig).GetFields();

    private string FilePath { get { return Path.Combine(Application.persistentDataPath, "LocalDB", "PlayerData.txt"); } }

    /// <summary>Sets the columns to the values in the row whose key column holds the key; a new row when none does.</summary>
    public void UpdateIntoDB(string[] columns, string[] values, string keyColumn, string key)
    {
        List<string[]> rows = ReadRows();
        int keyIndex = Column(keyColumn);
        string[] row = rows.Find(r => r[keyIndex] == key);
        if (row == null)
        {
            row = new string[Columns.Length];
            row[keyIndex] = key;
            rows.Add(row);
        }
        for (int i = 0; i < columns.Length; i++)
            row[Column(columns[i])] = values[i];
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        File.WriteAllLines(FilePath, rows.ConvertAll(r => string.Join("\t", r)));
    }

    /// <summary>The rows, by their key (the first column); a cell never set reads as the column's default.</summary>
    public Dictionary<string, PlayerDataConfig> GetConfig()
    {
        Dictionary<string, PlayerDataConfig> configs = new Dictionary<string, PlayerDataConfig>();
        foreach (string[] row in ReadRows())
        {
            PlayerDataConfig config = new PlayerDataConfig();
            for (int i = 0; i < Columns.Length; i++)
                if (!string.IsNullOrEmpty(row[i]))
                    Columns[i].SetValue(config, Convert.ChangeType(row[i], Columns[i].FieldType));
            configs[row[0]] = config;
        }
        return configs;
    }

    private static int Column(string name)
    {
        return Array.FindIndex(Columns, f => f.Name == name);
    }

    private List<string[]> ReadRows()
    {
        List<string[]> rows = new List<string[]>();
        if (File.Exists(FilePath))
            foreach (string line in File.ReadAllLines(FilePath))
                rows.Add(line.Split('\t'));
        return rows;
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One temporary data folder for the whole run: the engine's Assets folder, with the config DB
/// tables that the tests write. The tables are cached by ConfigMG, so every test shares them.
/// </summary>
public static class TestData
{
    public static readonly string Root = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    static TestData()
    {
        Directory.CreateDirectory(Path.Combine(Root, "StreamingAssets", "ConfigDB"));
        Application.dataPath = Root;
        Table("Mine",
            "1\t2\t30\t4\t500",
            "2\t2\tx\t4\t600",
            "3\t1\t10\t1\t700",
            "\t\t\t\t",
            "4\t1\t10\t1\t800");
        Table("PodName", "Wolf\tGrey", "Bear\tBrown");
    }

    /// <summary>Makes sure the data folder is in place.</summary>
    public static void Use() { }

    public static void Table(string name, params string[] rows)
    {
        File.WriteAllLines(Path.Combine(Root, "StreamingAssets", "ConfigDB", name + ".txt"), rows);
    }

    /// <summary>The errors logged while the action runs.</summary>
    public static List<string> Errors(Action action)
    {
        List<string> errors = new List<string>();
        Application.LogCallback callback = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
        Application.logMessageReceived += callback;
        try { action(); }
        finally { Application.logMessageReceived -= callback; }
        return errors;
    }
}

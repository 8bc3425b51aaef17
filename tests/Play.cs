using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, then runs host commands.</summary>
public static class Play
{
    /// <summary>A fresh start: the shared statics as a new run has them, then the Menu scene.</summary>
    public static string Start(params string[] lines)
    {
        foreach (var field in typeof(StaticVariables).GetFields())
        {
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        Host.Start();
        return Run(lines);
    }

    /// <summary>Runs host commands and returns what the game printed.</summary>
    public static string Run(params string[] lines)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string line in lines)
        {
            Host.Run(line);
        }
        return output.ToString();
    }

    public static GameObject Find(string name) => Engine.Find(name);

    public static Transform At(string name) => Engine.Find(name).transform;

    public static bool Shown(string name) => Engine.Find(name).activeInHierarchy;

    /// <summary>The names of the object's GUI textures, one each 0.1 s.</summary>
    public static string Textures(string name, int count)
    {
        string seen = "";
        for (int i = 0; i < count; i++)
        {
            Run("wait 0.1");
            seen += " " + Find(name).GetComponent<GUITexture>().texture.name;
        }
        return seen.Trim();
    }

    public static void Near(float expected, float actual, float within = 0.05f) => Assert.InRange(actual, expected - within, expected + within);
}

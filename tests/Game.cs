// Test helper: runs host commands through the same host a player uses, each run a fresh start of
// the program (the game's statics as at load, the engine emptied) on this test's PlayerPrefs file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game
{
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "busgame-" + Guid.NewGuid() + ".txt");

    public Game() => Fresh();

    // The game's static fields as the program starts, read before any test runs game code.
    static readonly Dictionary<FieldInfo, object> atLoad = typeof(gamestatics).Assembly.GetTypes()
        .Where(t => !t.IsDefined(typeof(CompilerGeneratedAttribute)) && !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .ToDictionary(f => f, f => f.GetValue(null));

    /// <summary>A new start of the program: statics as at load, nothing saved read yet.</summary>
    public void Fresh()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Engine.Reset();
        foreach (var (field, value) in atLoad) field.SetValue(null, value);
    }

    /// <summary>Runs the commands from the start of the program and returns what it printed.</summary>
    public string Run(string commands)
    {
        Fresh();
        var output = new StringWriter();
        Engine.Out = output;
        Host.Run(new StringReader(commands));
        return output.ToString();
    }

    /// <summary>Goes on with the same run: more commands, as the player would give them next.</summary>
    public string More(string commands)
    {
        var output = new StringWriter();
        Engine.Out = output;
        foreach (string line in commands.Split('\n')) Host.Command(line);
        return output.ToString();
    }

    /// <summary>Runs the first run's defaults, then saves these values over them, as a player's file would hold.</summary>
    public void Saved(params (string key, object value)[] values)
    {
        Run("frames 1");
        foreach (var (key, value) in values)
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else PlayerPrefs.SetString(key, (string)value);
        PlayerPrefs.Save();
    }

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>The component of the child of that name under the active object.</summary>
    public static T Find<T>(string child, string parent) =>
        GameObject.Find(parent).GetComponentsInChildren<Transform>().First(t => t.name == child).GetComponent<T>();
}

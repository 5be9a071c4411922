using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example host afresh (splash, empty prefs) and reads what the game
/// printed.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(log);
        Host.Start();
    }

    public void Dispose() { Console.SetOut(console); }

    protected string Log { get { return log.ToString(); } }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Execute(command);
    }

    /// <summary>From the splash to the main menu, then to the scene asked for.</summary>
    protected static void Open(string scene)
    {
        Do("wait 3.5");
        if (scene != "MainMenu") Do("load " + scene, "wait 0");
    }

    protected static GameObject Find(string name) { return Host.Find(name); }
    protected static bool Active(string name) { return Engine.ActiveObjects().Any(o => o.name == name); }
    protected static string TextOf(string name) { return Find(name).GetComponent<Text>().text; }
    protected static bool Interactable(string name) { return Find(name).GetComponent<Button>().interactable; }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    protected static T Get<T>() where T : class { return UnityEngine.Object.FindObjectOfType(typeof(T)) as T; }
}

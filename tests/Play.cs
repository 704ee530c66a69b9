using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from an empty world and saved state, and drives the example's scenes
/// with the commands a player types.</summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Console.SetOut(output);
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(1);
    }

    public void Dispose() { Console.SetOut(console); }

    protected static void Do(params string[] commands) { foreach (var c in commands) Host.Do(c); }
    protected static GameObject Obj(string name) { return Engine.Find(name); }
    protected static T Get<T>(string name) { return Engine.Find(name).GetComponent<T>(); }
    protected static GuiManager Gui { get { return GuiManager.instance; } }

    /// <summary>The host's start: scene 0, and its first frames.</summary>
    protected static void Start() { Host.Start(); Do("wait 0.1"); }

    /// <summary>From the menu into the level, as a player gets there.</summary>
    protected static void ToGamePlay()
    {
        Start();
        Enter();
    }

    protected static void Enter()
    {
        Do("gui OnPlay", "levels LoadLevel 1", "gui OnStartLevel", "wait 0.7");
        Assert.Equal("GamePlay", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    protected static GameObject[] Animals()
    {
        return Engine.Objects.Where(g => g.GetComponent<NavigationScript>() && g.activeInHierarchy).ToArray();
    }

    /// <summary>What was printed since the last call.</summary>
    protected string Printed()
    {
        var s = output.ToString();
        output.GetStringBuilder().Clear();
        return s;
    }
}

using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The program, started once for all tests as the README starts it; each test drives it with the
/// host's commands from whatever scene the last one left.
/// </summary>
static class App
{
    /// <summary>What the start and the second of frames after it printed.</summary>
    public static readonly string startup;

    static App() => startup = Capture(() =>
    {
        Host.Start();
        Host.Command("wait 0");
    });

    public static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static string Run(params string[] commands) => Capture(() => Array.ForEach(commands, Host.Command));

    /// <summary>Goes to the scene by its buttons; MyScene opens at topic 1, from the gallery.</summary>
    public static void Open(string scene)
    {
        if (scene == "MyScene")
        {
            Open("Gallery");
            Run("tap right");
            return;
        }
        while (Engine.sceneName != scene)
            Run(Engine.sceneName == "home" ? "tap play" : Engine.sceneName == "MyScene" ? "tap home" : "tap left");
    }

    /// <summary>Runs seconds of frames until the condition holds; Parse answers on another thread.</summary>
    public static bool Until(Func<bool> condition)
    {
        for (int i = 0; i < 20 && !condition(); i++)
        {
            Thread.Sleep(50);
            Run("wait 0");
        }
        return condition();
    }

    public static int Count(string output, string line) => output.Split('\n').Count(l => l.Trim() == line);
}

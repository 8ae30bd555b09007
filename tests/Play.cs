using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the console host: it starts on the splash scene and is played by
/// the host's own commands; what the host prints is kept in Out.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter standardOut = Console.Out, standardError = Console.Error;

    protected Play()
    {
        Console.SetOut(output);
        Console.SetError(TextWriter.Null);
        MainMenu.levelNo = 0;
        MainMenu.isNext = false;
        Loading1.isAds = false;
        Host.Begin();
    }

    public void Dispose()
    {
        Console.SetOut(standardOut);
        Console.SetError(standardError);
    }

    protected string Out => output.ToString();
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Host.Do(command);
    }

    /// <summary>Any object of the scene by name, shown or not.</summary>
    protected static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);

    protected static T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();

    protected static bool Shown(string name) => Obj(name).activeInHierarchy;

    protected static string ShownOf(params string[] names) => string.Join(" ", names.Where(Shown));

    /// <summary>The menu, 3 s after the splash.</summary>
    protected static void ToMenu() => Do("wait 3.2");

    /// <summary>The gameplay scene for a level chosen as the menu chooses it, story skipped.</summary>
    protected static void ToLevel(int level)
    {
        MainMenu.levelNo = level;
        Do("load 2", "click Skip");
    }
}

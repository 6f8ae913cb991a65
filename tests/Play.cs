using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example host on a PlayerPrefs file of its own (empty, or with the values a test
// saves first), types host commands and reads what they print and what the scene holds.
public sealed class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    public readonly string Prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

    public Play(Action saved = null, int scene = 0)
    {
        Console.SetOut(output);
        PlayerPrefs.Open(Prefs);
        saved?.Invoke();
        PlayerPrefs.Save();
        Host.Start(Prefs, scene);
    }

    // A second run of the program, on the PlayerPrefs the first one kept.
    public Play Again()
    {
        Host.Stop();
        Host.Start(Prefs);
        return this;
    }

    public string Do(params string[] lines)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string line in lines)
        {
            Host.Do(line);
        }
        return output.ToString().Substring(from);
    }

    public Play Menu()
    {
        Do("wait 1");
        return this;
    }

    // From the menu into the first open mission of a mode, as the menu's buttons go.
    public Play Mission(string mode = "Story", int index = 0)
    {
        Do("click MainMenu UpdateMissionValues " + mode, "click MainMenu loadMission " + index, "wait 0.2", "click GameStartButton MainMenu.startLoadedScene", "wait 0.1");
        return this;
    }

    public static GameObject Find(string name) => Engine.objects.First(g => g.name == name);

    public static T Get<T>(string name) where T : class => Find(name).GetComponent<T>();

    public static string Text(string name) => Get<Text>(name).text;

    public static bool Active(string name) => Engine.objects.Any(g => g.name == name && g.activeInHierarchy);

    public void Dispose()
    {
        Host.Stop();
        Console.SetOut(console);
        File.Delete(Prefs);
    }
}

// Test helper: starts a scene through the player's own builder on a clean engine, and runs commands.
using System.IO;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static Play()
    {
        // Saves and settings of this run go to a folder of its own, unless a test named one.
        if (System.Environment.GetEnvironmentVariable("GAME_DATA_DIR") == null)
        {
            System.Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N")));
        }
    }

    /// <summary>A clean engine with the named scene built by the player's builder, run until it has loaded.</summary>
    public static void Start(string scene)
    {
        Engine.Reset();
        Engine.SceneBuilder = Scenes.Build;
        Engine.PrefabBuilder = Prefabs.Build;
        Engine.LoadScene(scene);
        Engine.Frame();
        // The main scene's area loads behind its loading overlay (SwichPanel) first.
        for (int i = 0; i < 120 && (Mainload.isSwichPanelOpen || Mainload.isShowPanel); i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>A new game (changed first), saved by the pause menu's save and exit, loaded in the main scene again.</summary>
    public static void SavedGame(System.Action Change = null)
    {
        Start("MainScene");
        Change?.Invoke();
        Run("key Escape", "frames 20", "click GamePausePanel/PanelA/S_ExitBT", "frames 90");
        Start("MainScene");
    }

    /// <summary>The capital, as a clan that holds an office there lists it in the area list.</summary>
    public static void Capital()
    {
        Start("MainScene");
        Mainload.KingCityData_now[15] = "1";
        Run("frames 5");
        int Index = At("Canvas/KuaiToScene").GetComponent<UnityEngine.UI.Dropdown>().options.FindIndex(o => o.text == AllText.Text_UIA[1281][Mainload.SetData[4]]);
        Run("pick KuaiToScene " + Index, "frames 120");
    }

    /// <summary>The object at PATH, as the player's commands find it (null if none).</summary>
    public static UnityEngine.GameObject At(string path)
    {
        return Commands.Find(path, TextWriter.Null);
    }

    /// <summary>Runs player commands and returns what they printed.</summary>
    public static string Run(params string[] lines)
    {
        StringWriter output = new StringWriter();
        foreach (string line in lines)
        {
            Commands.Run(line, output);
        }
        return output.ToString();
    }
}

/// <summary>A test class whose tests each keep their saves in a folder of their own (GAME_DATA_DIR).</summary>
public abstract class OwnDataDir : System.IDisposable
{
    private readonly string dataDir = Path.Combine(Path.GetTempPath(), "tests-" + System.Guid.NewGuid().ToString("N"));
    private readonly string oldDataDir = System.Environment.GetEnvironmentVariable("GAME_DATA_DIR");

    protected OwnDataDir()
    {
        System.Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
    }

    public void Dispose()
    {
        System.Environment.SetEnvironmentVariable("GAME_DATA_DIR", oldDataDir);
        if (Directory.Exists(dataDir))
        {
            Directory.Delete(dataDir, true);
        }
    }
}

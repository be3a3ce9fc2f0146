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

    /// <summary>A clean engine with the named scene built by the player's builder and one frame run.</summary>
    public static void Start(string scene)
    {
        Engine.Reset();
        Engine.SceneBuilder = Scenes.Build;
        Engine.PrefabBuilder = Prefabs.Build;
        Engine.LoadScene(scene);
        Engine.Frame();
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

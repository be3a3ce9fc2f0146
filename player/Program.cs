// The start: builds the named scene (default StartGame) through the engine stand-in's frame loop and
// reads the player's commands, one a line, from standard input (see README.md).
using System;
using StandIn;

public static class Program
{
    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "StartGame";
        Engine.SceneBuilder = Scenes.Build;
        Engine.PrefabBuilder = Prefabs.Build;
        Engine.LoadScene(scene);
        Engine.Frame();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (!Commands.Run(line, Console.Out))
            {
                break;
            }
        }
        return 0;
    }
}

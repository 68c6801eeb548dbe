// The engine's part of the start, no more: builds the launch scene's objects and runs the engine
// stand-in's frame loop until Application.Quit or the seconds given on the command line (60 by
// default). Start the game server stand-in first: dotnet run --project stubs/GameServer
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 60f;

        GameObject uiRoot = new GameObject("UI_Root");
        GameObject uiCamera = new GameObject("Camera");
        uiCamera.AddComponent<Camera>();
        uiCamera.transform.parent = uiRoot.transform;
        GameObject gameCamera = new GameObject("GameCamera");
        gameCamera.AddComponent<Camera>();
        new GameObject("GameStart").AddComponent<GameStart>();

        StandIn.Run(seconds, null, 0.02f, true);
        Console.WriteLine(StandIn.QuitRequested ? "quit" : "time limit reached");
    }
}

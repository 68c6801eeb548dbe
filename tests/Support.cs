/*
 * Shared base for engine tests. The constructor resets the StandIn engine and gives each test its
 * own persistent-data directory. It also nulls each listed singleton's private _instance field,
 * GameStart.Instance and the reference-typed AppConst fields, empties Loom's queued actions and
 * subscribes to Unity's log. Dispose undoes the subscription, disconnects, resets again and
 * removes the directory. Tests run one at a time because all this state is static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Bow.Network;
using LuaFramework;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, fresh singletons and its own PlayerPrefs file,
/// and sees what Lua reports through LuaToCSFunction.Log.</summary>
public abstract class Fixture : IDisposable
{
    protected readonly List<string> Logs = new List<string>();
    protected readonly List<string> Errors = new List<string>();
    /// <summary>
    /// The "N" format gives 32 hex digits with no dashes, so each fixture gets a distinct
    /// directory.
    /// </summary>
    protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "bow-test-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// Each name must resolve to a type with a private static _instance field, or the constructor
    /// throws NullReferenceException.
    /// </summary>
    static readonly string[] Singletons =
    {
        "Bow.UI.GUIManager", "Bow.Network.SocketManager", "Bow.Data.ConfigManager", "LuaFramework.ObjectPoolManager",
        "LuaFramework.AppFacade", "LuaFramework.AudioManager", "Bow.GameManager", "LuaFramework.PaymentManager",
    };

    protected Fixture()
    {
        StandIn.Reset();
        StandIn.SetPersistentDataPath(DataDir);
        Assembly asm = typeof(GameStart).Assembly;
        foreach (string name in Singletons) asm.GetType(name).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        GameStart.Instance = null;
        // GetFields() returns only public fields; value-type and string fields keep their values,
        // and object references such as UIRoot are cleared.
        foreach (FieldInfo f in typeof(AppConst).GetFields()) if (!f.FieldType.IsValueType && f.FieldType != typeof(string)) f.SetValue(null, null);
        UICamera.isOverUI = false;
        ((List<Action>)typeof(Loom).GetField("s_actions", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        // Dispose removes this handler, so an earlier fixture stops collecting logs.
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string message, string stack, LogType type)
    {
        lock (Logs) Logs.Add(message);
        // Errors and exceptions land in both lists.
        if (type == LogType.Error || type == LogType.Exception) lock (Errors) Errors.Add(message);
    }

    protected bool Logged(string text)
    {
        // Matches a whole message exactly, not a substring.
        lock (Logs) return Logs.Contains(text);
    }

    /// <summary>Frames (with real time passing, for sockets) until the condition holds.</summary>
    protected static bool RunUntil(Func<bool> condition, float seconds = 5f)
    {
        // The condition is checked before the first frame, so one that already holds returns true
        // without running a frame; false means the deadline passed.
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.Now > end) return false;
            StandIn.Frame();
            // Real sleeping gives socket work time between frames.
            System.Threading.Thread.Sleep(5);
        }
        return true;
    }

    /// <summary>The launch scene's objects: UI_Root with its Camera, GameCamera; a Loom pump.</summary>
    protected static void BuildScene()
    {
        GameObject root = new GameObject("UI_Root");
        GameObject cam = new GameObject("Camera");
        cam.AddComponent<Camera>();
        cam.transform.parent = root.transform;
        new GameObject("GameCamera").AddComponent<Camera>();
        AppConst.UIRoot = root.transform;
        AppConst.UICamera = cam.GetComponent<Camera>();
        // Found by name, so only one GameCamera should exist in the scene.
        AppConst.GameCamera = GameObject.Find("GameCamera").GetComponent<Camera>();
        new GameObject("Loom").AddComponent<Loom>();
    }

    protected static LuaManager Lua { get { return AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr"); } }

    public virtual void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        SocketManager.Instance.DisConnect();
        StandIn.Reset();
        // Deleting a directory that was never created throws DirectoryNotFoundException, an
        // IOException, so it is ignored too.
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
    }
}

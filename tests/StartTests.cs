/*
 * Runs the game's startup end to end. Launch builds the scene objects the startup code looks up by
 * name, points SocketManager at a port, then adds GameStart. One test runs against a
 * GameServerStandIn and checks the loading view, the Lua "Main" log, a first packet with code 34
 * and the loading view closing. The other starts with nothing on the port, waits for the
 * connection-failed alert, then starts a server and clicks confirm to retry.
 */
using System;
using Bow.Network;
using Bow.UI;
using GameServer;
using LuaFramework;
using ServerLibrary;
using UnityEngine;
using Xunit;

public class StartTests : Fixture
{
    /// <summary>
    /// Unlike Fixture.BuildScene, this sets no AppConst fields and adds no Loom, so the
    /// AppConst.UIRoot assertion checks that startup fills it in itself.
    /// </summary>
    static void Launch(int port)
    {
        GameObject root = new GameObject("UI_Root");
        GameObject cam = new GameObject("Camera");
        cam.AddComponent<Camera>();
        cam.transform.parent = root.transform;
        new GameObject("GameCamera").AddComponent<Camera>();
        // Set before GameStart exists so its startup uses this port.
        SocketManager.Instance.MainPort = port;
        new GameObject("GameStart").AddComponent<GameStart>();
    }

    [Fact]
    public void TheGameConnectsAsksForTheVersionAndStartsLua()
    {
        // Port 0, with server.Port read back afterwards, keeps the test off a fixed port.
        GameServerStandIn server = new GameServerStandIn(0);
        server.Start();
        try
        {
            Launch(server.Port);
            StandIn.Frame();
            LoadingController loading = GUIManager.Instance.LoadingView;
            Assert.True(loading.IsShow);
            Assert.Equal("Connecting to the server", ObjectPoolManager.Instance.GetChildByName(loading.uiView.UI, "LoadLabel").GetComponent<UILabel>().text);
            Assert.Same(GameObject.Find("UI_Root").transform, AppConst.UIRoot);

            Assert.True(RunUntil(() => Logged("Main")));
            Tuple<int, Packet> version;
            // Waits up to 5000 ms for the first packet the server received.
            Assert.True(server.Received.TryTake(out version, 5000));
            Assert.Equal(34, version.Item2.Code);
            StandIn.Run(0.3f, null, 0.02f, true);
            Assert.False(loading.IsShow);
            // Errors holds every Error or Exception log captured by Fixture.
            Assert.Empty(Errors);
        }
        finally
        {
            // Stopped in finally so a failed assertion still releases the port.
            server.Stop();
        }
    }

    [Fact]
    public void WithNoServerTheAlertRetriesOnceTheServerIsUp()
    {
        // Nothing listens here yet, so the first connection attempt fails.
        int port = SettingsTests.FreePort();
        Launch(port);
        Assert.True(RunUntil(() => GUIManager.Instance.AlertView.IsShow));
        GameObject ui = GUIManager.Instance.AlertView.uiView.UI;
        Assert.Equal("Connection failed", ObjectPoolManager.Instance.GetChildByName(ui, "TitleTxt").GetComponent<UILabel>().text);
        Assert.False(Logged("Main"));

        // Same port as the launch, so the retry reaches this server.
        GameServerStandIn server = new GameServerStandIn(port);
        server.Start();
        try
        {
            StandIn.Click(ObjectPoolManager.Instance.GetChildByName(ui, "ConfirmBtn"));
            Assert.True(RunUntil(() => Logged("Main")));
            Assert.False(ui.activeSelf);
        }
        finally
        {
            server.Stop();
        }
    }
}

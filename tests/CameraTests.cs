using System.Linq;
using Bow.Data;
using Bow.LuaToCS;
using Bow.Network;
using GameServer;
using LuaFramework;
using UnityEngine;
using Xunit;

public class CameraTests : Fixture
{
    /// <summary>
    /// Takes the GameCamera that BuildScene registers in AppConst, sets it 10 units back at the
    /// origin and, when a name is given, hangs a second Camera under it; later checks expect that
    /// child to follow the main camera's size.
    /// </summary>
    static Camera GameCamera(string childCamera = null)
    {
        BuildScene();
        Camera cam = AppConst.GameCamera;
        cam.transform.position = new Vector3(0, 0, -10);
        if (childCamera != null)
        {
            GameObject child = new GameObject(childCamera);
            child.AddComponent<Camera>();
            child.transform.parent = cam.transform;
        }
        return cam;
    }

    static Touch Finger(int id, Vector2 p, TouchPhase phase) { return StandIn.Touch(id, p.x, p.y, phase); }

    /// <summary>
    /// Sends the same contact both as a began touch and as a MouseDown GUI event in one frame, so
    /// the step counts whichever of the two the component reads; DragTo and Release pair their
    /// inputs the same way.
    /// </summary>
    static void Press(Vector2 at)
    {
        StandIn.SetTouches(Finger(0, at, TouchPhase.Began));
        StandIn.QueueEvent(EventType.MouseDown, at);
        StandIn.Frame();
    }

    static void DragTo(Vector2 to)
    {
        StandIn.SetTouches(Finger(0, to, TouchPhase.Moved));
        StandIn.QueueEvent(EventType.MouseDrag, to);
        StandIn.Frame();
    }

    static void Release(Vector2 at)
    {
        // An empty touch array, so the lift shows up as the finger being gone rather than as an
        // Ended phase.
        StandIn.SetTouches();
        StandIn.QueueEvent(EventType.MouseUp, at);
        StandIn.Frame();
    }

    /// <summary>Two fingers whose gap changes by step each frame (the first frame sets the baseline).</summary>
    static void Pinch(float gap, float step, int steps)
    {
        // The loop runs steps + 1 frames. Pinch(200, 80, 1), for example, puts the fingers at 860
        // and 1060 on the first frame and at 820 and 1100 on the second, so the gap grows from 200
        // to 280 around the screen centre.
        for (int i = 0; i <= steps; i++)
        {
            float g = gap + step * i;
            StandIn.SetTouches(Finger(0, new Vector2(960 - g / 2, 540), TouchPhase.Moved), Finger(1, new Vector2(960 + g / 2, 540), TouchPhase.Moved));
            StandIn.Frame();
        }
    }

    static void Lift() { Release(Centre); }

    static void Near(float expected, float actual, float tolerance = 0.01f)
    {
        Assert.True(Mathf.Abs(expected - actual) < tolerance, "expected " + expected + ", got " + actual);
    }

    static readonly Vector2 Centre = new Vector2(960, 540);
    /// <summary>
    /// World units for 100 screen pixels at orthographic size 4 on a 1080-pixel-high screen: 2 × 4
    /// / 1080 × 100 = 0.7407407.
    /// </summary>
    const float Px100 = 0.7407407f;

    /// <summary>A drag pans by the world distance (Y flipped), a quick release glides slowing 10 %
    /// a frame, a long drag stops at the borders (main and server list cameras alike).</summary>
    static void PanGlideAndKeepInside(Camera cam)
    {
        Press(Centre);
        // Moving the finger 100 px left and 100 px down at size 4 must move the camera by +Px100
        // in x and −Px100 in y.
        DragTo(new Vector2(860, 440));
        Near(Px100, cam.transform.position.x);
        Near(-Px100, cam.transform.position.y);
        Release(new Vector2(860, 440));
        // Three frames after the release record the glide. The first step must still exceed 0.05
        // units, and each step must be 0.9 of the one before.
        float[] xs = Enumerable.Range(0, 3).Select(i => { StandIn.Frame(); return cam.transform.position.x; }).ToArray();
        Assert.True(xs[1] - xs[0] > 0.05f);
        Near(0.9f, (xs[2] - xs[1]) / (xs[1] - xs[0]), 0.001f);
        StandIn.Frames(60);

        // A drag of 1900 by 1000 px would carry the camera about 14.1 and 7.4 units. It must stop
        // at the border instead, at x = 11.88 − 1.3 × 1920 / 1080 ≈ 9.57 and y = −6.2.
        Press(new Vector2(1900, 1000));
        DragTo(Vector2.zero);
        Near(11.88f - (4 - 2.7f) * 1920 / 1080f, cam.transform.position.x);
        Near(-(7.5f - 1.3f), cam.transform.position.y);
        StandIn.Frames(10);
        Release(Vector2.zero);
    }

    /// <summary>Zoomed out to twice the start size, 100 px of finger travel moves the camera twice as far in world units.</summary>
    static void DragKeepsUpWithTheFingerAtSizeEight(Camera cam, float y)
    {
        // At size 8 each pixel covers twice as many world units, so 100 px of drag must give 2 ×
        // Px100 ≈ 1.48. The y argument lets the world camera run this at its own height.
        cam.transform.position = new Vector3(0, y, -10);
        cam.orthographicSize = 8;
        Press(Centre);
        DragTo(new Vector2(860, 540));
        Near(2 * Px100, cam.transform.position.x);
    }

    [Fact]
    public void MainCameraPansGlidesZoomsAndEasesBack()
    {
        Camera cam = GameCamera("EffectCamera");
        MainCameraScale scale = cam.gameObject.AddComponent<MainCameraScale>();
        StandIn.Frame();
        Camera effect = AppConst.EffectCamera;
        Assert.Same(scale, AppConst.MainCameraScale);
        Assert.Equal(4f, cam.orthographicSize);

        PanGlideAndKeepInside(cam);

        Pinch(200, 80, 1);
        Near(3.6f, cam.orthographicSize);
        Lift();
        // A spread to a 1260 px gap gives 1.8. Thirty frames after the lift bring the size back to
        // 3.
        Pinch(300, 80, 12);
        Near(1.8f, cam.orthographicSize);
        Assert.Equal(cam.orthographicSize, effect.orthographicSize);
        Lift();
        StandIn.Frames(30);
        Assert.Equal(3f, cam.orthographicSize);
        // Closing the gap from 1500 to 300 px zooms out to 10.38 / (1920 / 1080 / 1.6) ≈ 9.34
        // while the fingers are down. After the release the size settles at exactly 8.38 on both
        // cameras.
        Pinch(1500, -80, 15);
        Near(10.38f / (1920 / 1080f / 1.6f), cam.orthographicSize);
        Lift();
        StandIn.Frames(30);
        Assert.Equal(8.38f, cam.orthographicSize);
        Assert.Equal(8.38f, effect.orthographicSize);

        // After 5 frames the size has already left 8.38, but SetMainScaleFinish is not logged
        // until the size reaches 4 on both cameras.
        LuaToCSFunction.SetCameraScaleMove(true);
        StandIn.Frames(5);
        Assert.True(cam.orthographicSize < 8.38f * 0.99f);
        Assert.False(Logged("SetMainScaleFinish"));
        StandIn.Frames(60);
        Assert.Equal(4f, cam.orthographicSize);
        Assert.Equal(4f, effect.orthographicSize);
        Assert.True(Logged("SetMainScaleFinish"));
        Assert.False(LuaToCSFunction.IsEnterMainValue());

        // A request for 20 comes out as 10.38, the figure that also bounds the pinch-out above,
        // and the camera is recentred with its z kept.
        LuaToCSFunction.SetCameraInitSize(20);
        Assert.Equal(new Vector3(0, 0, cam.transform.position.z), cam.transform.position);
        Assert.Equal(10.38f, cam.orthographicSize);
        LuaToCSFunction.SetAllGameCameraSize(1);
        Assert.Equal(2f, cam.orthographicSize);
        Assert.Equal(2f, effect.orthographicSize);

        DragKeepsUpWithTheFingerAtSizeEight(cam, 0);
    }

    [Fact]
    public void TheMainSceneCameraIsTheOneLuaMovesAfterTheServerList()
    {
        // The MainCamera is built after Lua loads MainScene and starts at (3, −2). The recentring
        // that SetCameraInitSize(5) does from Lua must therefore show on this camera, not on the
        // one BuildScene made.
        BuildScene();
        new GameObject("Entry").AddComponent<ServerListCreateScript>();
        StandIn.Frame();
        Lua.Lua.DoString("LuaToCSFunction.LoadLevel('MainScene')");
        Camera cam = new GameObject("MainCamera").AddComponent<Camera>();
        new GameObject("EffectCamera").AddComponent<Camera>().transform.parent = cam.transform;
        cam.transform.position = new Vector3(3, -2, -10);
        cam.gameObject.AddComponent<MainCameraScale>();
        StandIn.Frame();
        Lua.Lua.DoString("LuaToCSFunction.SetCameraInitSize(5)");
        Assert.Equal(new Vector3(0, 0, -10), cam.transform.position);
        Assert.Equal(5f, cam.orthographicSize);
    }

    [Fact]
    public void WorldCameraDragsSlidesAlongTheEdgeTapsAndAsksForTheMap()
    {
        Camera cam = GameCamera("FarmerCamera");
        cam.transform.position = new Vector3(0, 50, -10);
        cam.gameObject.AddComponent<WorldCameraScale>();
        StandIn.Frame();

        // A press and release at one point is a tap, and it reports the camera position (0, 50,
        // −10) to Lua.
        Press(Centre);
        Release(Centre);
        Assert.True(Logged("HideCastleMove"));
        Assert.True(Logged("HideMapEnterView (0, 50, -10)"));

        // A 100 px drag pans x by Px100 and leaves y at 50. It must not count as a tap, so
        // HideMapEnterView stays at one entry.
        Press(Centre);
        DragTo(new Vector2(860, 540));
        Release(new Vector2(860, 540));
        Near(Px100, cam.transform.position.x);
        Near(50, cam.transform.position.y);
        Assert.True(ConfigManager.Instance.IsMoveWorldMap);
        Assert.Equal(1, Logs.Count(l => l.StartsWith("HideMapEnterView")));

        StandIn.Frames(40);
        // From (10, 3.6) the same straight-left drag moves x by only Px100 / 2 and y by Px100 / 4,
        // which is the camera sliding along the edge.
        cam.transform.position = new Vector3(10, 3.6f, -10);
        Press(Centre);
        DragTo(new Vector2(860, 540));
        Near(10 + Px100 / 2, cam.transform.position.x);
        Near(3.6f + Px100 / 4, cam.transform.position.y);
        Release(new Vector2(860, 540));
        StandIn.Frames(40);

        // With the button held, a frame asks Lua for UpdateBaseMap. After
        // SetWorldUpdateMapComplete, three frames at the same spot ask nothing, and moving the
        // camera to x = 4 asks exactly once more.
        cam.transform.position = new Vector3(0, 50, -10);
        StandIn.SetMouse(true, Centre);
        StandIn.Frame();
        Assert.True(Logged("UpdateBaseMap"));
        LuaToCSFunction.SetWorldUpdateMapComplete();
        System.Func<int> asks = () => Logs.Count(l => l == "UpdateBaseMap");
        int before = asks();
        StandIn.Frames(3);
        Assert.Equal(before, asks());
        cam.transform.position = new Vector3(4, 50, -10);
        StandIn.Frame();
        Assert.Equal(before + 1, asks());
        StandIn.SetMouse(false, Centre);

        Pinch(200, 80, 1);
        Near(3.6f, cam.orthographicSize);
        Assert.Equal(cam.orthographicSize, cam.transform.FindChild("FarmerCamera").GetComponent<Camera>().orthographicSize);
        Lift();
        DragKeepsUpWithTheFingerAtSizeEight(cam, 50);
    }

    [Fact]
    public void SmallWorldCameraKeepsInsideTapsAndLimitsZoom()
    {
        Camera cam = GameCamera();
        cam.gameObject.AddComponent<SmallWorldCameraScale>();
        StandIn.Frame();
        Assert.Equal(3.5f, cam.orthographicSize);

        Press(Centre);
        Release(Centre);
        Assert.True(Logged("ClickSmallWorldMap (0, 0, -10)"));

        // At size 3.5 a pixel is 7 / 1080 units, so a drag of 960 by 540 px would move about 6.2
        // and 3.5 units. The camera must stop at x = 1.6 − 0.8 × 1920 / 1080 ≈ 0.18 and y = −2.5,
        // and the drag logs no click.
        Press(Centre);
        DragTo(Vector2.zero);
        Near(1.6f - 0.8f * 1920 / 1080f, cam.transform.position.x);
        Near(-(3.3f - 0.8f), cam.transform.position.y);
        Release(Vector2.zero);
        Assert.Equal(1, Logs.Count(l => l.StartsWith("ClickSmallWorldMap")));
        StandIn.Frames(80);
        // Two 50 px upward moves at size 4 must add up to the same Px100 as one 100 px move.
        cam.transform.position = new Vector3(0, 0, -10);
        cam.orthographicSize = 4;
        Press(Centre);
        DragTo(new Vector2(960, 590));
        DragTo(new Vector2(960, 640));
        Near(Px100, cam.transform.position.y);
        Release(new Vector2(960, 640));
        StandIn.Frames(40);

        // While the fingers are down, zooming in stops at 3.5 / (1920 / 1080 / 1.6) ≈ 3.15 and
        // zooming out stops at 4 / 1.111 ≈ 3.6.
        Pinch(200, 80, 5);
        Near(3.5f / (1920 / 1080f / 1.6f), cam.orthographicSize);
        Lift();
        Pinch(1000, -80, 5);
        Near(4f / (1920 / 1080f / 1.6f), cam.orthographicSize);
    }

    [Fact]
    public void ServerListCameraPansGlidesZoomsAndKeepsInside()
    {
        Camera cam = GameCamera();
        cam.gameObject.AddComponent<ServerListCameraScale>();
        StandIn.Frame();
        Assert.Equal(4f, cam.orthographicSize);

        PanGlideAndKeepInside(cam);

        Pinch(200, 80, 12);
        Near(1.8f, cam.orthographicSize);
        Lift();
        StandIn.Frames(30);
        Assert.Equal(3f, cam.orthographicSize);
        DragKeepsUpWithTheFingerAtSizeEight(cam, 0);
    }

    [Fact]
    public void BattleCameraFitsTheScreenAndSizesTheEffectCamera()
    {
        Camera effect = new GameObject("EffectCamera").AddComponent<Camera>();
        AppConst.EffectCamera = effect;
        Camera battle = new GameObject("Battle").AddComponent<Camera>();
        battle.gameObject.AddComponent<SetBattleCameraSize>();
        StandIn.Frame();
        // At 1920 × 1080 the size is 4 / (1.778 / 1.6) = 3.6, and the effect camera copies it.
        Near(4f / (1920 / 1080f / 1.6f), battle.orthographicSize, 0.001f);
        Assert.Equal(battle.orthographicSize, effect.orthographicSize);

        // At 1024 × 768 the size is exactly 4. At 800 × 600, the same 4:3 shape, the size follows
        // 4 / (1.333 / 1.6) = 4.8 instead, the same formula as at 1920 × 1080.
        Screen.SetResolution(1024, 768, true);
        Camera ipad = new GameObject("Battle2").AddComponent<Camera>();
        ipad.gameObject.AddComponent<SetBattleCameraSize>();
        StandIn.Frame();
        Assert.Equal(4f, ipad.orthographicSize);
        Assert.Equal(4f, effect.orthographicSize);

        Screen.SetResolution(800, 600, true);
        new GameObject("Battle3").AddComponent<Camera>().gameObject.AddComponent<SetBattleCameraSize>();
        StandIn.Frame();
        Near(4.8f, effect.orthographicSize, 0.001f);
    }

    [Fact]
    public void SceneEntryScriptsRegisterTheSceneCallLuaAndKeepOrCloseTheSockets()
    {
        // The finally block stops the server even when an assertion fails.
        GameServerStandIn server = new GameServerStandIn(0);
        server.Start();
        try
        {
            GameObject pump = new GameObject("Pump");
            pump.AddComponent<Loom>();
            Object.DontDestroyOnLoad(pump);
            SocketManager.Instance.ServerIP = "127.0.0.1";
            SocketManager.Instance.MainPort = server.Port;
            // Each entry script is paired with one scene it must leave the main socket open for
            // (Keep) and one it must close it for (Close).
            var cases = new[]
            {
                new { Script = typeof(ServerListCreateScript), Lua = "EnterServerListScene", Keep = "SmallWorldScene", Close = "MainScene" },
                new { Script = typeof(WorldCreateScript), Lua = "CreateWorldMap 0", Keep = "ServerListScene", Close = "WorldScene" },
                new { Script = typeof(SmallWorldCreateScript), Lua = "CreateWorldMap 1", Keep = "WorldScene", Close = "MainScene" },
            };
            foreach (var c in cases)
            {
                foreach (string next in new[] { c.Keep, c.Close })
                {
                    bool connected = false;
                    SocketManager.Instance.StartConnect(ClientType.Main, (t, ok) => connected = ok);
                    Assert.True(RunUntil(() => connected));
                    BuildScene();
                    // Clearing these references makes the assertions below prove that the entry
                    // script itself registered UI_Root, GameCamera and the UI camera.
                    AppConst.UIRoot = null;
                    AppConst.GameCamera = AppConst.UICamera = null;
                    new GameObject("Entry").AddComponent(c.Script);
                    StandIn.Frame();
                    Assert.Same(GameObject.Find("UI_Root").transform, AppConst.UIRoot);
                    Assert.Same(GameObject.Find("GameCamera").GetComponent<Camera>(), AppConst.GameCamera);
                    Assert.Same(AppConst.UIRoot.FindChild("Camera").GetComponent<Camera>(), AppConst.UICamera);
                    Assert.True(Logged(c.Lua));

                    LuaToCSFunction.LoadLevel(next);
                    bool open = SocketManager.Instance.Out.GetClientDic()[ClientType.Main].IsConnected;
                    Assert.True(next == c.Keep ? open : !open, c.Script.Name + " to " + next);
                    // Waits, with a limit of 2, for a closed client to leave the client table
                    // before the next round connects again; a Keep round returns at once.
                    RunUntil(() => !SocketManager.Instance.Out.GetClientDic().ContainsKey(ClientType.Main) || next == c.Keep, 2);
                }
            }
        }
        finally
        {
            server.Stop();
        }
    }
}

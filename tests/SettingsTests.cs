/*
 * Checks the LuaToCSFunction helpers that Lua calls outside the socket path: stored accounts and
 * settings, audio muting, level loading, feedback mail, payment calls to the device, and object,
 * camera, label and geometry utilities. Most tests call the static helpers directly. Some go
 * through Lua.Lua.DoString, so the Lua-side call and its argument conversion are covered too.
 * Stored values are read back after StandIn.SetPersistentDataPath(DataDir) resets the data path.
 * Outside effects are read from StandIn.DeviceCalls, Logs, and a local mail server on a port from
 * FreePort, which NetworkTests also uses to get a port with no listener.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Bow;
using Bow.Audio;
using Bow.Data;
using Bow.LuaToCS;
using GameServer;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

public class SettingsTests : Fixture
{
    /// <summary>
    /// Binds port 0 on loopback so the system assigns a port, reads that port and releases it. The
    /// port is only known to be free at that moment.
    /// </summary>
    public static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    static List<object> AccountList()
    {
        // GetAccountList returns a Lua table. Its values are listed in order of their keys as
        // strings, so the comparison does not depend on table order.
        return LuaToCSFunction.GetAccountList().ToDictTable().OrderBy(p => p.Key.ToString()).Select(p => p.Value).ToList();
    }

    [Fact]
    public void AccountsAreRecordedChangedDeletedAndKeptInPlayerPrefs()
    {
        // The last account set becomes the current one, so bob's values answer the calls that take
        // no name.
        LuaToCSFunction.SetAccount("alice", "pa", 1);
        LuaToCSFunction.SetAccount("bob", "pb", 2);
        Assert.Equal("bob", LuaToCSFunction.GetAccount());
        Assert.Equal("pb", LuaToCSFunction.GetPassword());
        Assert.Equal(2, LuaToCSFunction.GetAccountType());
        Assert.Equal(1, LuaToCSFunction.GetAccountType("alice"));
        Assert.Equal("pa", LuaToCSFunction.GetAccountPassword("alice"));
        Assert.Equal(new object[] { "alice", "bob" }, AccountList());

        // ChangePassword and SavePlayerPassword both change only the current account, bob, and
        // leave alice's password alone.
        LuaToCSFunction.ChangePassword("pb2");
        Assert.Equal("pb2", LuaToCSFunction.GetAccountPassword("bob"));
        LuaToCSFunction.SavePlayerPassword("pb3");
        Assert.Equal("pb3", LuaToCSFunction.GetAccountPassword("bob"));
        Assert.Equal("pa", LuaToCSFunction.GetAccountPassword("alice"));

        LuaToCSFunction.ClearAccountInfo("alice");
        // Bob's values are read after the data path reset and are expected to be unchanged. A
        // cleared account gives an empty password.
        StandIn.SetPersistentDataPath(DataDir);
        Assert.Equal(new object[] { "bob" }, AccountList());
        Assert.Equal("pb3", LuaToCSFunction.GetAccountPassword("bob"));
        Assert.Equal(2, LuaToCSFunction.GetAccountType("bob"));
        Assert.Equal("", LuaToCSFunction.GetAccountPassword("alice"));

        LuaToCSFunction.ClearAllAccountInfo();
        Assert.Empty(AccountList());
    }

    [Fact]
    public void SetAccountTypeGivesThePacketsTheirAccountIdAndLoginTick()
    {
        // The account is passed as a Lua table. Its Id and LoginTick are what NetworkTests expects
        // as ClientID and Parameter2 in packet headers.
        Lua.Lua.DoString("LuaToCSFunction.SetAccountType({ Account = 'a', AccountType = 1, Id = 77, LoginTick = 123, Name = 'n', Password = 'p' })");
        Assert.Equal(77, ConfigManager.Instance.AccountID);
        Assert.Equal(123, ConfigManager.Instance.LoginTick);
        Assert.Equal("n", ConfigManager.Instance.AccountInfo.Name);
    }

    [Fact]
    public void SettingsAreSavedAndMuteTheSources()
    {
        LuaToCSFunction.PlayBgMusic(AudioName.Login, false, true);
        LuaToCSFunction.PlaySound(AudioName.Login, true);
        // As checked below, the music plays looping and unmuted on BgMusic, and the sound plays
        // once on Sound.
        AudioSource music = GameObject.Find("BgMusic").GetComponent<AudioSource>();
        AudioSource sound = GameObject.Find("Sound").GetComponent<AudioSource>();
        Assert.True(music.isPlaying && music.loop && !music.mute);
        Assert.Equal("Login", music.clip.name);
        Assert.True(sound.isPlaying && !sound.loop);

        // Saving false stores 1 and mutes the source that is already playing, so 1 reads back as
        // off.
        LuaToCSFunction.SavePlayerMusic(false);
        LuaToCSFunction.SavePlayerSound(false);
        Assert.Equal(1, LuaToCSFunction.GetMusic());
        Assert.Equal(1, LuaToCSFunction.GetSound());
        Assert.True(music.mute && sound.mute);
        // A sound started while sound is off comes out muted.
        LuaToCSFunction.PlaySound(AudioName.Login, true);
        Assert.True(sound.mute);
        // Saving true stores 0 and unmutes the music.
        LuaToCSFunction.SavePlayerMusic(true);
        Assert.Equal(0, LuaToCSFunction.GetMusic());
        Assert.False(music.mute);

        LuaToCSFunction.SaveLanguage(2);
        // The language survives the data path reset, and the Sound setting reads back as the
        // string "1".
        StandIn.SetPersistentDataPath(DataDir);
        Assert.Equal(2, LuaToCSFunction.GetLanguageType());
        Assert.Equal("1", LuaToCSFunction.GetPlayerPrefsValue("Sound"));
        // The guide data goes through Lua and comes back as the same plain string.
        Assert.Equal("3|5", Lua.Lua.DoString("LuaToCSFunction.SetNewbieGuideData('3|5') return LuaToCSFunction.GetNewbieGuideData()")[0]);
    }

    [Fact]
    public void LoadLevelSetsTheSceneTypeClearsTheFlagsAndLoads()
    {
        // This object exists before any load, and the first load is expected to destroy it.
        GameObject left = new GameObject("SceneObject");
        string[] names = { "MainScene", "WorldScene", "SmallWorldScene", "ServerListScene" };
        SceneType[] types = { SceneType.Main, SceneType.World, SceneType.SmallWorld, SceneType.ServerListScene };
        for (int i = 0; i < names.Length; i++)
        {
            ConfigManager.Instance.IsMoveWorldMap = true;
            ConfigManager.Instance.IsDragingModel = true;
            // Each load sets the matching SceneType and clears both drag flags, which were set to
            // true just before.
            LuaToCSFunction.LoadLevel(names[i]);
            Assert.Equal(types[i], GameManager.Instance.GameInfo.SceneType);
            Assert.False(ConfigManager.Instance.IsMoveWorldMap || ConfigManager.Instance.IsDragingModel);
            Assert.Equal(names[i], Application.loadedLevelName);
        }
        Assert.False(left);
        // An unknown name leaves the type at ServerListScene, the value from the last load.
        LuaToCSFunction.LoadLevel("Unknown");
        Assert.Equal(SceneType.ServerListScene, GameManager.Instance.GameInfo.SceneType);
    }

    [Fact]
    public void FeedbackReachesTheMailServerStandIn()
    {
        int port = FreePort();
        MailServerStandIn mail = new MailServerStandIn(port);
        mail.Start();
        try
        {
            // The content holds non-ASCII text and an ampersand, which must arrive unchanged in
            // the content field next to address and title.
            Lua.Lua.DoString("LuaToCSFunction.SendFeedBack('http://127.0.0.1:" + port + "/index.php/send_mail/', 'me@example.org', '城堡升级卡住了 & more', 'Bug')");
            Dictionary<string, string> got;
            // Waits up to five seconds for the mail server to record the request.
            Assert.True(mail.Mails.TryTake(out got, 5000));
            Assert.Equal("me@example.org", got["address"]);
            Assert.Equal("城堡升级卡住了 & more", got["content"]);
            Assert.Equal("Bug", got["title"]);
        }
        finally
        {
            // Stopped in finally so that a failed assertion does not leave the port bound.
            mail.Stop();
        }
    }

    [Fact]
    public void PaymentsReachTheDeviceAndGrantNothing()
    {
        GameStart start = new GameObject("GameStart").AddComponent<GameStart>();
        // Payment calls are expected in StandIn.DeviceCalls as method calls on currentActivity.
        LuaToCSFunction.PayMoney("OnPaid", "gold_100", 3, "{}");
        LuaToCSFunction.ToAppStore();
        LuaToCSFunction.CheckPurchasePro("OnCheck");
        // CheckPurchasePro is skipped while GameStart has IsDebug or IsMute set, so the Skipped
        // callback name must never be recorded.
        start.IsDebug = true;
        LuaToCSFunction.CheckPurchasePro("Skipped");
        start.IsDebug = false;
        start.IsMute = true;
        LuaToCSFunction.CheckPurchasePro("Skipped");
        Assert.Contains("currentActivity.UnityToAndroid(OnPaid, gold_100, 3)", StandIn.DeviceCalls);
        Assert.Contains("currentActivity.ToAppStore()", StandIn.DeviceCalls);
        Assert.Contains("currentActivity.UnityToAndroid(OnCheck)", StandIn.DeviceCalls);
        Assert.DoesNotContain(StandIn.DeviceCalls, c => c.Contains("Skipped"));
        // No receipt data is held after these calls.
        Assert.Equal("", LuaToCSFunction.GetBuyReceiptData());

        // A result of 1 logs PayMoneySuccess and a result of 0 logs PayMoneyFailed, each followed
        // by its receipt.
        LuaToCSFunction.PayMoneyCallBack("r1", 1);
        LuaToCSFunction.PayMoneyCallBack("r2", 0);
        Assert.True(Logged("PayMoneySuccess r1"));
        Assert.True(Logged("PayMoneyFailed r2"));
    }

    [Fact]
    public void ObjectHelpersSetTransformsLayersComponentsAndChildren()
    {
        GameObject go = new GameObject("Go");
        GameObject child = new GameObject("Child");
        child.transform.parent = go.transform;
        child.SetActive(false);
        child.transform.localPosition = new Vector3(1, 0, 0);

        // The helpers are called from inside a Lua function, so the GameObjects are passed in from
        // Lua. The child is rotated 30° on z, then its parent, local position and rotation are
        // copied onto copy.
        GameObject copy = new GameObject("Copy");
        ((LuaFunction)Lua.Lua.DoString("return function(child, copy)\n" +
            "LuaToCSFunction.SetGameObjectLocalEulerAngles(child, 0, 0, 30) LuaToCSFunction.CloneGameObjectProperty(copy, child) end")[0]).Call(child, copy);
        Assert.Equal(go.transform, copy.transform.parent);
        Assert.Equal(new Vector3(1, 0, 0), copy.transform.localPosition);
        Assert.Equal(new Vector3(0, 0, 30), copy.transform.localEulerAngles);

        // The layer is set on the object and on its children, the inactive child included.
        LuaToCSFunction.SetGameObjectAndChildrenLayer(go, 5);
        Assert.Equal(5, child.layer);
        // Each component is added by its type name as a string.
        LuaToCSFunction.AddComponent(go, "OutLog");
        LuaToCSFunction.AddComponent(go, "BoxCollider");
        LuaToCSFunction.AddComponent(go, "MouseClick");
        Assert.NotNull(go.GetComponent<OutLog>());
        Assert.NotNull(go.GetComponent<BoxCollider>());
        Assert.NotNull(go.GetComponent<MouseClick>());

        // The children are destroyed, not just detached; the check on child uses Unity's test for
        // destroyed objects.
        LuaToCSFunction.DestoryGameObjectChildren(go);
        Assert.Equal(0, go.transform.childCount);
        Assert.False(child);
    }

    [Fact]
    public void CameraHelpersFitTheScreen()
    {
        // BuildScene provides AppConst.UIRoot. A camera named GuideCamera placed under it is
        // expected to get the same orthographic size that GetCameraSize returns.
        BuildScene();
        GameObject guide = new GameObject("GuideCamera");
        guide.AddComponent<Camera>();
        guide.transform.parent = AppConst.UIRoot;
        // Without adaptation, the size depends on the screen: about 1.111 at the starting
        // resolution and 1.2 at 1024 × 768. With adaptation, the given value is used as is.
        LuaToCSFunction.SetCameraAdaptation(false, 0);
        Assert.InRange(LuaToCSFunction.GetCameraSize(), 1.110f, 1.112f);
        Assert.InRange(guide.GetComponent<Camera>().orthographicSize, 1.110f, 1.112f);
        LuaToCSFunction.SetCameraAdaptation(true, 2.5f);
        Assert.Equal(2.5f, LuaToCSFunction.GetCameraSize());
        Screen.SetResolution(1024, 768, true);
        LuaToCSFunction.SetCameraAdaptation(false, 0);
        Assert.InRange(LuaToCSFunction.GetCameraSize(), 1.199f, 1.201f);

        Transform t = new GameObject("T").transform;
        t.position = new Vector3(10, 0, 0);
        t.localScale = new Vector3(2, 2, 2);
        // The point is scaled by the transform's scale and moved by its position: (1, 2) × 2 +
        // (10, 0) = (12, 4).
        Assert.Equal(new Vector3(12, 4, 0), LuaToCSFunction.ScreenToWorldPoint(new Vector3(1, 2, 0), t));
    }

    [Fact]
    public void LabelHelpersPivotAndWrap()
    {
        UILabel label = new GameObject("Label").AddComponent<UILabel>();
        label.text = new string('a', 60);
        // Sixty characters make the label top-left, left-aligned, 510 wide and growing in height.
        // Short text switches it back to a centred label that resizes freely. Each layout puts the
        // label at its own expected local position.
        LuaToCSFunction.SetLabelPivot(label);
        Assert.Equal(UILabel.Overflow.ResizeHeight, label.overflowMethod);
        Assert.Equal(NGUIText.Alignment.Left, label.alignment);
        Assert.Equal(UIWidget.Pivot.TopLeft, label.pivot);
        Assert.Equal(510, label.width);
        Assert.Equal(new Vector3(-226, -36, 0), label.transform.localPosition);
        label.text = "short";
        LuaToCSFunction.SetLabelPivot(label);
        Assert.Equal(UILabel.Overflow.ResizeFreely, label.overflowMethod);
        Assert.Equal(UIWidget.Pivot.Center, label.pivot);
        Assert.Equal(new Vector3(28, -54, 0), label.transform.localPosition);

        label.width = 100;
        label.height = 40;
        label.text = "abcdefghij";
        // Text that fits in 100 × 40 is left unchanged.
        LuaToCSFunction.WrapUILabel(label);
        Assert.Equal("abcdefghij", label.text);
        label.text = new string('x', 10) + new string('y', 10) + "zzz";
        LuaToCSFunction.WrapUILabel(label);
        // Twenty-three characters need two lines of ten, so the second line is cut to seven
        // characters plus "...".
        Assert.Equal("xxxxxxxxxx\nyyyyyyy...", label.text);
    }

    [Fact]
    public void LineLengthAndPlatform()
    {
        // Reading the last four arguments as x from 2 to 6 and y from -1 to 1, the segment along y
        // = 0 has 4 units inside. The 3-4-5 segment lies wholly inside the large rectangle, and
        // the line at y = 5 misses the rectangle.
        Assert.Equal(4, LuaToCSFunction.GetLineLengthInRect(0, 0, 10, 0, 2, 6, -1, 1));
        Assert.Equal(5, LuaToCSFunction.GetLineLengthInRect(0, 0, 3, 4, -10, 10, -10, 10));
        Assert.Equal(0, LuaToCSFunction.GetLineLengthInRect(0, 5, 10, 5, 2, 6, -1, 1));
        // The platform code is 3 by default, 1 for Android and 2 for IPhonePlayer.
        Assert.Equal(3, LuaToCSFunction.GetApplicationPlatform());
        StandIn.SetPlatform(RuntimePlatform.Android);
        Assert.Equal(1, LuaToCSFunction.GetApplicationPlatform());
        StandIn.SetPlatform(RuntimePlatform.IPhonePlayer);
        Assert.Equal(2, LuaToCSFunction.GetApplicationPlatform());
    }
}

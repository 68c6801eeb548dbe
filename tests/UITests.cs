using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Bow.Audio;
using Bow.LuaToCS;
using Bow.Network;
using Bow.UI;
using Bow.UI.Interface;
using GameServer;
using LuaFramework;
using UnityEngine;
using Xunit;

public class UITests : Fixture
{
    public UITests()
    {
        BuildScene();
        // GameStart exists for lookups but is disabled; these tests drive GUIManager directly.
        new GameObject("GameStart").AddComponent<GameStart>().enabled = false;
        GUIManager.Instance.Init();
        // The sprite cache is static and would otherwise keep sprites from an earlier test.
        LuaToCSFunction.ClearUguiSpriteDic();
    }

    static GameObject Child(GameObject root, string name) { return ObjectPoolManager.Instance.GetChildByName(root, name); }
    static T Widget<T>(GameObject root, string name) where T : Component { return Child(root, name).GetComponent<T>(); }

    class BoundView : UIView
    {
        [UIWidget("TitleTxt")] public UILabel Title;
        [UIWidget("ConfirmBtn")] public GameObject Button;
        /// <summary>
        /// No child has this name, so binding must leave the preset value in place rather than null
        /// it.
        /// </summary>
        [UIWidget("NoSuchChild")] public UILabel Kept;
        public void Bind() { LoadUIWidget(); }
    }

    [Fact]
    public void ShowViewHidesTheOthersAndHideRemoveAndPreControllerWork()
    {
        GUIManager gui = GUIManager.Instance;
        LoadingController loading = gui.LoadingView;
        AlertController alert = gui.AlertView;
        gui.ShowView(loading);
        // Showing a view hides the one already shown and deactivates its UI.
        gui.ShowView(alert);
        Assert.True(alert.IsShow);
        Assert.False(loading.IsShow);
        Assert.False(loading.uiView.UI.activeSelf);

        gui.HideView(alert);
        Assert.False(alert.IsShow);
        // Show() on the controller bypasses ShowView, so both views can then be shown at once.
        alert.Show();
        gui.ShowView(loading);
        Assert.True(alert.IsShow && loading.IsShow);

        // Assigning PreController hides it; hiding the alert shows it again.
        alert.PreController = loading;
        Assert.False(loading.IsShow);
        alert.Hide();
        Assert.True(loading.IsShow);

        gui.RemoveView(loading);
        // After removal GUIManager hands out a new LoadingController.
        Assert.False(loading.IsLoaded);
        Assert.NotSame(loading, gui.LoadingView);
    }

    [Fact]
    public void HideSceneShowsTheLastSceneLeftAndRemoveSceneDropsTheController()
    {
        GUIManager gui = GUIManager.Instance;
        LoadingController loading = gui.LoadingView;
        AlertController alert = gui.AlertView;
        gui.ShowScene(loading);
        gui.ShowScene(alert);
        Assert.False(loading.IsShow);
        // Scenes stack: hiding the top one reshows the one under it.
        gui.HideScene(alert);
        Assert.False(alert.IsShow);
        Assert.True(loading.IsShow);
        gui.RemoveScene(loading);
        Assert.False(loading.IsShow);
        Assert.NotSame(loading, gui.LoadingView);
    }

    [Fact]
    public void WidgetFieldsGetTheNamedChildsComponent()
    {
        BoundView view = new BoundView();
        UILabel kept = new GameObject("Kept").AddComponent<UILabel>();
        view.Kept = kept;
        view.Load(PrefabsName.AlertView, AppConst.UIRoot, null);
        view.Bind();
        Assert.Same(Widget<UILabel>(view.UI, "TitleTxt"), view.Title);
        Assert.Same(Child(view.UI, "ConfirmBtn"), view.Button);
        Assert.Same(kept, view.Kept);
    }

    GameObject ShowAlert(AlertType type)
    {
        SocketManager.Instance.ShowConnectFailAlert(type);
        GameObject ui = GUIManager.Instance.AlertView.uiView.UI;
        Assert.Same(AppConst.UIRoot, ui.transform.parent);
        return ui;
    }

    [Fact]
    public void TheConnectFailAlertRetriesMainAndStartsLuaOnceConnected()
    {
        GameServerStandIn server = new GameServerStandIn(0);
        server.Start();
        try
        {
            SocketManager.Instance.ServerIP = "127.0.0.1";
            SocketManager.Instance.MainPort = server.Port;
            GameObject ui = ShowAlert(AlertType.ConnectServerFail);
            Assert.Equal("Connection failed", Widget<UILabel>(ui, "TitleTxt").text);
            Assert.Equal("Could not connect to the server. Please check the network and try again.", Widget<UILabel>(ui, "DescTxt").text);
            Assert.Equal("Retry", Widget<UILabel>(ui, "BtnLabel").text);
            Assert.Equal(21, ui.GetComponent<UIPanel>().depth);
            Assert.True(Child(ui, "DescTxt").activeSelf && Child(ui, "ErrorTips").activeSelf);
            Assert.False(Child(ui, "NoErrorDescTxt").activeSelf);
            Assert.True(Child(ui, "GameMask(Clone)").activeInHierarchy);

            StandIn.Click(Child(ui, "ConfirmBtn"));
            Assert.True(RunUntil(() => Logged("Main")));
            Assert.False(ui.activeSelf);
            // After a successful retry the controller no longer refers to its UI, yet the object
            // survives inactive. The next alert reuses that same object.
            Assert.Null(GUIManager.Instance.AlertView.uiView.UI);

            Assert.Same(ui, ShowAlert(AlertType.ConnectServerFail));
            Assert.True(ui.activeSelf);
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void MaintenanceQuitsAndShopUpdateOpensTheAppPage()
    {
        StandIn.Click(Child(ShowAlert(AlertType.ServerMaintenance), "ConfirmBtn"));
        Assert.True(StandIn.QuitRequested);

        AlertController alert = GUIManager.Instance.AlertView;
        // Each case starts from a hidden alert.
        alert.Hide();
        StandIn.Click(Child(ShowAlert(AlertType.GoToShopUpdateAPP), "ConfirmBtn"));
        Assert.Contains("currentActivity.launchAppDetail()", StandIn.DeviceCalls);

        alert.Hide();
        alert.Release();
        Assert.False(alert.IsLoaded);
    }

    LoadingController ShowLoading(LoadState state)
    {
        LoadingController loading = GUIManager.Instance.LoadingView;
        GUIManager.Instance.ShowView(loading);
        loading.SetUpdateInfo(state);
        return loading;
    }

    [Fact]
    public void ConnectingDropsTheSliderThenCreepsTowardFullWithCyclingDots()
    {
        LoadingController loading = ShowLoading(LoadState.Connecting);
        GameObject ui = loading.uiView.UI;
        AudioSource music = GameObject.Find("BgMusic").GetComponent<AudioSource>();
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("Login", music.clip.name);
        Assert.Equal("Connecting to the server", Widget<UILabel>(ui, "LoadLabel").text);
        Assert.True(Child(ui, "Progress").activeSelf);
        Assert.False(Child(ui, "FilesCount").activeSelf);
        Assert.False(Child(ui, "Logo").activeSelf);
        Assert.True(Child(ui, "LogoEmpire").activeSelf);

        UISlider slider = Widget<UISlider>(ui, "Slider");
        UILabel dots = Widget<UILabel>(ui, "ProgressPoint");
        Assert.Equal(".", dots.text);
        // Elapsed times: 0.15 s leaves the slider near 0; 0.95 s shows ".."; 2.59 s shows ""; 7.59
        // s has the slider about halfway.
        StandIn.Run(0.15f);
        Assert.InRange(slider.value, 0f, 0.01f);
        StandIn.Run(0.8f);
        Assert.Equal("..", dots.text);
        StandIn.Run(1.64f);
        Assert.Equal("", dots.text);
        StandIn.Run(5f);
        Assert.InRange(slider.value, 0.48f, 0.52f);

        loading.UpdateProgress(1);
        // Once progress is 1, the slider reaches exactly 1 within 0.6 s.
        StandIn.Run(0.6f);
        Assert.Equal(1f, slider.value);
    }

    [Fact]
    public void DefaultSetsTheSliderAndLoadingCountsFilesAndSweepsUntilFull()
    {
        LoadingController loading = ShowLoading(LoadState.Default);
        GameObject ui = loading.uiView.UI;
        UISlider slider = Widget<UISlider>(ui, "Slider");
        Assert.Equal("Loading", Widget<UILabel>(ui, "LoadLabel").text);
        // In Default the ratio applies at once: 30 / 120 = 0.25.
        loading.UpdateProgress(30, 120);
        Assert.Equal(0.25f, slider.value);

        loading.SetUpdateInfo(LoadState.Loading);
        Assert.Equal("Updating resources", Widget<UILabel>(ui, "LoadLabel").text);
        Assert.True(Child(ui, "FilesCountPoint").activeInHierarchy);
        Assert.False(Child(ui, "ProgressPoint").activeInHierarchy);
        Assert.False(Child(ui, "Progress").activeSelf);
        // Loading sweeps the slider: about half at 2.5 s, back near 0 at 5.3 s.
        StandIn.Run(2.5f);
        Assert.InRange(slider.value, 0.45f, 0.55f);
        StandIn.Run(2.8f);
        Assert.InRange(slider.value, 0f, 0.1f);
        UILabel dots = Widget<UILabel>(ui, "FilesCountPoint");
        string before = dots.text;
        StandIn.Run(0.82f);
        Assert.NotEqual(before, dots.text);

        loading.UpdateProgress(12.7f, 40);
        // 12.7 is shown as 12, truncated rather than rounded.
        Assert.Equal("(12/40)", Widget<UILabel>(ui, "FilesCount").text);
        loading.UpdateProgress(40, 40);
        StandIn.Run(6f);
        Assert.Equal(1f, slider.value);
    }

    [Fact]
    public void HideHotUpgradeViewReleasesTheLoadingViewIntoThePool()
    {
        LoadingController loading = ShowLoading(LoadState.Connecting);
        GameObject ui = loading.uiView.UI;
        UILabel dots = Widget<UILabel>(ui, "ProgressPoint");
        // The view goes back to the pool: its dots stop changing, and the next load returns the
        // same object.
        LuaToCSFunction.HideHotUpgradeView();
        Assert.False(loading.IsShow);
        Assert.False(ui.activeSelf);
        string text = dots.text;
        StandIn.Run(2f);
        Assert.Equal(text, dots.text);
        Assert.Same(ui, LuaToCSFunction.LoadPrefabByName(PrefabsName.LoadingView, AppConst.UIRoot));
    }

    [Fact]
    public void PrefabsComeFromResourcesOrABundleAndArePooled()
    {
        File.WriteAllText(LuaFramework.Util.DataPath + "GameMask.unity3d", "GameMask UITexture\n");
        File.WriteAllText(LuaFramework.Util.DataPath + "Shared.unity3d", "Shared\n");
        // NoSuchDep has no file. Preloading opens Shared before GameMask and skips the missing
        // one, so only those two keys appear, in that order.
        Lua.Lua.DoString("LuaToCSFunction.SetAssetBundlesDependenciesTable({ GameMask = { 'Shared', 'NoSuchDep' } })");
        Dictionary<string, AssetBundle> bundles = (Dictionary<string, AssetBundle>)typeof(ObjectPoolManager)
            .GetField("m_bundles", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ObjectPoolManager.Instance);

        // With true the Resources prefab, which has a UISprite, loads and no bundle is opened.
        GameObject local = LuaToCSFunction.LoadPrefabByName(PrefabsName.GameMask, AppConst.UIRoot, true);
        Assert.NotNull(local.GetComponent<UISprite>());
        Assert.Empty(bundles);
        LuaToCSFunction.PreLoadResources(PrefabsName.GameMask);
        Assert.Equal(new[] { "Shared", "GameMask" }, bundles.Keys);
        // Once preloaded, the default load takes the bundle's prefab, which has a UITexture.
        GameObject fromBundle = LuaToCSFunction.LoadPrefabByName(PrefabsName.GameMask, AppConst.UIRoot);
        Assert.NotNull(fromBundle.GetComponent<UITexture>());
        Assert.Same(AppConst.UIRoot, fromBundle.transform.parent);

        LuaToCSFunction.PoolDestroy(local);
        Assert.False(local.activeSelf);
        Assert.Same(local, LuaToCSFunction.LoadPrefabByName(PrefabsName.GameMask, AppConst.UIRoot));
        Assert.True(local.activeSelf);

        // Unloading with an instance still alive keeps both bundles. ClearMemory after the destroy
        // drops them all.
        LuaToCSFunction.UnloadAssetBundle(fromBundle);
        Assert.Equal(2, bundles.Count);
        Object.Destroy(fromBundle);
        LuaToCSFunction.ClearMemory();
        Assert.Empty(bundles);

        File.Delete(LuaFramework.Util.DataPath + "GameMask.unity3d");
        // Once the bundle file is gone, false falls back to the Resources prefab.
        Assert.NotNull(LuaToCSFunction.LoadPrefabByName(PrefabsName.GameMask, AppConst.UIRoot, false).GetComponent<UISprite>());
        Assert.Equal("Login", LuaToCSFunction.LoadAudioClipByName(AudioName.Login).name);
    }

    [Fact]
    public void SpritesComeFromAnAtlasOrAnOwnBundle()
    {
        // The atlas sits outside DataDir, so the finally block removes it.
        string atlas = Path.Combine(Application.dataPath, "Resources", "TestAtlas");
        Directory.CreateDirectory(atlas);
        File.WriteAllText(Path.Combine(atlas, "a.png"), "");
        File.WriteAllText(Path.Combine(atlas, "b.png"), "");
        File.WriteAllText(LuaFramework.Util.DataPath + "Icon.unity3d", "Icon SpriteRenderer\n");
        try
        {
            LuaToCSFunction.LoadUguiAtlas("TestAtlas");
            SpriteRenderer renderer = new GameObject("R").AddComponent<SpriteRenderer>();
            LuaToCSFunction.SetUguiSpriteRenderer(renderer, "b");
            Assert.Equal("b", renderer.sprite.name);
            Assert.Equal("a", LuaToCSFunction.LoadSpriteByName("a").name);
            // Icon is not in the atlas and comes from its own bundle. It is cached until
            // ClearUguiSpriteDic runs.
            Sprite icon = LuaToCSFunction.LoadSpriteByName("Icon");
            Assert.Equal("Icon", icon.name);
            Assert.Same(icon, LuaToCSFunction.LoadSpriteByName("Icon"));
            LuaToCSFunction.SetUguiSpriteRenderer(renderer, "Icon");
            Assert.Same(icon, renderer.sprite);

            LuaToCSFunction.ClearUguiSpriteDic();
            Assert.NotSame(icon, LuaToCSFunction.LoadSpriteByName("Icon"));
        }
        finally
        {
            Directory.Delete(atlas, true);
        }
    }
}

using Bow.Network;
using Bow.UI;
using LuaFramework;
using UnityEngine;

/// <summary>
/// 启动场景的入口：连接主服务器，成功后请求版本号并启动Lua
/// </summary>
public class GameStart : MonoBehaviour
{
    public static GameStart Instance;

    public bool Server149;
    public bool ServerHWTest;
    public bool Server134;
    public bool Server58;
    public bool Server5;
    public bool ServerUSA;
    public bool IsDebug;
    public bool IsMute;
    public string UserName = string.Empty;
    /// <summary>
    /// 没有勾选任何服务器时连接的地址
    /// </summary>
    public string ServerIP = "127.0.0.1";

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        AppConst.UIRoot = GameObject.Find("UI_Root").transform;
        AppConst.GameCamera = GameObject.Find("GameCamera").camera;
        AppConst.UICamera = AppConst.UIRoot.FindChild("Camera").camera;
        gameObject.AddComponent<Loom>();
        GUIManager.Instance.Init();
        if (!Server149 && !ServerHWTest && !Server134 && !Server58 && !Server5 && !ServerUSA)
        {
            SocketManager.Instance.ServerIP = ServerIP;
        }
        SocketManager.Instance.Init();
        GUIManager.Instance.LoadingView.Show();
        GUIManager.Instance.LoadingView.SetUpdateInfo(LoadState.Connecting);
        SocketManager.Instance.StartConnect(ClientType.Main, ConnectCallback);
    }

    private void ConnectCallback(int type, bool flag)
    {
        if (flag)
        {
            GUIManager.Instance.LoadingView.UpdateProgress(1);
            SocketManager.Instance.Out.SendGetVersionPkg();
            AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr").StartMain();
        }
        else
        {
            SocketManager.Instance.ShowConnectFailAlert(AlertType.ConnectServerFail);
        }
    }
}

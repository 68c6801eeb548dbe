/*
 * World scene setup. Start caches the UI root and cameras in AppConst, then asks Lua to build the
 * main world map. On destroy, all sockets are disconnected unless the scene type is then
 * LoginScene, SmallWorld or ServerListScene, so switching into one of those keeps the connections
 * open.
 */
using UnityEngine;
using LuaFramework;
using Bow.LuaToCS;
using Bow.GameEnum;
using Bow.Network;
using Bow.Data;

public class WorldCreateScript : MonoBehaviour
{

    // 镜头位置-目标位置
    private Vector3 m_cameraPos = Vector3.zero;
    // Use this for initialization
    void Start()
    {
        AppConst.UIRoot = GameObject.Find("UI_Root").transform;
        AppConst.GameCamera = GameObject.Find("GameCamera").camera;
        AppConst.UICamera = AppConst.UIRoot.FindChild("Camera").camera;
        LuaToCSFunction.CallToLuaFunction("CreateWorldMap", (int)MapType.WorldMap);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDestroy()
    {
        var eventType = Bow.GameManager.Instance.GameInfo.SceneType;
        if (eventType != SceneType.LoginScene && eventType != SceneType.SmallWorld && eventType != SceneType.ServerListScene)
        {
            SocketManager.Instance.DisConnect();
        }
    }
}

/*
 * Server list scene setup. Start caches the UI root and both cameras in AppConst and tells Lua to
 * enter the server list scene. On destroy, all sockets are closed unless the game's scene type is
 * SmallWorld or World.
 */
using UnityEngine;
using LuaFramework;
using Bow.LuaToCS;
using Bow.GameEnum;
using Bow.Network;
using Bow.Data;

public class ServerListCreateScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        AppConst.UIRoot = GameObject.Find("UI_Root").transform;
        AppConst.GameCamera = GameObject.Find("GameCamera").camera;
        AppConst.UICamera = AppConst.UIRoot.FindChild("Camera").camera;
        LuaToCSFunction.CallToLuaFunction("EnterServerListScene");
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDestroy()
    {
        // Uses the scene type held in GameInfo at the moment this object is destroyed.
        var eventType = Bow.GameManager.Instance.GameInfo.SceneType;
        if (eventType != SceneType.SmallWorld && eventType != SceneType.World)
        {
            SocketManager.Instance.DisConnect();
        }
    }
}

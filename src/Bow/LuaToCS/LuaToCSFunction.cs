using UnityEngine;
using Bow.Data;
using Bow.UI;
using Bow.Util;
using PublicData.Pkg.GameLog;
using System.Collections.Generic;
using Bow.Network;
using Bow.Scene;
using PublicData.CityModel;
using PublicData.Player;
using LuaFramework;
using LuaInterface;
using Debugger;
using PublicLibrary.Helper;
using PublicData.Pkg;
using PublicData.TableInfo;
using ServerLibrary;
using System;
using System.Runtime.InteropServices;
using UnityEngine.Profiling;

namespace Bow.LuaToCS
{
    public class LuaToCSFunction
    {
        #region AppleStore支付
        [DllImport("__Internal")]
        private static extern string _getPackageName();
        #endregion

        private static Dictionary<string, Sprite> m_uguiSpriteDic = new Dictionary<string, Sprite>();
        private static Dictionary<string, AssetBundle> m_uguiBundleDic =
            new Dictionary<string, AssetBundle>();

        #region 通用逻辑
        public static void AddComponent(GameObject obj, string scriptName)
        {
            if (scriptName.CompareTo("OutLog") == 0)
            {
                obj.AddComponent<OutLog>();
            }
            else if (scriptName.CompareTo("BoxCollider") == 0)
            {
                obj.AddComponent<BoxCollider>();
            }
            else if (scriptName.CompareTo("MouseClick") == 0)
            {
                obj.AddComponent<MouseClick>();
            }
        }

        public static void LoadUguiAtlas(string path)
        {
            Sprite [] list = Resources.LoadAll<Sprite>(path);
            for (int i = 0; i < list.Length; i++)
            {
                m_uguiSpriteDic[list[i].name] = list[i];
            }
        }

        public static void ClearUguiSpriteDic()
        {
            foreach (KeyValuePair<string, AssetBundle> de in m_uguiBundleDic)
            {
                de.Value.Unload(true);
            }
            m_uguiSpriteDic.Clear();
            m_uguiBundleDic.Clear();
        }

        public static void TrackAppsFlyerEvent(string msg, int code)
        {
        }

        public static void SetIsNewUser()
        {
        }

        public static void SetUguiSpriteRenderer(SpriteRenderer renderer, string name)
        {
            if (m_uguiSpriteDic.ContainsKey(name))
            {
                renderer.sprite = m_uguiSpriteDic[name];
            }
            else
            {
                GameObject obj = ObjectPoolManager.Instance.LoadUguiSprite(name, m_uguiBundleDic);
                Sprite sprite = obj.GetComponent<SpriteRenderer>().sprite;
                m_uguiSpriteDic.Add(name, sprite);
                renderer.sprite = sprite;
            }
        }


        public static  Sprite LoadSpriteByName(string name)
        {
            if (m_uguiSpriteDic.ContainsKey(name))
            {
               return m_uguiSpriteDic[name];
            }
            else
            {
                GameObject obj = ObjectPoolManager.Instance.LoadUguiSprite(name, m_uguiBundleDic);
                Sprite sprite = obj.GetComponent<SpriteRenderer>().sprite;
                m_uguiSpriteDic.Add(name, sprite);
                return sprite;
            }
        }

        public static void SetCameraAdaptation(bool special, float caSize)
        {
            Transform uiRoot = GameObject.Find("UI_Root").transform;
            Camera cameraRoot = uiRoot.FindChild("Camera").GetComponent<Camera>();
            float width = Screen.width;
            float height = Screen.height;
            float ratio = width / height;
            float standardaspect = 1.6f;
            float result = 1.0f;

            if (special == true)
            {
                result = caSize;
            }
            else if (ratio >= standardaspect)
            {
                result = ratio / standardaspect;
            }
            else
            {
                result = standardaspect / ratio;
            }

            cameraRoot.orthographicSize = result;
            Transform guideCamera = uiRoot.FindChild("GuideCamera");
            if (guideCamera != null)
            {
                guideCamera.GetComponent<Camera>().orthographicSize = result;
            }
        }

        public static float GetScreenWidthW()
        {
            return Screen.width;
        }

        public static float GetScreenHeightH()
        {
            return Screen.height;
        }

        public static float GetScreenRatio()
        {
            return (float)Screen.width / (float)Screen.height;
        }

        public static float GetCameraSize()
        {
            Camera cameraRoot = GameObject.Find("UI_Root").transform.FindChild("Camera").GetComponent<Camera>();
            return cameraRoot.orthographicSize;
        }

        //获取屏幕高度
        public static float GetScreenHeight()
		{
			return 800;
		}

		//获取屏幕宽度
		public static float GetScreenWidth()
		{
			return 1280;
		}

        public static void SetGameMaskScale(UITexture go, float x, float y)
        {
            go.material.SetTextureScale("_Mask", new Vector2(x, y));
        }

        public static void SetGameMaskOffest(UITexture go, float x, float y)
        {
            go.material.SetTextureOffset("_Mask", new Vector2(x, y));
        }

        public static void SetGameObjectLocalScale(GameObject go, float x, float y, float z)
        {
            go.transform.localScale = new Vector3(x, y, z);
        }

        public static void SetGameObjectLocalEulerAngles(GameObject go, float x, float y, float z)
        {
            go.transform.localEulerAngles = new Vector3(x, y, z);
        }

        public static void SetGameObjectLocalPosition(GameObject go, float x, float y, float z)
        {
            go.transform.localPosition = new Vector3(x, y, z);
        }

        public static void SetGameObjectPosition(GameObject go, float x, float y, float z)
        {
            go.transform.position = new Vector3(x, y, z);
        }

        public static void GCCollect()
        {
            System.GC.Collect();
        }

        public static void CloneGameObjectProperty(GameObject newGo, GameObject origin)
        {
            newGo.transform.parent = origin.transform.parent;
            newGo.transform.localPosition = origin.transform.localPosition;
            newGo.transform.localScale = origin.transform.localScale;
            newGo.transform.localRotation = origin.transform.localRotation;
        }

        public static void PauseGame(int value)
        {
            Time.timeScale = value;
        }

        public static void SetNewPlayerFlag(bool flag)
        {
            ConfigManager.Instance.IsNewPlayer = flag;
        }

        public static bool GetNewPlayerFlag()
        {
            return ConfigManager.Instance.IsNewPlayer;
        }

        public static void SetReconnectFlag(bool flag)
        {
            ConfigManager.Instance.ReconnectFlag = flag;
        }

        /// <summary>
        /// 预加载资源 非ng加载
        /// </summary>
        /// <param name="prefabName"></param>
        public static void PreLoadResources(string prefabName)
        {
            ObjectPoolManager.Instance.PreLoadObject(prefabName, false);
        }

        /// <summary>
        /// 预加载资源
        /// </summary>
        /// <param name="prefabName"></param>
        /// <param name="isLocal">是否加载Local目录预制</param>
        public static void PreLoadResources(string prefabName,bool isLocal)
        {
            ObjectPoolManager.Instance.PreLoadObject(prefabName, isLocal);
        }

        /// <summary>
        /// 从预制池中加载资源
        /// </summary>
        /// <param name="prefabName"></param>
        /// <param name="parent"></param>
        /// <param name="isLocal">是否加载Local目录预制</param>
        /// <returns></returns>
        public static GameObject LoadPrefabByName(string prefabName, Transform parent, bool isLocal)
        {
            return LuaFramework.ObjectPoolManager.Instance.LoadObjectByName(prefabName, parent, isLocal);
        }

        /// <summary>
        /// 从预制池中加载资源
        /// </summary>
        /// <param name="prefabName"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static GameObject LoadPrefabByName(string prefabName, Transform parent)
        {
            return LuaFramework.ObjectPoolManager.Instance.LoadObjectByName(prefabName, parent, false);
        }

        /// <summary>
        /// 从预制池中加载音频片段资源
        /// </summary>
        /// <param name="prefabName"></param>
        /// <returns></returns>
        public static AudioClip LoadAudioClipByName(string prefabName)
        {
            return LuaFramework.ObjectPoolManager.Instance.LoadAudioClipByName(prefabName);
        }

        public static void DestoryGameObjectChildren(GameObject go)
        {
            ObjectUtil.DestoryGameObjectChildren(go);
        }

        public static void PoolDestroy(GameObject go)
        {
            ObjectPoolManager.Instance.PoolDestroy(go);
        }

        public static string ShowStackLog()
        {
            return UnityUtils.GetStackTraceModelName();
        }

        public static void SetAssetBundlesDependenciesTable(LuaTable luaTable)
        {
            LuaFramework.ObjectPoolManager.Instance.SetAssetBundlesDependenciesTable(luaTable);
        }

        /// <summary>
        /// 清除内存缓存
        /// </summary>
        public static void UnloadAssetBundle(GameObject go)
        {
            LuaFramework.ObjectPoolManager.Instance.PoolDestroy(go);
            LuaFramework.ObjectPoolManager.Instance.CheckAssetReference();
        }

        public static void ClearMemory()
        {
            LuaFramework.ObjectPoolManager.Instance.CheckAssetReference();
            LuaFramework.Util.ClearMemory();
        }

        public static void SetTargetFrameRate(int rate)
        {
            Application.targetFrameRate = rate;
        }
        #endregion

        #region 场景跳转
        public static void LoadLevel(string name)
        {
            if (name.CompareTo("MainScene") == 0)
            {
                GameManager.Instance.GameInfo.SceneType = SceneType.Main;
            }
            else if (name.CompareTo("WorldScene") == 0)
            {
                GameManager.Instance.GameInfo.SceneType = SceneType.World;
            }
            else if (name.CompareTo("SmallWorldScene") == 0)
            {
                GameManager.Instance.GameInfo.SceneType = SceneType.SmallWorld;
            }
            else if (name.CompareTo("ServerListScene") == 0)
            {
                GameManager.Instance.GameInfo.SceneType = SceneType.ServerListScene;
            }
            ConfigManager.Instance.IsMoveWorldMap = false;
            ConfigManager.Instance.IsDragingModel = false;
            Application.LoadLevel(name);
            LuaFramework.Util.ClearMemory();
        }
        #endregion

        #region 网络连接

        public static void StartGameConnectMainServer()
        {
            SocketManager.Instance.StartConnect(ClientType.Main, ConnectMainServerCallback);
        }

        static void ConnectMainServerCallback(int type, bool flag)
        {
            // 必须先dofile一下，lua类加载会busy503
            LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
            lm.DoFile("Main.lua");
            lm.CallFunction("ConnectMainServerCallback", type, flag);
        }

        public static void ConnectMainServer()
        {
            SocketManager.Instance.StartConnect(ClientType.Main, ConnectCallback);
        }

        public static void ConnectServerByType(int serverType, string ip, int port)
        {
            SocketManager.Instance.ConnectServerTask((ClientType)serverType, ip, port, ConnectCallback);
        }

        private static void ConnectCallback(int type, bool flag)
        {
            // 必须先dofile一下，lua类加载会busy503
            LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
            lm.DoFile("CSToLuaFunction.lua");
            lm.CallFunction("ConnectServerCallback", type, flag);
        }
        #endregion

        #region C#层调用lua相关函数

        public static void CallToLuaFunction(string funcName, params object[] args)
        {
            LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
            lm.DoFile("CSToLuaFunction.lua");
            lm.CallFunction(funcName, args);
        }

        public static void CallToCommonLuaFunctionWithNoParam(string functionName)
        {
            LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
            lm.DoFile("CSToLuaFunction.lua");
            lm.CallFunction(functionName);
        }

        /// <summary>
        /// iTunes支付结果返回
        /// </summary>
        /// <param name="result"></param>
        public static void PayMoneyCallBack(string receipt_data, int result = 1)
        {
            LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
            lm.DoFile("CSToLuaFunction.lua");

            if (result == 1)
            {
                lm.CallFunction("PayMoneySuccess", receipt_data);
            }
            else
            {
                lm.CallFunction("PayMoneyFailed", receipt_data);
            }
        }
        #endregion

        #region 设置GUID图形

        public static void SetGuideShaderProperty(GameObject go, float x, float y, float z, float w)
        {
            var renderH = go.GetComponent<Renderer>();
            renderH.material.SetVector("_ClipRange0", new Vector4(x, y, z, w));
        }
        #endregion

        #region 副本战斗
        public static void SoldierDieHandlerToLua(int id, int count)
        {
            // 必须先dofile一下，lua类加载会busy503
            LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
            lm.DoFile("CSToLuaFunction.lua");
            lm.CallFunction("SoldierDieHandler", id, count);
        }

        #endregion

        #region 设置层级
        public static void SetGameObjectAndChildrenLayer(GameObject go, int layer)
        {
            Transform[] transforms = go.GetComponentsInChildren<Transform>(true);
            foreach (Transform child in transforms)
            {
                child.gameObject.layer = layer;
            }
        }
        #endregion

        #region 主地图拉伸
        public static void SetMainScaleFinish()
        {
            // 必须先dofile一下，lua类加载会busy503
            LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
            lm.DoFile("CSToLuaFunction.lua");
            lm.CallFunction("SetMainScaleFinish");
        }

        public static void SetDragingModel(bool isDragingModel)
        {
            ConfigManager.Instance.IsDragingModel = isDragingModel;
        }

        public static void SetCameraScaleMove(bool enble)
        {
            ConfigManager.Instance.IsEnterMain = enble;
        }

        public static bool IsEnterMainValue()
        {
            if (ConfigManager.Instance == null)
            {
                return false;
            }
            return ConfigManager.Instance.IsEnterMain;
        }

        public static void SetCameraSize(Camera camera, float size)
        {
            camera.orthographicSize = size;
        }

        public static void SetGameCameraSize(GameObject camera, float size)
        {
            var myCamera = camera.transform.GetComponent<Camera>();
            myCamera.orthographicSize = size;
        }

        public static void SetCameraInitSize(float size)
        {
            AppConst.GameCamera.transform.position = new Vector3(
                0,
                0,
                AppConst.GameCamera.transform.position.z);
            AppConst.MainCameraScale.SetGameCameraSize(size);
        }

        public static void SetAllGameCameraSize(float size)
        {
            AppConst.MainCameraScale.SetGameCameraSize(size);
        }

        public static void SetWorldUpdateMapComplete()
        {
            AppConst.WorldCameraScale.SetWorldUpdateMapComplete();
        }

        public static Vector3 WorldToScreenPoint(Vector3 pos)
        {
            return UnityUtils.WorldPosToNGUIPos(pos);
        }

        public static Vector3 ScreenToWorldPoint(Vector3 pos, Transform transform)
        {
            return transform.TransformPoint(pos);
        }

        public static void SetLabelPivot(UILabel label)
        {
            label.overflowMethod = UILabel.Overflow.ResizeFreely;
            if (label.printedSize.x > 510)
            {
                label.overflowMethod = UILabel.Overflow.ResizeHeight;
                label.alignment = NGUIText.Alignment.Left;
                label.pivot = UIWidget.Pivot.TopLeft;
                label.width = 510;
                label.transform.localPosition = new Vector3(-226, -36, 0);
            }
            else
            {
                label.overflowMethod = UILabel.Overflow.ResizeFreely;
                label.alignment = NGUIText.Alignment.Center;
                label.pivot = UIWidget.Pivot.Center;
                label.transform.localPosition = new Vector3(28, -54, 0);
            }
        }
        #endregion

        #region 公共接口

        #region 语言
        public static void SaveLanguage(int type)
        {
            ConfigManager.Instance.Language = type;
        }

        public static int GetLanguageType()
        {
            return ConfigManager.Instance.Language;
        }
        #endregion

        #region 声音音乐

        public static void PlayBgMusic(string name, bool isAutoDestroy, bool loop)
        {
            AudioManager.Instance.PlayBgMusic(name, isAutoDestroy, loop);
        }

        public static void PlaySound(string name, bool isAutoDestroy)
        {
            AudioManager.Instance.PlaySound(name, isAutoDestroy);
        }

        public static void SavePlayerMusic(bool isOpen)
        {
            AudioManager.Instance.SetBgMusicVolumn(isOpen);

            if (isOpen)
            {
                ConfigManager.Instance.Music = 0;
            }
            else
            {
                ConfigManager.Instance.Music = 1;
            }
        }

        public static int GetMusic()
        {
            return ConfigManager.Instance.Music;
        }

        public static void SavePlayerSound(bool isOpen)
        {
            AudioManager.Instance.SetSoundVolumn(isOpen);
            if (isOpen)
            {
                ConfigManager.Instance.Sound = 0;
            }
            else
            {
                ConfigManager.Instance.Sound = 1;
            }
        }

        public static int GetSound()
        {
            return ConfigManager.Instance.Sound;
        }

        #endregion

        #region 反馈
        /// <summary>
        /// 发送邮件到Mail服务器
        /// </summary>
        /// <param name="content"></param>
        public static void SendFeedBack(string content, string title)
        {
            string url = "http://feedback.example:8088/index.php/send_mail/";
            string address = "support@feedback.example";
            MailHelper.SendMail(url, address, content, title);
        }

        public static void SendFeedBack(string url, string mail, string content, string title)
        {
            MailHelper.SendMail(url, mail, content, title);
        }


        public static void SetFeedBackCount(int count)
        {
            ConfigManager.Instance.FeedBackCount = count;
        }

        public static int GetFeedBackCount()
        {
            return ConfigManager.Instance.FeedBackCount;
        }
        #endregion

        #region 登录
        /// <summary>
        /// 删除本地缓存账号信息
        /// </summary>
        /// <param name="account"></param>
        public static void ClearAccountInfo(string account)
        {
            ConfigManager.Instance.DeleteAccountInfo(account);
        }

        public static void ClearAllAccountInfo()
        {
            ConfigManager.Instance.DeleteAllAccountInfo();
        }

        public static string GetPassword()
        {
            return ConfigManager.Instance.Password;
        }

        public static string GetAccountPassword(string account)
        {
            return ConfigManager.Instance.GetAccountPassword(account);
        }

        public static void SavePlayerPassword(string pwd)
        {
            ConfigManager.Instance.Password = pwd;
            ChangePassword(pwd);
        }

        public static void ChangePassword(string pwd)
        {
            ConfigManager.Instance.ChangePassword(pwd);
        }

        public static LuaTable GetAccountList()
        {
            LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
            LuaTable Ltab =
                (LuaTable)lm.Lua.DoString("return {}", "LuaState.DoString")[0];

            List<string> list = ConfigManager.Instance.GetAccountList();
            int index = 0;
            foreach (string temp in list)
            {
                Ltab[index.ToString()] = temp;
                index++;
            }
            return Ltab;
        }

        public static string GetAccount()
        {
            return ConfigManager.Instance.AccountName;
        }

        public static void SetAccountType(LuaTable luaTable)
        {
            AccountInfo ac = new AccountInfo();
            ac.Account = (string)luaTable["Account"];
            ac.AccountType = Convert.ToInt32(luaTable["AccountType"]);
            ac.Id = Convert.ToInt32(luaTable["Id"]);
            ac.LoginTick = Convert.ToInt32(luaTable["LoginTick"]);
            ac.Name = (string)luaTable["Name"];
            ac.Password = (string)luaTable["Password"];

            ConfigManager.Instance.AccountInfo = ac;
        }

        public static void SetAccount(string account, string pwd, int type)
        {
            ConfigManager.Instance.AccountType = type;
            ConfigManager.Instance.AccountName = account;
            ConfigManager.Instance.Password = pwd;
        }
        /// <summary>
        /// 隐藏热更新界面
        /// </summary>
        public static void HideHotUpgradeView()
        {
            if (GUIManager.Instance.LoadingView.IsShow == true)
            {
                GUIManager.Instance.LoadingView.Release();
            }
        }

        public static int GetAccountType(string account)
        {
            return ConfigManager.Instance.GetAccountType(account);
        }

        public static int GetAccountType()
        {
            return ConfigManager.Instance.AccountType;
        }

        public static void SetNewbieGuideData(string guild)
        {
            ConfigManager.Instance.NewBieGuideData = guild;
        }

        public static string GetNewbieGuideData()
        {
            return ConfigManager.Instance.NewBieGuideData;
        }

        public static string GetPackageName()
        {
#if UNITY_ANDROID
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject packageName = jo.Call<AndroidJavaObject>("getPackageName");
            return packageName.Call<string>("toString");
#else
            return "";
#endif
        }

        public static string GetPlayerPrefsValue(string key)
        {
            return ConfigManager.Instance.GetPlayerPrefsValue(key);
        }

        public static string GetDataTimeTicks()
        {
            return DateTime.Now.Ticks.ToString();
        }
        
        public static string GetNowTimeYMDHMS()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static string GetUserName()
        {
            return GameStart.Instance.UserName;
        }

        #endregion

        #region 战斗胜负状态
        public static bool GetFightWinResult()
        {
            return ConfigManager.Instance.FightWinFlag;
        }
        #endregion

        #region android相关
        public static string GetDeviceId()
        {
#if UNITY_ANDROID
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo == null)
            {
                Debug.LogError("获得不到JAVA对象");
                return string.Empty;
            }
            jo.Call("GetPushToken", "SaveAndroidUuid");
            ConfigManager.Instance.Uuid = jo.Call<string>("GetAccountFromSD");
            return ConfigManager.Instance.Uuid;
#elif UNITY_IOS
			return UnityEngine.iOS.Device.vendorIdentifier;
#else
            return SystemInfo.deviceUniqueIdentifier;
#endif
        }

        public static string GetLoginMd5(string msg)
        {
            return DESHelper.GetMd5(msg + "<LOGIN_MD5_KEY>");
        }

        public static bool GetIsPhone()
        {
            return Application.platform != RuntimePlatform.WindowsEditor;
        }
        #endregion

        #region 战报相关

        public static void WrapUILabel(UILabel uiLabel)
        {
            string origin = uiLabel.text;
            string result = string.Empty;

            bool ret = uiLabel.Wrap(origin, out result, uiLabel.height);
            if (ret == false)
            {
                if (result.Length > 3)
                {
                    result = result.Substring(0, result.Length - 3);
                    result += "...";
                }
            }
            uiLabel.text = result;
        }

        public static int GetLineLengthInRect(int P1x, int P1y, int P2x, int P2y, int rectX1, int rectX2, int rectY1, int rectY2)
        {
            return UnityUtils.GetLineLengthInRect(P1x, P1y, P2x, P2y, rectX1, rectX2, rectY1, rectY2);
        }
        #endregion

        #region iap
        /// <summary>
        /// iap返回凭证数据
        /// </summary>
        /// <returns></returns>
        public static string GetBuyReceiptData()
        {
            return ConfigManager.Instance.BuyReceiptData;
        }

        public static void SetBuyReceiptData(string data)
        {
            ConfigManager.Instance.BuyReceiptData = data;
        }
        #endregion

        #region Log
        /// <summary>
        /// lua调用打log
        /// </summary>
        /// <param name="log"></param>
        public static void Log(string log)
        {
            Debug.Log(log);
        }

        public static int GetApplicationPlatform()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return 1;
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return 2;
            }
            return 3;
        }
        #endregion

        public static void ToAppStore()
        {
            PaymentManager.Instance.ToAppStore();
        }

        public static void ExitGame()
        {
            //强制退出游戏
            if (Application.platform != RuntimePlatform.IPhonePlayer)
            {
                Application.Quit();
            }
        }

        public static void PayMoney(string callbackFunc, string productId, int iapId, string extendJsonData)
        {
            PaymentManager.Instance.UnityToAndroid(callbackFunc, productId, iapId);
        }

        public static string GetPushUserId()
        {
            return ConfigManager.Instance.PushUserId;
        }

        public static void CheckPurchasePro(string func)
        {
            if (GameStart.Instance.IsDebug == false && GameStart.Instance.IsMute == false)
            {
                UnityUtils.UnityToAndroid(func);
            }
        }


        #endregion
		
		
		
		#region Language
        public static void SetLocalLanguageType(int type)
        {
            ConfigManager.Instance.LocalLanguageType = type;
        }

        public static int GetLocalLanguageType()
        {
            return ConfigManager.Instance.LocalLanguageType;
        }

        public static void SetTransferLanguageType(int type)
        {
            ConfigManager.Instance.TransferLanguageType = type;
        }

        public static int GetTransferLanguageType()
        {
            return ConfigManager.Instance.TransferLanguageType;
        }
		#endregion
    }
}

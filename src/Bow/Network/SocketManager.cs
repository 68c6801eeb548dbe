using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using ClientLibrary;
using LuaFramework;
using ServerLibrary;
using UnityEngine;
namespace Bow.Network
{
    public class SocketManager
    {
        private string m_serverIP = string.Empty;
        private int m_mainPort = 9200;
        private GameSocketOut m_out;
        private SocketReceived m_received;
        private static SocketManager _instance;

        private SocketManager()
        {
            m_received = new SocketReceived();
            m_out = new GameSocketOut();
        }

        public int MainPort
        {
            set { m_mainPort = value; }
        }

        public string ServerIP
        {
            get { return m_serverIP; }
            set
            {
                m_serverIP = value;
                m_serverIP = Dns.GetHostAddresses(m_serverIP)[0].ToString();
            }
        }

        public GameSocketOut Out
        {
            get { return m_out; }
        }

        [DllImport("__Internal")]
        private static extern string _getIPv6(string host, string port);

        internal void Init()
        {
            if (GameStart.Instance.Server149)
            {
                m_serverIP = "192.168.1.149"; //这是云端测试服
                AppConst.WebUrl = "http://203.0.113.10:8200/update/";
            }
            else if (GameStart.Instance.ServerHWTest)
            {
                m_serverIP = "203.0.113.20"; //这是云端测试服
                AppConst.WebUrl = "https://cdn-test.example/update/";
                AppConst.ServerInfoUrl = "https://cdn-test.example/serverinfo.txt";
            }
            else if (GameStart.Instance.Server134) //这是云端AWS东京测试服
            {
                m_serverIP = "203.0.113.20";
                AppConst.WebUrl = "https://cdn-usa.example/update/";
                AppConst.ServerInfoUrl = "https://cdn-usa.example/serverinfo.txt";
            }
            else if (GameStart.Instance.Server58) //这是云端阿里测试服
            {
                m_serverIP = "203.0.113.10";
                AppConst.WebUrl = "https://cdn-main.example/update/";
                AppConst.ServerInfoUrl = "https://cdn-main.example/serverinfo.txt";
            }
            else if (GameStart.Instance.Server5)
            {
                m_serverIP = "203.0.113.30"; //这是云端阿里正式服
            }
            else if (GameStart.Instance.ServerUSA)
            {
                m_serverIP = "game-gate.example"; //这是云端aws正式服
                AppConst.ServerInfoUrl = "https://game-gate.example/serverinfo.txt";
            }
            m_serverIP = Dns.GetHostAddresses(m_serverIP)[0].ToString();
        }

        internal void StartConnect(ClientType type, Action<int, bool> callBack)
        {
            if (!m_out.GetClientDic().ContainsKey(type) || !m_out.GetClientDic()[type].IsConnected)
                ConnectServerTask(type, m_serverIP, m_mainPort, callBack);
            else
            {
                if (callBack != null)
                    callBack(type.GetHashCode(), true);
            }
        }

        internal void ConnectServerTask(ClientType type, string ip, int port, Action<int, bool> callBack)
        {
            Task t = new Task(ConnectToServer(type, ip, port, callBack), true);
        }

        private IEnumerator ConnectToServer(ClientType type, string ip, int port, Action<int, bool> callBack)
        {
            IPV6BaseClient client = new IPV6BaseClient(new byte[2048], new byte[2048]);
#if !UNITY_IOS //UNITY_IOS客户端会卡死

            var flag = client.BeginConnectToServer(15000, new IPEndPoint(IPAddress.Parse(ip), port), SocketConnectCallBack
                , AddressFamily.InterNetwork, new object[] { (int)type, callBack });
#else
            string newIp;
            AddressFamily AddressFamily;
            GetIpType(ip, port.ToString(), out newIp, out AddressFamily);
            var flag = client.BeginConnectToServer(15000, new IPEndPoint(IPAddress.Parse(newIp), port), SocketConnectCallBack
                , AddressFamily, new object[] {(int) type, callBack});
#endif
            yield return null;
        }

        private void SocketConnectCallBack(bool flag, BaseClient client, params object[] param)
        {
            var type = (ClientType)param[0];
            Action<int, bool> callBack = (Action<int, bool>)param[1];
            if (flag)
            {
                Type enumType = null;
                switch (type)
                {
                    case ClientType.Main:
                        enumType = typeof(MainPackageTypeEnum);
                        break;
                    case ClientType.Build:
                    case ClientType.LookBuild:
                        enumType = typeof(BuildingPackageTypeEnum);
                        break;
                    case ClientType.Chat:
                        enumType = typeof(ChatPackageTypeEnum);
                        break;
                    case ClientType.World:
                    case ClientType.LookWorld:
                        enumType = typeof(WorldPackageTypeEnum);
                        break;
                }

                m_out.AddClient(type, client);
                m_received.AddAbstractList(client, enumType, type);
                client.RecvHandler = m_received;
                client.Disconnected += new ClientEventHandle(Disconnected);
            }
            Loom.QueueOnMainThread(() =>
            {
                if (callBack != null)
                    callBack(type.GetHashCode(), flag);
            });
        }

        public void ShowConnectFailAlert(UI.AlertType type)
        {
            string hint = Data.DataManager.Instance.GetLanguageByKey("Set24");
            string descInfo = Data.DataManager.Instance.GetLanguageByKey("Set45");
            string btnInfo = Data.DataManager.Instance.GetLanguageByKey("Bow03");

            UI.GUIManager.Instance.AlertView.SetData(hint, descInfo, btnInfo, type);
            UI.GUIManager.Instance.AlertView.Show();
        }

        private void Disconnected(BaseClient baseClient)
        {
            Loom.QueueOnMainThread(() =>
            {
                foreach (var client in m_out.GetClientDic())
                {
                    if (client.Value == baseClient)
                    {
                        Debug.Log(client.Key + "服务器断开！！！！！！！！！！");
                        LuaToCS.LuaToCSFunction.CallToLuaFunction("SocketDisconnected", (int)client.Key);
                        client.Value.Disconnected -= new ClientEventHandle(Disconnected);
                        m_out.GetClientDic().Remove(client.Key);
                        break;
                    }
                }
                
            });
        }

        public void DisConnectClient(int t)
        {
            var type = (ClientType)Enum.ToObject(typeof(ClientType), t);
            m_out.GetClientDic()[type].Disconnect();
        }

        public void DisConnect()
        {
            foreach (var client in m_out.GetClientDic())
            {
                client.Value.Disconnect();
            }
        }

        public static SocketManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SocketManager();
                }
                return _instance;
            }
        }

        internal string GetIPv6(string host, string port)
        {
            return host + "&&ipv4";
        }

        internal void GetIpType(string serverIp, string serverPort, out string newServerIp, out AddressFamily newServerAddressFamily)
        {
            //返回请求的域名的IPV6地址
            newServerAddressFamily = AddressFamily.InterNetwork;
            newServerIp = serverIp;
            try
            {
                string strIPV6 = GetIPv6(serverIp, serverPort);

                if (!string.IsNullOrEmpty(strIPV6))
                {
                    string[] strIPV6Arr = System.Text.RegularExpressions.Regex.Split(strIPV6, "&&");

                    if (strIPV6Arr.Length >= 2)
                    {
                        string type = strIPV6Arr[1];
                        if (type == "ipv6")
                        {
                            newServerIp = strIPV6Arr[0];
                            newServerAddressFamily = AddressFamily.InterNetworkV6;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Debug.LogError(exception.Message);
            }
        }
    }
}

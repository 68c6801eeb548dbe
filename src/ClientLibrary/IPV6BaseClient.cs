using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ServerLibrary;

namespace ClientLibrary
{
    public delegate void ConnectCallback(bool flag, BaseClient client, params object[] param);

    public class IPV6BaseClient : BaseClient
    {
        // 回调逐个执行：它们会填写所有连接共用的表
        private static readonly object s_callbackLock = new object();

        public IPV6BaseClient(byte[] sendBuffer, byte[] recvBuffer) : base(sendBuffer, recvBuffer)
        {
        }

        /// <summary>
        /// 在后台连接，成功、被拒绝或超时后回调一次；成功时回调之后开始接收
        /// </summary>
        public bool BeginConnectToServer(int timeout, IPEndPoint endPoint, ConnectCallback callback, AddressFamily family, object[] param)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                Socket socket = new Socket(family, SocketType.Stream, ProtocolType.Tcp);
                bool ok = false;
                try
                {
                    ok = socket.ConnectAsync(endPoint).Wait(timeout);
                }
                catch (Exception)
                {
                }
                if (!ok)
                {
                    socket.Close();
                    lock (s_callbackLock)
                    {
                        callback(false, this, param);
                    }
                    return;
                }
                Attach(socket);
                lock (s_callbackLock)
                {
                    callback(true, this, param);
                }
                StartReceive();
            });
            return true;
        }
    }
}

/*
 * Wraps one TCP socket as a connection. A background thread reads whole packets with Packet.Read
 * and hands each one to RecvHandler. SendTCP writes serialized packets under a lock, so concurrent
 * sends do not interleave. Disconnect uses an atomic flag, so the receive thread, a failed send
 * and an outside caller can all call it, and Disconnected fires once. The server-side constructor
 * attaches the socket and starts receiving at once.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace ServerLibrary
{
    public delegate void ClientEventHandle(BaseClient client);

    public interface IRecvHandler
    {
        void OnRecvPacket(Packet pkg, BaseClient client, BaseServer server);
    }

    public class BaseServer
    {
    }

    /// <summary>
    /// 一条TCP连接：接收线程把每个完整的包交给RecvHandler；连接因任何原因结束时Disconnected触发一次
    /// </summary>
    public class BaseClient
    {
        private Socket m_socket;
        private NetworkStream m_stream;
        private readonly object m_sendLock = new object();
        /// <summary>
        /// 0 while the connection is open and 1 once Disconnect has run; it is changed only through
        /// Interlocked.Exchange.
        /// </summary>
        private int m_closed;

        public IRecvHandler RecvHandler;
        public event ClientEventHandle Disconnected;

        public BaseClient(byte[] sendBuffer, byte[] recvBuffer)
        {
        }

        /// <summary>
        /// 服务器端：已接受的连接，立即开始接收
        /// </summary>
        public BaseClient(Socket socket, IRecvHandler handler) : this(new byte[2048], new byte[2048])
        {
            RecvHandler = handler;
            Attach(socket);
            StartReceive();
        }

        public bool IsConnected
        {
            get { return m_socket != null && m_closed == 0 && m_socket.Connected; }
        }

        protected void Attach(Socket socket)
        {
            m_socket = socket;
            // false means the stream does not own the socket, so Disconnect closes the socket
            // itself.
            m_stream = new NetworkStream(socket, false);
        }

        protected void StartReceive()
        {
            Thread thread = new Thread(ReceiveLoop);
            thread.IsBackground = true;
            thread.Start();
        }

        private void ReceiveLoop()
        {
            try
            {
                while (true)
                {
                    Packet packet = Packet.Read(m_stream);
                    // null means the peer closed the stream at a frame boundary or partway through
                    // a frame. The loop ends and the connection is closed.
                    if (packet == null)
                    {
                        break;
                    }
                    if (RecvHandler != null)
                    {
                        // The handler runs on the receive thread, so it must be thread-safe. The
                        // next packet is not read until the handler returns.
                        RecvHandler.OnRecvPacket(packet, this, null);
                    }
                }
            }
            catch (Exception)
            {
            }
            Disconnect();
        }

        public void SendTCP(Packet packet)
        {
            byte[] data = packet.ToArray();
            try
            {
                lock (m_sendLock)
                {
                    m_stream.Write(data, 0, data.Length);
                }
            }
            catch (Exception)
            {
                Disconnect();
            }
        }

        public void Disconnect()
        {
            if (Interlocked.Exchange(ref m_closed, 1) != 0)
            {
                return;
            }
            try
            {
                m_socket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            m_socket.Close();
            ClientEventHandle handler = Disconnected;
            if (handler != null)
            {
                handler(this);
            }
        }
    }
}

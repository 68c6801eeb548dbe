// Game server stand-in: not the real server. TCP on 127.0.0.1 with the project's own packet class:
// GetVersionPkg (34) is answered with a "key,value|key,value" text built from what it got, GameLog
// (35) is printed, any other packet is sent back to its sender as it came. Also the feedback mail
// server stand-in: HTTP on 127.0.0.1, prints each mail it receives and answers OK.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Bow.Network;
using ServerLibrary;

namespace GameServer
{
    public class GameServerStandIn : IRecvHandler
    {
        readonly TcpListener m_listener;
        readonly List<BaseClient> m_clients = new List<BaseClient>();
        readonly Dictionary<BaseClient, int> m_numbers = new Dictionary<BaseClient, int>();
        int m_connections;

        /// <summary>Every packet received: (connection number, packet as it came).</summary>
        public readonly BlockingCollection<Tuple<int, Packet>> Received = new BlockingCollection<Tuple<int, Packet>>();

        public GameServerStandIn(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

        public void Start()
        {
            m_listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    Socket socket = m_listener.AcceptSocket();
                    lock (m_clients)
                    {
                        int number = ++m_connections;
                        BaseClient client = new BaseClient(socket, this);
                        m_numbers[client] = number;
                        m_clients.Add(client);
                        Console.WriteLine("[game server] connection " + number);
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        public void OnRecvPacket(Packet pkg, BaseClient client, BaseServer server)
        {
            int number;
            lock (m_clients) number = m_numbers[client];
            byte[] body = pkg.ReadBytes();
            Packet copy = new Packet(pkg.Code) { ClientID = pkg.ClientID, Parameter2 = pkg.Parameter2 };
            copy.Write(body);
            Received.Add(Tuple.Create(number, copy));
            if (pkg.Code == (short)NetSocketTypeCode.GetVersionPkg)
            {
                Packet reply = new Packet((short)NetSocketTypeCode.GetVersionPkg);
                reply.WriteString("platform," + (body.Length > 0 ? body[0] : 0) + "|connection," + number);
                client.SendTCP(reply);
            }
            else if (pkg.Code == (short)NetSocketTypeCode.GameLog)
            {
                Packet log = new Packet((short)NetSocketTypeCode.GameLog);
                log.Write(body);
                Console.WriteLine("[game log] " + log.ReadString());
            }
            else
            {
                Packet echo = new Packet(pkg.Code) { ClientID = pkg.ClientID, Parameter2 = pkg.Parameter2 };
                echo.Write(body);
                client.SendTCP(echo);
            }
        }

        /// <summary>Closes every connection the server holds.</summary>
        public void DisconnectAll()
        {
            BaseClient[] clients;
            lock (m_clients)
            {
                clients = m_clients.ToArray();
                m_clients.Clear();
            }
            foreach (BaseClient client in clients) client.Disconnect();
        }

        public void Stop()
        {
            m_listener.Stop();
            DisconnectAll();
        }
    }

    public class MailServerStandIn
    {
        readonly HttpListener m_listener = new HttpListener();

        /// <summary>Every mail received, its form fields by name.</summary>
        public readonly BlockingCollection<Dictionary<string, string>> Mails = new BlockingCollection<Dictionary<string, string>>();

        public MailServerStandIn(int port)
        {
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = m_listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] kv = pair.Split('=', 2);
                        fields[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
                    }
                    Console.WriteLine("[mail server] " + context.Request.Url.AbsolutePath + " " + string.Join(", ", fields));
                    Mails.Add(fields);
                    byte[] ok = System.Text.Encoding.UTF8.GetBytes("OK");
                    context.Response.OutputStream.Write(ok, 0, ok.Length);
                    context.Response.Close();
                }
            }
            catch (HttpListenerException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        public void Stop() { m_listener.Stop(); }
    }

    public static class Program
    {
        /// <summary>GameServer [port] [--mail port]: 9200 when no port is given.</summary>
        public static void Main(string[] args)
        {
            int port = 9200;
            int mailPort = 0;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--mail" && i + 1 < args.Length) mailPort = int.Parse(args[++i]);
                else port = int.Parse(args[i]);
            }
            GameServerStandIn server = new GameServerStandIn(port);
            server.Start();
            Console.WriteLine("[game server] listening on 127.0.0.1:" + server.Port);
            if (mailPort > 0)
            {
                new MailServerStandIn(mailPort).Start();
                Console.WriteLine("[mail server] listening on 127.0.0.1:" + mailPort);
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

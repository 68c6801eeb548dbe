/*
 * Runs the client networking against a local server, m_server, which is started for each test and
 * whose port SocketManager is pointed at. The tests connect through LuaToCSFunction or
 * SocketManager and send through GameSocketOut. They then either take what the server received
 * with Next, or pump frames with RunUntil until the expected Lua log lines appear in Logs. Packet
 * framing is also checked on its own over a MemoryStream. The tests fix the header rules: the
 * account id goes in ClientID, the login tick in Parameter2, and Build, LookBuild, World and
 * LookWorld put their second code first in the payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Bow.Data;
using Bow.LuaToCS;
using Bow.Network;
using GameServer;
using LuaFramework;
using LuaInterface;
using ServerLibrary;
using UnityEngine;
using Xunit;

public class NetworkTests : Fixture
{
    /// <summary>
    /// Created with 0. The tests read Port only after Start, and the constructor calls Start before
    /// anything else.
    /// </summary>
    readonly GameServerStandIn m_server = new GameServerStandIn(0);

    public NetworkTests()
    {
        m_server.Start();
        BuildScene();
        // Every test in this class connects over loopback to m_server's port, which is read here
        // after the server has started.
        SocketManager.Instance.ServerIP = "127.0.0.1";
        SocketManager.Instance.MainPort = m_server.Port;
    }

    public override void Dispose()
    {
        base.Dispose();
        m_server.Stop();
    }

    Tuple<int, Packet> Next()
    {
        Tuple<int, Packet> got;
        // Waits up to five seconds for the next packet. The first item is the number m_server
        // pairs with the packet; the second is the packet itself.
        Assert.True(m_server.Received.TryTake(out got, 5000), "the server received nothing");
        return got;
    }

    void Connect(ClientType type)
    {
        // Answers are counted before and after, so a type that was connected earlier and already
        // has this line in Logs still needs a fresh answer to pass.
        string answer = "ConnectServerCallback " + (int)type + " true";
        // Logs is read under its lock, as in the other waits in this file.
        Func<int> answers = () => { lock (Logs) return Logs.Count(l => l == answer); };
        int before = answers();
        LuaToCSFunction.ConnectServerByType((int)type, "127.0.0.1", m_server.Port);
        Assert.True(RunUntil(() => answers() > before));
    }

    static LuaByteBuffer Bytes(params byte[] bytes) { return new LuaByteBuffer(bytes); }

    [Fact]
    public void FramesAreReadApartAndACutFrameEndsTheStream()
    {
        Packet a = new Packet(35) { ClientID = 7, Parameter2 = -1 };
        // A non-ASCII string checks that the string encoding survives a write and read.
        a.WriteString("é日志");
        Packet b = new Packet(100);
        b.WriteByte(9);
        b.Write(new byte[] { 1, 2 });
        byte[] both = a.ToArray().Concat(b.ToArray()).ToArray();
        // The two frames are joined and the stream is cut one byte short, so the first frame reads
        // whole and the second is incomplete.
        System.IO.MemoryStream stream = new System.IO.MemoryStream(both, 0, both.Length - 1);
        Packet first = Packet.Read(stream);
        Assert.Equal(35, first.Code);
        Assert.Equal(7, first.ClientID);
        Assert.Equal(-1, first.Parameter2);
        Assert.Equal("é日志", first.ReadString());
        // Nothing follows the string, so the rest of the payload comes back empty instead of
        // failing.
        Assert.Empty(first.ReadBytes());
        // The cut second frame yields null rather than a partial packet or an exception.
        Assert.Null(Packet.Read(stream));
        Packet second = Packet.Read(new System.IO.MemoryStream(b.ToArray()));
        Assert.Equal(9, second.ReadByte());
        Assert.Equal(new byte[] { 1, 2 }, second.ReadBytes());
        // Reading past the end of the payload throws instead of returning a default.
        Assert.Throws<System.IO.EndOfStreamException>(() => second.ReadByte());
    }

    [Fact]
    public void ConnectAnswersOnTheMainThreadAndReachesLua()
    {
        int mainThread = Thread.CurrentThread.ManagedThreadId;
        List<string> answers = new List<string>();
        // The callback records the type, the result and whether it ran on the test's own thread.
        SocketManager.Instance.StartConnect(ClientType.Main, (t, ok) => answers.Add(t + " " + ok + " " + (Thread.CurrentThread.ManagedThreadId == mainThread)));
        // The first connect is not answered synchronously; the answer arrives only while RunUntil
        // pumps frames, and on the test's thread.
        Assert.Empty(answers);
        Assert.True(RunUntil(() => answers.Count == 1));
        Assert.Equal("1 True True", answers[0]);
        // Main is already connected, so this second request is answered at once, with no frames
        // pumped.
        SocketManager.Instance.StartConnect(ClientType.Main, (t, ok) => answers.Add(t + " " + ok));
        Assert.Equal("1 True", answers[1]);

        Connect(ClientType.Build);
        // FreePort gives a port that nothing listens on, so Chat (type 4) is expected to report
        // false.
        LuaToCSFunction.ConnectServerByType((int)ClientType.Chat, "127.0.0.1", SettingsTests.FreePort());
        Assert.True(RunUntil(() => Logged("ConnectServerCallback 4 false")));
        // Main is connected, so both Lua entry points log their callbacks straight away.
        LuaToCSFunction.ConnectMainServer();
        Assert.True(Logged("ConnectServerCallback 1 true"));
        LuaToCSFunction.StartGameConnectMainServer();
        Assert.True(Logged("ConnectMainServerCallback 1 true"));
    }

    [Fact]
    public void SendPutsTheSecondCodeFirstForBuildAndWorldAndTheAccountInTheHeader()
    {
        // Id and LoginTick become ClientID and Parameter2 of every outgoing header, as the loop
        // below checks.
        ConfigManager.Instance.AccountInfo = new PublicData.Player.AccountInfo { Id = 77, LoginTick = 123 };
        GameSocketOut socketOut = SocketManager.Instance.Out;
        // This is sent before Chat is connected. Only six packets are taken below and each code is
        // expected once, so this early send must not arrive as an extra 103.
        socketOut.SendSocketPkg((int)ClientType.Chat, 103, 9, Bytes(1, 2));
        foreach (ClientType type in new[] { ClientType.Main, ClientType.Build, ClientType.Chat, ClientType.World, ClientType.LookWorld }) Connect(type);

        socketOut.SendSocketPkg((int)ClientType.Main, 100, 9, Bytes(1, 2));
        socketOut.SendSocketPkg((int)ClientType.Build, 101, 9, Bytes(1, 2));
        // LookBuild is never connected itself. The expected list has it arriving under the same
        // server number as Build, with its second code 8 in front.
        socketOut.SendSocketPkg((int)ClientType.LookBuild, 102, 8, Bytes(1, 2));
        socketOut.SendSocketPkg((int)ClientType.Chat, 103, 9, Bytes(1, 2));
        socketOut.SendSocketPkg((int)ClientType.World, 104, 9, Bytes(1, 2));
        socketOut.SendSocketPkg((int)ClientType.LookWorld, 105, 7, Bytes(1, 2));
        // Each entry is the server number, the code and the payload in hex. Build, LookBuild,
        // World and LookWorld carry the second code as a leading byte (09, 08, 09, 07); Main and
        // Chat send only 0102.
        string[] expected = { "1 100 0102", "2 101 090102", "2 102 080102", "3 103 0102", "4 104 090102", "5 105 070102" };
        List<string> received = new List<string>();
        foreach (string e in expected)
        {
            Tuple<int, Packet> got = Next();
            received.Add(got.Item1 + " " + got.Item2.Code + " " + Convert.ToHexString(got.Item2.ReadBytes()).ToLowerInvariant());
            Assert.Equal(77, got.Item2.ClientID);
            Assert.Equal(123, got.Item2.Parameter2);
        }
        // Packets on separate connections can arrive in any order, so they are sorted by code.
        // Every code has three digits, so string order matches numeric order.
        Assert.Equal(expected, received.OrderBy(r => r.Split(' ')[1]));
    }

    [Fact]
    public void WhatComesBackReachesLuaWithTheChildCodeReadFirstForBuildAndWorld()
    {
        int mainThread = Thread.CurrentThread.ManagedThreadId;
        foreach (ClientType type in new[] { ClientType.Main, ClientType.Build, ClientType.Chat, ClientType.World, ClientType.LookWorld }) Connect(type);
        GameSocketOut socketOut = SocketManager.Instance.Out;
        // Each expected log line gives the type, the code, the child code and the remaining bytes
        // in hex.
        socketOut.SendSocketPkg((int)ClientType.Main, 100, 0, Bytes(9, 1, 2));
        socketOut.SendSocketPkg((int)ClientType.Build, 101, 9, Bytes(1, 2));
        socketOut.SendSocketPkg((int)ClientType.Chat, 103, 0, Bytes(9, 1, 2));
        socketOut.SendSocketPkg((int)ClientType.World, 104, 9, Bytes(1, 2));
        socketOut.SendSocketPkg((int)ClientType.LookWorld, 105, 9, Bytes(1, 2));
        // For Build, World and LookWorld, the first payload byte comes back as the child code (9)
        // and is removed from the bytes. Main and Chat get child code 0 and the whole 090102
        // payload.
        string[] expected =
        {
            "SocketReceive.OnRecvPacket 1 100 0 090102", "SocketReceive.OnRecvPacket 2 101 9 0102", "SocketReceive.OnRecvPacket 4 103 0 090102",
            "SocketReceive.OnRecvPacket 5 104 9 0102", "SocketReceive.OnRecvPacket 6 105 9 0102",
        };
        // On failure, the message lists every log line seen.
        Assert.True(RunUntil(() => expected.All(Logged)), string.Join("; ", Logs));
    }

    [Fact]
    public void ServersConnectedInOneGoAreAllKeptSendingAndHeard()
    {
        Dictionary<ClientType, BaseClient> clients = SocketManager.Instance.Out.GetClientDic();
        // A hundred rounds of connect, send and disconnect check that nothing is left over between
        // rounds. The client table must be empty again at the end of each round.
        for (int round = 0; round < 100; round++)
        {
            // The Lua loop connects types 2 through 6 in one go, five connections per round.
            Lua.Lua.DoString("for t = 2, 6 do LuaToCSFunction.ConnectServerByType(t, '127.0.0.1', " + m_server.Port + ") end");
            // The first round waits for the thread pool to grow: each connect holds a pool thread while it waits.
            Assert.True(RunUntil(() => { lock (Logs) return Logs.Count(l => l.StartsWith("ConnectServerCallback")) == 5 * (round + 1); }, 30));
            // Type 3 is connected but is not sent to below.
            Assert.Equal(5, clients.Count);
            foreach (int type in new[] { 2, 4, 5, 6 }) SocketManager.Instance.Out.SendSocketPkg(type, 200 + round, 1, Bytes(7));
            // Chat (4) reports child code 0 and keeps 07 as its payload. The other types read the
            // 1 sent as their second code back as the child code.
            string[] heard = new[] { 2, 4, 5, 6 }.Select(t => "SocketReceive.OnRecvPacket " + t + " " + (200 + round) + (t == 4 ? " 0 07" : " 1 07")).ToArray();
            Assert.True(RunUntil(() => heard.All(Logged)), "round " + round);
            SocketManager.Instance.DisConnect();
            Assert.True(RunUntil(() => clients.Count == 0));
        }
        Assert.Empty(Errors);
    }

    [Fact]
    public void TheVersionReplyIsHandledInCSharpAndDoesNotReachLua()
    {
        Connect(ClientType.Main);
        // The version request is expected as code 34 with a single payload byte, 3.
        SocketManager.Instance.Out.SendGetVersionPkg();
        Tuple<int, Packet> got = Next();
        Assert.Equal(34, got.Item2.Code);
        Assert.Equal(new byte[] { 3 }, got.Item2.ReadBytes());
        // Half a second of frames is pumped, so anything dispatched to Lua would have shown up in
        // Logs.
        StandIn.Run(0.5f, null, 0.02f, true);
        Assert.DoesNotContain(Logs, l => l.StartsWith("SocketReceive"));
        Assert.Empty(Errors);
    }

    [Fact]
    public void GameLogIsCutAndSentOnlyWithAMainConnection()
    {
        GameObject logger = new GameObject("Logger");
        // OutLog is attached so that Unity error logs are sent as game log packets, as the
        // LogError step below checks.
        logger.AddComponent<OutLog>();
        // This is sent with no Main connection. The final Empty check shows it is dropped, not
        // queued.
        SocketManager.Instance.Out.SendGameLogPkg("before");
        Connect(ClientType.Main);
        // A 3000-character message arrives as code 35, cut to its first 2048 characters.
        SocketManager.Instance.Out.SendGameLogPkg(new string('e', 3000));
        Packet log = Next().Item2;
        Assert.Equal(35, log.Code);
        Assert.Equal(new string('e', 2048), log.ReadString());

        // The error is expected to arrive with its text followed by a newline at the start of the
        // message.
        Debug.LogError("boom");
        log = Next().Item2;
        Assert.StartsWith("boom\n", log.ReadString());
        // Only the two logs sent while connected arrived; the one sent before connecting never
        // did.
        Assert.Empty(m_server.Received);
    }

    [Fact]
    public void DisconnectsReachLuaAndLeaveTheTable()
    {
        foreach (ClientType type in new[] { ClientType.Main, ClientType.Build, ClientType.Chat }) Connect(type);
        Dictionary<ClientType, BaseClient> clients = SocketManager.Instance.Out.GetClientDic();
        // Dropping Build from the client side reports type 2 to Lua and removes it from the
        // dictionary that GetClientDic returned earlier, so that dictionary is the live table.
        SocketManager.Instance.DisConnectClient((int)ClientType.Build);
        Assert.True(RunUntil(() => Logged("SocketDisconnected 2")));
        Assert.False(clients.ContainsKey(ClientType.Build));

        // When the server drops every connection, Main (1) and Chat (4) both report to Lua and the
        // table empties.
        m_server.DisconnectAll();
        Assert.True(RunUntil(() => Logged("SocketDisconnected 1") && Logged("SocketDisconnected 4")));
        Assert.Empty(clients);

        Connect(ClientType.Main);
        // A fresh connect after the server-side drop is tracked again, and DisConnect empties the
        // table once more.
        SocketManager.Instance.DisConnect();
        Assert.True(RunUntil(() => clients.Count == 0));
    }
}

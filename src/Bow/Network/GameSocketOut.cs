/*
 * Keeps one BaseClient per ClientType and builds outgoing packets for them. SendSocketPkg casts
 * the int server id to ClientType and hands off to a per-server sender. Main and Chat packets
 * carry only the Lua buffer. Build, LookBuild, World and LookWorld packets write a one-byte second
 * code ahead of the buffer. Every sender stamps ClientID and Parameter2 with the account id and
 * login tick from ConfigManager, and sends nothing when no client of its type has been registered
 * through AddClient.
 */
using System.Collections.Generic;
using Bow.Data;
using ServerLibrary;
using UnityEngine;
using Bow.Network;
using Bow.Protocal;
using PublicData.CityModel;
using Bow.UI;
using Debugger;
using LuaInterface;
using Bow.LuaToCS;

namespace Bow.Network
{
    public class GameSocketOut
    {
        /// <summary>
        /// Routing table read by every sender; a type absent here means packets for that server are
        /// dropped.
        /// </summary>
        private Dictionary<ClientType, BaseClient> m_clientDic;

        public GameSocketOut()
        {
            m_clientDic = new Dictionary<ClientType, BaseClient>();
        }

        /// <summary>
        /// Returns the dictionary itself, not a copy, so changes made by callers change routing
        /// here.
        /// </summary>
        internal Dictionary<ClientType, BaseClient> GetClientDic()
        {
            return m_clientDic;
        }

        /// <summary>
        /// A second registration for the same type replaces the earlier client rather than
        /// throwing.
        /// </summary>
        internal void AddClient(ClientType type, BaseClient client)
        {
            if (m_clientDic.ContainsKey(type))
            {
                m_clientDic[type] = client;
            }
            else
            {
                m_clientDic.Add(type, client);
            }
        }

        /// <summary>
        /// 请求版本号
        /// </summary>
        internal void SendGetVersionPkg()
        {
            Packet packet = new Packet((short)NetSocketTypeCode.GetVersionPkg);
            // Platform byte comes from GetApplicationPlatform: 1 for Android, 2 for iPhone, 3 for
            // anything else.
            packet.WriteByte((byte)LuaToCSFunction.GetApplicationPlatform());
            // Unlike the other senders there is no ContainsKey check, so without a Main client the
            // indexer throws KeyNotFoundException.
            m_clientDic[ClientType.Main].SendTCP(packet);
        }

        internal void SendGameLogPkg(string msg)
        {
            if (m_clientDic.ContainsKey(ClientType.Main) == true)
            {
                Packet packet = new Packet((short)NetSocketTypeCode.GameLog);
                // Caps the log at 2048 characters, e.g. a 3000-character message is sent as its
                // first 2048.
                if (msg.Length >= 2048)
                {
                    msg = msg.Substring(0, 2048);
                }
                packet.WriteString(msg);
                m_clientDic[ClientType.Main].SendTCP(packet);
            }
        }
        /// <summary>
        /// 公共发包接口
        /// </summary>
        /// <param name="serverID">serverType</param>
        /// <param name="firstCode">协议码</param>
        /// <param name="secondCode">二级协议码</param>
        /// <param name="buffer">内容字符串</param>
        public void SendSocketPkg(int serverID,int firstCode, int secondCode, LuaByteBuffer buffer)
        {
            // No default branch: an id matching none of these cases sends nothing.
            switch ((ClientType)serverID)
            {
                case ClientType.Main:
                    SendMainPkg(firstCode, buffer);
                    break;
                case ClientType.Build:
                // LookBuild falls through to SendBuildingPkg, so it goes out over the Build
                // client.
                case ClientType.LookBuild:
                    SendBuildingPkg(firstCode, secondCode, buffer);
                    break;
                case ClientType.Chat:
                    SendChatPkg(firstCode, buffer);
                    break;
                case ClientType.World:
                    SendWorldPkg(firstCode, secondCode, buffer);
                    break;
                case ClientType.LookWorld:
                    SendLookWorldPkg(firstCode, secondCode, buffer);
                    break;
            }
        }

        private void SendMainPkg(int code, LuaByteBuffer buffer)
        {
            if (m_clientDic.ContainsKey(ClientType.Main))
            {
                // The code is cast to short for the packet header, so values outside the short
                // range wrap.
                Packet packet = new Packet((short)code);
                // Only the inner byte array is tested here; when it is null the packet carries
                // just the header fields.
                if (buffer.buffer != null)
                    packet.Write(buffer.buffer);
                packet.ClientID = ConfigManager.Instance.AccountID;
                packet.Parameter2 = ConfigManager.Instance.LoginTick;
                m_clientDic[ClientType.Main].SendTCP(packet);
            }
        }

        private void SendBuildingPkg(int firstCode, int secondCode, LuaByteBuffer buffer)
        {
            if (m_clientDic.ContainsKey(ClientType.Build))
            {
                Packet packet = new Packet((short)firstCode);
                // The second code is truncated to one byte, e.g. 300 is written as 44.
                packet.WriteByte((byte)secondCode);
                if (buffer != null)
                    packet.Write(buffer.buffer);
                packet.ClientID = ConfigManager.Instance.AccountID;
                packet.Parameter2 = ConfigManager.Instance.LoginTick;
                m_clientDic[ClientType.Build].SendTCP(packet);
            }
        }

        private void SendChatPkg(int firstCode, LuaByteBuffer buffer)
        {
            if (m_clientDic.ContainsKey(ClientType.Chat))
            {
                Packet packet = new Packet((short)firstCode);
                if (buffer != null)
                    packet.Write(buffer.buffer);
                packet.ClientID = ConfigManager.Instance.AccountID;
                packet.Parameter2 = ConfigManager.Instance.LoginTick;
                m_clientDic[ClientType.Chat].SendTCP(packet);
            }
        }

        private void SendWorldPkg(int firstCode, int secondCode, LuaByteBuffer buffer)
        {
            if (m_clientDic.ContainsKey(ClientType.World))
            {
                Packet packet = new Packet((short)firstCode);
                // Same layout as building packets: second code byte, then optional payload.
                packet.WriteByte((byte)secondCode);
                if (buffer != null)
                    packet.Write(buffer.buffer);
                packet.ClientID = ConfigManager.Instance.AccountID;
                packet.Parameter2 = ConfigManager.Instance.LoginTick;
                m_clientDic[ClientType.World].SendTCP(packet);
            }
        }

        private void SendLookWorldPkg(int firstCode, int secondCode, LuaByteBuffer buffer)
        {
            if (m_clientDic.ContainsKey(ClientType.LookWorld))
            {
                Packet packet = new Packet((short)firstCode);
                // Sent over the LookWorld client, kept separate from the World client.
                packet.WriteByte((byte)secondCode);
                if (buffer != null)
                    packet.Write(buffer.buffer);
                packet.ClientID = ConfigManager.Instance.AccountID;
                packet.Parameter2 = ConfigManager.Instance.LoginTick;
                m_clientDic[ClientType.LookWorld].SendTCP(packet);
            }
        }
    }
}

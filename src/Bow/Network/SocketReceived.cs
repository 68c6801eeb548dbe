/*
 * Routes packets arriving on game socket connections. SocketManager registers each client here
 * after it connects, pairing it with an enum list for its packet types and with its ClientType,
 * and makes this object the client's receive handler. OnRecvPacket ignores packets from
 * unregistered clients. The Main connection's GetVersionPkg is answered on the receiving thread.
 * Every other packet is queued to the main thread and passed to Lua's SocketReceive.OnRecvPacket
 * as the connection type, packet code, child code and payload bytes.
 */
using System;
using System.Collections.Generic;
using LuaFramework;
using PublicLibrary.EnumList;
using ServerLibrary;
using UnityEngine;

namespace Bow.Network
{
    public class SocketReceived : IRecvHandler
    {
        /// <summary>
        /// Both dictionaries are keyed by the same client objects and are filled together in
        /// AddAbstractList.
        /// </summary>
        private Dictionary<BaseClient, AbstractEnumList> m_pkgListDic;
        private Dictionary<BaseClient, ClientType> m_codeDic;

        public SocketReceived()
        {
            m_pkgListDic = new Dictionary<BaseClient, AbstractEnumList>();
            m_codeDic = new Dictionary<BaseClient, ClientType>();
        }

        /// <summary>
        /// Dictionary.Add throws if the same client object is registered a second time.
        /// </summary>
        internal void AddAbstractList(BaseClient client, Type enumType, ClientType serverID)
        {
            m_pkgListDic.Add(client, new AbstractEnumList(enumType, typeof(PackageTypeAttribute)));
            m_codeDic.Add(client, serverID);
        }

        public void OnRecvPacket(Packet pkg, BaseClient client, BaseServer server)
        {
            if (m_pkgListDic.ContainsKey(client))
            {
                // GetVersionPkg on the Main connection is handled right here on the receiving
                // thread and never reaches Lua.
                if (m_codeDic[client] == ClientType.Main && pkg.Code == (short)NetSocketTypeCode.GetVersionPkg)
                {
                    GetVersionAttribute attribute = m_pkgListDic[client].GetAttribute(pkg.Code) as GetVersionAttribute;
                    attribute.OnRecvPacket(pkg, client, server);
                }
                else
                {
                    // Stays 0 for Main, Chat and LookBuild packets, so Lua receives 0 as the child
                    // code for those connections.
                    byte childCode = 0; //只有私服才用的子操作码
                    switch (m_codeDic[client])
                    {
                        case ClientType.Build:
                        case ClientType.World:
                        case ClientType.LookWorld:
                            // The child byte is read off the packet on the receiving thread,
                            // before the queued lambda reads the packet bytes.
                            childCode = pkg.ReadByte();
                            break;
                    }
                    Loom.QueueOnMainThread(() =>
                    {
                        var buffer = pkg.ReadBytes();
                        // The first argument is the same ClientType hash code that SocketManager
                        // passes to its connect callbacks.
                        LuaFramework.Util.CallMethod("SocketReceive", "OnRecvPacket", m_codeDic[client].GetHashCode(), pkg.Code
                        , childCode, new LuaInterface.LuaByteBuffer(buffer));
                    });
                }
            }
        }
    }
}

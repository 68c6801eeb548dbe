/*
 * Parses a version reply on Unity's main thread through Loom, so the packet string is read when
 * the queued action runs. The string is a '|'-separated list of "key,value" pairs; each pair goes
 * into a dictionary and is rebuilt as "key|value" lines ending in CRLF, then encoded with the
 * default encoding.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Bow.Data;
using Bow.Util;
using ServerLibrary;
using Bow.Scene;
using PublicLibrary.Packet;
using UnityEngine;
using Bow.Network;
using Bow.Protocal;
using PublicData.CityModel;
using LuaFramework;
using LuaInterface;
using PublicData.Pkg;
using Debugger;
using PublicLibrary.DataStruct;
using System.Timers;
using System.Security.Cryptography;
using PublicData;
using PublicData.Pkg.GameLog;
using Bow.UI;
using PublicData.TableInfo;
using UnityEngine.UI;

namespace Bow.Network
{
    public class GetVersionAttribute : PackageTypeAttribute
    {
        public void OnRecvPacket(ServerLibrary.Packet pkg, BaseClient client, BaseServer server)
        {
            Loom.QueueOnMainThread(() =>
            {
                string jsonObject = pkg.ReadString();
                string stringdata = string.Empty;
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Example: "a,1|b,2" yields entries a→1 and b→2 and text "a|1\r\nb|2\r\n".
                string[] array = jsonObject.Split('|');
                for (int i = 0; i < array.Length; i++)
                {
                    string[] subArray = array[i].Split(',');
                    // A repeated key makes Dictionary.Add throw, and a pair with no comma fails on
                    // subArray[1].
                    dic.Add(subArray[0], subArray[1]);
                    stringdata += subArray[0] + "|" + subArray[1] + "\r\n";
                }
                byte[] data = System.Text.Encoding.Default.GetBytes(stringdata);
            });
        }

        public override void HandleFightPkgFromLua(int secondCode, LuaTable luaTable)
        {

        }

    }
}

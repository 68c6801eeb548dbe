using System.IO;
using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// 持有唯一的LuaState：绑定C#接口，在dataPath/Lua下找脚本
    /// </summary>
    public class LuaManager
    {
        private LuaState m_lua;

        public LuaState Lua
        {
            get
            {
                if (m_lua == null)
                {
                    m_lua = new LuaState();
                    LuaBinder.Bind(m_lua);
                    m_lua.AddSearchPath(Path.Combine(Application.dataPath, "Lua"));
                }
                return m_lua;
            }
        }

        public void DoFile(string filename)
        {
            Lua.DoFile(filename);
        }

        /// <summary>
        /// funcName可带点，如"SocketReceive.OnRecvPacket"
        /// </summary>
        public object[] CallFunction(string funcName, params object[] args)
        {
            LuaFunction func = Lua.GetFunction(funcName);
            if (func == null)
            {
                Debug.LogError("Lua function not found: " + funcName);
                return null;
            }
            return func.Call(args);
        }

        public void StartMain()
        {
            DoFile("Main.lua");
            CallFunction("Main");
        }
    }
}

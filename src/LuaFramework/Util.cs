/*
 * Static helpers that give the writable data folder, call a Lua function through the Lua manager
 * registered as LuaScriptMgr, and free managed, asset and Lua memory.
 */
using System;
using UnityEngine;

namespace LuaFramework
{
    public static class Util
    {
        /// <summary>
        /// 可写的数据目录，带结尾的/
        /// </summary>
        public static string DataPath
        {
            get { return Application.persistentDataPath + "/"; }
        }

        /// <summary>
        /// 调用Lua的module.func
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            // The module and function names are joined with a dot, so module "Game" and func
            // "Start" call "Game.Start".
            return AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr").CallFunction(module + "." + func, args);
        }

        public static void ClearMemory()
        {
            GC.Collect();
            Resources.UnloadUnusedAssets();
            AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr").Lua.Collect();
        }
    }
}

/*
 * Abstract attribute base; subclasses such as GetVersionAttribute implement HandleFightPkgFromLua,
 * taking a second code and a Lua table.
 */
using System;
using LuaInterface;

namespace Bow.Network
{
    public abstract class PackageTypeAttribute : System.Attribute
    {
        protected PackageTypeAttribute()
        {
        }

        /// <summary>
        /// 给lua的处理函数
        /// </summary>
        /// <param name="luaTable"></param>
        public abstract void HandleFightPkgFromLua(int secondCode, LuaTable luaTable);
    }
}

// ToLua stand-in (LuaInterface): reading and pushing values (ToLua, LuaDLL, TypeChecker). An object
// reaches Lua as userdata whose metatable is its registered class (or the nearest registered base);
// a Vector3 as a table {x, y, z}; a LuaByteBuffer as a string of its bytes. Check* throw a C#
// exception, which the wraps turn into a Lua error through toluaL_exception.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        /// <summary>
        /// Slots here are never freed, so an object pushed once keeps its id and stays referenced
        /// for the life of the process. ToLua's ObjectTranslator frees the slot when Lua collects
        /// the userdata.
        /// </summary>
        static readonly List<object> s_objects = new List<object> { null };
        static readonly Dictionary<object, int> s_ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

        static Lua State(IntPtr L) { return Lua.FromIntPtr(L); }

        internal static object[] PCall(Lua lua, int baseTop, int argCount)
        {
            if (lua.PCall(argCount, -1, 0) != LuaStatus.OK)
            {
                string message = lua.ToString(-1, false) ?? "unknown Lua error";
                lua.SetTop(baseTop);
                throw new LuaException(message);
            }
            int n = lua.GetTop() - baseTop;
            object[] results = new object[n];
            for (int i = 0; i < n; i++) results[i] = ToObject(lua.Handle, baseTop + i + 1);
            lua.SetTop(baseTop);
            return results;
        }

        static string TypeName(Lua l, int index) { return l.TypeName(l.Type(index)); }

        static Exception BadArgument(Lua l, int index, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", index, expected, TypeName(l, index)));
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = State(L).GetTop();
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        public static object ToObject(IntPtr L, int index)
        {
            Lua l = State(L);
            switch (l.Type(index))
            {
                case LuaType.Boolean: return l.ToBoolean(index);
                case LuaType.Number: return l.ToNumber(index);
                case LuaType.String: return l.ToString(index, false);
                case LuaType.Table:
                    l.PushCopy(index);
                    return new LuaTable(l.MainThread, l.Ref(LuaRegistry.Index));
                case LuaType.Function:
                    l.PushCopy(index);
                    return new LuaFunction(l.MainThread, l.Ref(LuaRegistry.Index));
                case LuaType.UserData:
                    int id = Marshal.ReadInt32(l.ToUserData(index));
                    lock (s_objects) return id > 0 && id < s_objects.Count ? s_objects[id] : null;
                default: return null;
            }
        }

        public static string ToString(IntPtr L, int index)
        {
            Lua l = State(L);
            return l.Type(index) == LuaType.String || l.Type(index) == LuaType.Number ? l.ToString(index, false) : null;
        }

        public static Vector3 ToVector3(IntPtr L, int index)
        {
            Lua l = State(L);
            if (l.Type(index) != LuaType.Table) throw BadArgument(l, index, "Vector3");
            float[] v = new float[3];
            string[] keys = { "x", "y", "z" };
            for (int i = 0; i < 3; i++)
            {
                l.GetField(index, keys[i]);
                v[i] = (float)l.ToNumber(-1);
                l.Pop(1);
            }
            return new Vector3(v[0], v[1], v[2]);
        }

        public static LuaTable ToLuaTable(IntPtr L, int index) { return ToObject(L, index) as LuaTable; }
        public static LuaFunction ToLuaFunction(IntPtr L, int index) { return ToObject(L, index) as LuaFunction; }

        public static object[] ToParamsObject(IntPtr L, int stackPos, int count)
        {
            object[] list = new object[Math.Max(0, count)];
            for (int i = 0; i < list.Length; i++) list[i] = ToObject(L, stackPos + i);
            return list;
        }

        public static string CheckString(IntPtr L, int index)
        {
            Lua l = State(L);
            LuaType t = l.Type(index);
            if (t == LuaType.Nil) return null;
            if (t != LuaType.String && t != LuaType.Number) throw BadArgument(l, index, "string");
            return l.ToString(index, false);
        }

        public static object CheckObject(IntPtr L, int index, Type type)
        {
            Lua l = State(L);
            LuaType t = l.Type(index);
            if (t == LuaType.Nil) return null;
            object o = t == LuaType.UserData ? ToObject(L, index) : null;
            if (o == null || !type.IsInstanceOfType(o)) throw BadArgument(l, index, type.FullName);
            return o;
        }

        public static object CheckUnityObject(IntPtr L, int index, Type type) { return CheckObject(L, index, type); }

        public static LuaTable CheckLuaTable(IntPtr L, int index)
        {
            Lua l = State(L);
            if (l.Type(index) == LuaType.Nil) return null;
            if (l.Type(index) != LuaType.Table) throw BadArgument(l, index, "table");
            return ToLuaTable(L, index);
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int index)
        {
            Lua l = State(L);
            if (l.Type(index) == LuaType.Nil) return null;
            if (l.Type(index) != LuaType.Function) throw BadArgument(l, index, "function");
            return ToLuaFunction(L, index);
        }

        public static void Push(IntPtr L, Vector3 v)
        {
            Lua l = State(L);
            l.NewTable();
            PushNumber(l, v.x);
            l.SetField(-2, "x");
            PushNumber(l, v.y);
            l.SetField(-2, "y");
            PushNumber(l, v.z);
            l.SetField(-2, "z");
        }

        public static void Push(IntPtr L, object o)
        {
            Lua l = State(L);
            if (o == null || (o is UnityEngine.Object && !(UnityEngine.Object)o)) l.PushNil();
            else if (o is bool) l.PushBoolean((bool)o);
            else if (o is string) l.PushString((string)o);
            else if (o is int || o is long || o is short || o is byte || o is sbyte || o is ushort || o is uint) l.PushInteger(Convert.ToInt64(o));
            else if (o is float || o is double || o is decimal) PushNumber(l, Convert.ToDouble(o));
            else if (o is Enum) l.PushInteger(Convert.ToInt64(o));
            else if (o is Vector3) Push(L, (Vector3)o);
            else if (o is LuaByteBuffer) l.PushBuffer(((LuaByteBuffer)o).buffer ?? new byte[0]);
            else if (o is LuaTable) l.RawGetInteger(LuaRegistry.Index, ((LuaTable)o).m_ref);
            else if (o is LuaFunction) l.RawGetInteger(LuaRegistry.Index, ((LuaFunction)o).m_ref);
            else PushObject(L, o);
        }

        /// <summary>ToLua's Lua has one number type: a whole number goes in as a Lua integer, so
        /// that it reads back the same (7, not 7.0).</summary>
        static void PushNumber(Lua l, double n)
        {
            if (Math.Floor(n) == n && Math.Abs(n) < 1e15) l.PushInteger((long)n);
            else l.PushNumber(n);
        }

        public static void PushObject(IntPtr L, object o)
        {
            Lua l = State(L);
            if (o == null) { l.PushNil(); return; }
            int id;
            lock (s_objects)
            {
                if (!s_ids.TryGetValue(o, out id))
                {
                    id = s_objects.Count;
                    s_objects.Add(o);
                    s_ids[o] = id;
                }
            }
            l.GetField((int)LuaRegistry.Index, "tolua_ubox");
            if (l.RawGetInteger(-1, id) == LuaType.UserData)
            {
                l.Remove(-2);
                return;
            }
            l.Pop(1);
            Marshal.WriteInt32(l.NewUserData(4), id);
            l.GetField((int)LuaRegistry.Index, "tolua_types");
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                if (l.GetField(-1, t.FullName) == LuaType.Table) break;
                l.Pop(1);
            }
            l.Remove(-2);
            l.SetMetaTable(-2);
            l.PushCopy(-1);
            l.RawSetInteger(-3, id);
            l.Remove(-2);
        }
    }

    public static class LuaDLL
    {
        static Lua State(IntPtr L) { return Lua.FromIntPtr(L); }

        public static int lua_gettop(IntPtr L) { return State(L).GetTop(); }
        public static void lua_pushboolean(IntPtr L, bool value) { State(L).PushBoolean(value); }
        public static void lua_pushinteger(IntPtr L, long n) { State(L).PushInteger(n); }
        /// <summary>
        /// ToLua's lua_pushnumber pushes a plain Lua number. This one goes through ToLua.Push, so a
        /// whole value such as 3.0 arrives as the Lua integer 3, and only a fractional value
        /// arrives as a float.
        /// </summary>
        public static void lua_pushnumber(IntPtr L, double n) { ToLua.Push(L, n); }
        public static void lua_pushnil(IntPtr L) { State(L).PushNil(); }
        public static bool lua_toboolean(IntPtr L, int index) { return State(L).ToBoolean(index); }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) State(L).PushNil();
            else State(L).PushString(s);
        }

        public static double luaL_checknumber(IntPtr L, int index)
        {
            Lua l = State(L);
            double? n = l.ToNumberX(index);
            if (n == null) throw new LuaException(string.Format("bad argument #{0} (number expected, got {1})", index, l.TypeName(l.Type(index))));
            return n.Value;
        }

        public static bool luaL_checkboolean(IntPtr L, int index)
        {
            Lua l = State(L);
            if (l.Type(index) != LuaType.Boolean) throw new LuaException(string.Format("bad argument #{0} (boolean expected, got {1})", index, l.TypeName(l.Type(index))));
            return l.ToBoolean(index);
        }

        /// <summary>Pushes the error marker and the message: the wrapping closure raises it.</summary>
        public static int luaL_throw(IntPtr L, string message)
        {
            // ToLua's luaL_throw raises the Lua error at once and does not return. Here nothing is
            // raised until the caller returns these two values to the wrapping closure.
            Lua l = State(L);
            l.GetField((int)LuaRegistry.Index, "tolua_marker");
            l.PushString(message);
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            return luaL_throw(L, msg ?? e.Message);
        }
    }

    public static class TypeChecker
    {
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            Lua l = Lua.FromIntPtr(L);
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(l, begin + i, types[i])) return false;
            }
            return true;
        }

        static bool CheckType(Lua l, int index, Type t)
        {
            if (t == typeof(object)) return true;
            switch (l.Type(index))
            {
                case LuaType.Nil:
                case LuaType.None: return !t.IsValueType;
                case LuaType.Boolean: return t == typeof(bool);
                case LuaType.Number: return t.IsPrimitive && t != typeof(bool) || t == typeof(string);
                case LuaType.String: return t == typeof(string);
                case LuaType.Table: return t == typeof(LuaTable) || t == typeof(Vector3);
                case LuaType.Function: return t == typeof(LuaFunction);
                case LuaType.UserData: return t.IsInstanceOfType(ToLua.ToObject(l.Handle, index));
                default: return false;
            }
        }
    }
}

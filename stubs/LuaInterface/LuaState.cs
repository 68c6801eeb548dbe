// ToLua stand-in (LuaInterface): a small working replacement of the names the wraps call, on the
// real Lua 5.4 of KeraLua. A managed function never raises a Lua error itself (a Lua error that
// unwinds through managed frames hangs the process): it returns a marker and the message, and the
// small Lua closure that wraps every registered function turns that into error(message, 2).
using System;
using System.Collections.Generic;
using System.IO;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public class LuaByteBuffer
    {
        public byte[] buffer;
        public LuaByteBuffer(byte[] buf) { buffer = buf; }
    }

    public class LuaState
    {
        const string Bootstrap = @"
local marker = {}
local rawequal, rawget, error, tostring = rawequal, rawget, error, tostring
local function pass(first, ...)
  if rawequal(first, marker) then error((...), 2) end
  return first, ...
end
local function wrap(f) return function(...) return pass(f(...)) end end
local function index(cls)
  return function(obj, k)
    local c = cls
    while c do
      local v = rawget(c, k)
      if v ~= nil then return v end
      local get = rawget(c, '.get')[k]
      if get then return get(obj) end
      c = rawget(c, '.base')
    end
    return nil
  end
end
local function newindex(cls)
  return function(obj, k, v)
    local c = cls
    while c do
      local set = rawget(c, '.set')[k]
      if set then set(obj, v) return end
      c = rawget(c, '.base')
    end
    error('field or property ' .. tostring(k) .. ' does not exist', 2)
  end
end
return marker, wrap, index, newindex";

        // Keeps every delegate handed to native code alive.
        static readonly List<KeraLua.LuaFunction> s_keep = new List<KeraLua.LuaFunction>();

        internal readonly Lua m_lua;
        readonly List<string> m_searchPaths = new List<string>();
        int m_classRef = -1;

        public LuaState()
        {
            m_lua = new Lua();
            m_lua.Encoding = System.Text.Encoding.UTF8;
            if (m_lua.LoadString(Bootstrap, "tolua") != LuaStatus.OK || m_lua.PCall(0, 4, 0) != LuaStatus.OK)
                throw new LuaException(m_lua.ToString(-1, false));
            m_lua.SetField((int)LuaRegistry.Index, "tolua_newindex");
            m_lua.SetField((int)LuaRegistry.Index, "tolua_index");
            m_lua.SetField((int)LuaRegistry.Index, "tolua_wrap");
            m_lua.SetField((int)LuaRegistry.Index, "tolua_marker");
            m_lua.NewTable();
            m_lua.SetField((int)LuaRegistry.Index, "tolua_types");
            m_lua.NewTable();
            m_lua.SetField((int)LuaRegistry.Index, "tolua_ubox");
            BeginClass(typeof(object), null, "System_Object");
            RegFunction("__tostring", ObjectToString);
            RegFunction("__eq", ObjectEquals);
            EndClass();
        }

        static int ObjectToString(IntPtr L)
        {
            object o = ToLua.ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "nil" : o.ToString());
            return 1;
        }

        static int ObjectEquals(IntPtr L)
        {
            LuaDLL.lua_pushboolean(L, Equals(ToLua.ToObject(L, 1), ToLua.ToObject(L, 2)));
            return 1;
        }

        public void AddSearchPath(string fullPath)
        {
            m_searchPaths.Add(fullPath);
            m_lua.GetGlobal("package");
            m_lua.GetField(-1, "path");
            string path = m_lua.ToString(-1, false);
            m_lua.Pop(1);
            m_lua.PushString(Path.Combine(fullPath, "?.lua") + ";" + path);
            m_lua.SetField(-2, "path");
            m_lua.Pop(1);
        }

        /// <summary>
        /// Looks the name up as given in each search path and then in the working directory. This
        /// stub adds no .lua extension, unlike ToLua's file lookup, which appends it when it is
        /// missing.
        /// </summary>
        string FindFile(string fileName)
        {
            foreach (string dir in m_searchPaths)
            {
                string full = Path.Combine(dir, fileName);
                if (File.Exists(full)) return full;
            }
            if (File.Exists(fileName)) return fileName;
            throw new LuaException("cannot open " + fileName);
        }

        public void DoFile(string fileName)
        {
            byte[] chunk = File.ReadAllBytes(FindFile(fileName));
            Run(m_lua.LoadBuffer(chunk, "@" + fileName));
        }

        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            return Run(m_lua.LoadString(chunk, chunkName));
        }

        object[] Run(LuaStatus loaded)
        {
            int top = m_lua.GetTop() - 1;
            if (loaded != LuaStatus.OK) throw Error(top);
            return Call(top, 0);
        }

        internal object[] Call(int baseTop, int argCount) { return ToLua.PCall(m_lua, baseTop, argCount); }

        LuaException Error(int baseTop)
        {
            string message = m_lua.ToString(-1, false) ?? "unknown Lua error";
            m_lua.SetTop(baseTop);
            return new LuaException(message);
        }

        /// <summary>A global function by dotted name ("SocketReceive.OnRecvPacket"), or null.</summary>
        public LuaFunction GetFunction(string name)
        {
            int top = m_lua.GetTop();
            m_lua.PushGlobalTable();
            foreach (string part in name.Split('.'))
            {
                if (m_lua.Type(-1) != LuaType.Table) break;
                m_lua.GetField(-1, part);
                m_lua.Remove(-2);
            }
            LuaFunction f = m_lua.Type(-1) == LuaType.Function ? (LuaFunction)ToLua.ToObject(m_lua.Handle, -1) : null;
            m_lua.SetTop(top);
            return f;
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            m_lua.GetField((int)LuaRegistry.Index, "tolua_types");
            if (m_lua.GetField(-1, t.FullName) != LuaType.Table)
            {
                m_lua.Pop(1);
                m_lua.NewTable();
                m_lua.NewTable();
                m_lua.SetField(-2, ".get");
                m_lua.NewTable();
                m_lua.SetField(-2, ".set");
                foreach (string meta in new[] { "tolua_index", "tolua_newindex" })
                {
                    m_lua.GetField((int)LuaRegistry.Index, meta);
                    m_lua.PushCopy(-2);
                    m_lua.PCall(1, 1, 0);
                    m_lua.SetField(-2, meta == "tolua_index" ? "__index" : "__newindex");
                }
                m_lua.PushString(t.FullName);
                m_lua.SetField(-2, "__name");
                m_lua.PushCopy(-1);
                m_lua.SetField(-3, t.FullName);
            }
            for (Type b = baseType; b != null; b = b.BaseType)
            {
                if (m_lua.GetField(-2, b.FullName) == LuaType.Table)
                {
                    m_lua.SetField(-2, ".base");
                    break;
                }
                m_lua.Pop(1);
            }
            m_lua.PushCopy(-1);
            m_lua.SetGlobal(name ?? t.Name);
            m_classRef = m_lua.Ref(LuaRegistry.Index);
            m_lua.Pop(1);
        }

        void PushWrapped(LuaCSFunction fn)
        {
            KeraLua.LuaFunction native = fn.Invoke;
            lock (s_keep) s_keep.Add(native);
            m_lua.GetField((int)LuaRegistry.Index, "tolua_wrap");
            m_lua.PushCFunction(native);
            m_lua.PCall(1, 1, 0);
        }

        public void RegFunction(string name, LuaCSFunction fn)
        {
            m_lua.RawGetInteger(LuaRegistry.Index, m_classRef);
            PushWrapped(fn);
            m_lua.SetField(-2, name);
            m_lua.Pop(1);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            m_lua.RawGetInteger(LuaRegistry.Index, m_classRef);
            if (get != null)
            {
                m_lua.GetField(-1, ".get");
                PushWrapped(get);
                m_lua.SetField(-2, name);
                m_lua.Pop(1);
            }
            if (set != null)
            {
                m_lua.GetField(-1, ".set");
                PushWrapped(set);
                m_lua.SetField(-2, name);
                m_lua.Pop(1);
            }
            m_lua.Pop(1);
        }

        public void EndClass()
        {
            m_lua.Unref(LuaRegistry.Index, m_classRef);
            m_classRef = -1;
        }

        /// <summary>A full garbage collection of the Lua heap.</summary>
        public void Collect() { DoString("collectgarbage('collect')", "LuaState.Collect"); }
    }

    /// <summary>A Lua value held in the registry.</summary>
    public abstract class LuaBaseRef
    {
        protected readonly Lua m_lua;
        /// <summary>
        /// This stub never releases the reference because it has no Dispose, unlike ToLua's
        /// LuaBaseRef, which frees its registry slot on Dispose.
        /// </summary>
        internal readonly int m_ref;

        protected LuaBaseRef(Lua lua, int reference)
        {
            m_lua = lua;
            m_ref = reference;
        }

        /// <summary>The same Lua value (rawequal), whichever reference holds it.</summary>
        public override bool Equals(object o)
        {
            LuaBaseRef other = o as LuaBaseRef;
            if (other == null) return false;
            m_lua.RawGetInteger(LuaRegistry.Index, m_ref);
            m_lua.RawGetInteger(LuaRegistry.Index, other.m_ref);
            bool same = m_lua.RawEqual(-1, -2);
            m_lua.Pop(2);
            return same;
        }

        public override int GetHashCode() { return 0; }
    }

    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(Lua lua, int reference) : base(lua, reference) { }

        public object this[string key]
        {
            get
            {
                m_lua.RawGetInteger(LuaRegistry.Index, m_ref);
                m_lua.GetField(-1, key);
                object value = ToLua.ToObject(m_lua.Handle, -1);
                m_lua.Pop(2);
                return value;
            }
            set
            {
                m_lua.RawGetInteger(LuaRegistry.Index, m_ref);
                ToLua.Push(m_lua.Handle, value);
                m_lua.SetField(-2, key);
                m_lua.Pop(1);
            }
        }

        /// <summary>Every key and value of the table.</summary>
        public Dictionary<object, object> ToDictTable()
        {
            Dictionary<object, object> dict = new Dictionary<object, object>();
            m_lua.RawGetInteger(LuaRegistry.Index, m_ref);
            m_lua.PushNil();
            while (m_lua.Next(-2))
            {
                dict[ToLua.ToObject(m_lua.Handle, -2)] = ToLua.ToObject(m_lua.Handle, -1);
                m_lua.Pop(1);
            }
            m_lua.Pop(1);
            return dict;
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        internal LuaFunction(Lua lua, int reference) : base(lua, reference) { }

        public object[] Call(params object[] args)
        {
            int top = m_lua.GetTop();
            m_lua.RawGetInteger(LuaRegistry.Index, m_ref);
            if (args == null) args = new object[0];
            foreach (object a in args) ToLua.Push(m_lua.Handle, a);
            return ToLua.PCall(m_lua, top, args.Length);
        }
    }
}

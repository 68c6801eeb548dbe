/*
 * Exposes LuaFramework.LuaBehaviour to Lua through tolua. Register declares the class with Base as
 * its parent type and binds each Lua-visible name to a static callback. Each callback reads the
 * instance from stack slot 1 and its arguments from the slots after it, then calls the matching C#
 * method. It returns how many values it pushed back to Lua. Any exception is caught and handed to
 * toluaL_exception, which turns it into a Lua error.
 */
using System;

public class LuaFramework_LuaBehaviourWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// The RegFunction calls must sit between BeginClass and EndClass so that they attach to
		// the LuaBehaviour class being declared.
		L.BeginClass(typeof(LuaFramework.LuaBehaviour), typeof(Base));
		L.RegFunction("OnInit", OnInit);
		L.RegFunction("AddEventDelegate", AddEventDelegate);
		L.RegFunction("SetEventDelegate", SetEventDelegate);
		L.RegFunction("RemoveEventDelegate", RemoveEventDelegate);
		L.RegFunction("AddClick", AddClick);
		L.RegFunction("RemoveClick", RemoveClick);
		L.RegFunction("ClearClick", ClearClick);
		// __eq and __tostring are Lua metamethod names, so Lua's == and tostring on a LuaBehaviour
		// reach op_Equality and Lua_ToString.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnInit(IntPtr L)
	{
		try
		{
			// Requires exactly three stack values: the instance, an AssetBundle and a string; any
			// other count raises a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour obj = (LuaFramework.LuaBehaviour)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaBehaviour));
			UnityEngine.AssetBundle arg0 = (UnityEngine.AssetBundle)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.AssetBundle));
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.OnInit(arg0, arg1);
			// Returning 0 tells Lua that the call produced no results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddEventDelegate(IntPtr L)
	{
		try
		{
			// count is the whole stack size, including the instance in slot 1, and is used only to
			// size the trailing varargs.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaFramework.LuaBehaviour obj = (LuaFramework.LuaBehaviour)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaBehaviour));
			System.Collections.Generic.List<EventDelegate> arg0 = (System.Collections.Generic.List<EventDelegate>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<EventDelegate>));
			LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 3);
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			// Every value from slot 5 onward is packed into an object array. For example, a Lua
			// call with 6 values gives count - 4 = 2 params from slots 5 and 6, and a call with
			// exactly 4 values gives an empty array.
			object[] arg3 = LuaInterface.ToLua.ToParamsObject(L, 5, count - 4);
			obj.AddEventDelegate(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetEventDelegate(IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaFramework.LuaBehaviour obj = (LuaFramework.LuaBehaviour)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaBehaviour));
			System.Collections.Generic.List<EventDelegate> arg0 = (System.Collections.Generic.List<EventDelegate>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<EventDelegate>));
			LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 3);
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			object[] arg3 = LuaInterface.ToLua.ToParamsObject(L, 5, count - 4);
			obj.SetEventDelegate(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RemoveEventDelegate(IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The overload is chosen by argument count plus a type check. Two values remove by
			// list alone, and four values also match a table and a function. Because CheckTypes
			// has already validated the slots, the unchecked To* readers are used below.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaBehaviour), typeof(System.Collections.Generic.List<EventDelegate>)))
			{
				LuaFramework.LuaBehaviour obj = (LuaFramework.LuaBehaviour)LuaInterface.ToLua.ToObject(L, 1);
				System.Collections.Generic.List<EventDelegate> arg0 = (System.Collections.Generic.List<EventDelegate>)LuaInterface.ToLua.ToObject(L, 2);
				obj.RemoveEventDelegate(arg0);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaBehaviour), typeof(System.Collections.Generic.List<EventDelegate>), typeof(LuaInterface.LuaTable), typeof(LuaInterface.LuaFunction)))
			{
				LuaFramework.LuaBehaviour obj = (LuaFramework.LuaBehaviour)LuaInterface.ToLua.ToObject(L, 1);
				System.Collections.Generic.List<EventDelegate> arg0 = (System.Collections.Generic.List<EventDelegate>)LuaInterface.ToLua.ToObject(L, 2);
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.ToLuaTable(L, 3);
				LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.ToLuaFunction(L, 4);
				obj.RemoveEventDelegate(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Any other shape, such as three arguments or mismatched types, raises a Lua error
				// rather than falling through to either overload.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.LuaBehaviour.RemoveEventDelegate");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddClick(IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaFramework.LuaBehaviour obj = (LuaFramework.LuaBehaviour)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaBehaviour));
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 3);
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			// Trailing values after the function are forwarded as extra parameters, with the same
			// count - 4 sizing as AddEventDelegate.
			object[] arg3 = LuaInterface.ToLua.ToParamsObject(L, 5, count - 4);
			obj.AddClick(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RemoveClick(IntPtr L)
	{
		try
		{
			// Requires exactly the instance and one GameObject.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaBehaviour obj = (LuaFramework.LuaBehaviour)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaBehaviour));
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.RemoveClick(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClearClick(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaBehaviour obj = (LuaFramework.LuaBehaviour)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaBehaviour));
			obj.ClearClick();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Both slots are read with ToObject and cast rather than type-checked. The == below
			// therefore uses UnityEngine.Object's overloaded equality, under which a destroyed
			// object compares equal to null.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One result, the boolean, is left on the stack for Lua.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// There is no try/catch here. When ToObject yields null, nil is pushed, so tostring still
		// receives exactly one result.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}
}

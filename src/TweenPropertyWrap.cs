/*
 * Exposes the TweenProperty component to Lua scripts through ToLua. Register runs between
 * BeginClass and EndClass to bind one static function, two metamethods and a set of fields, each
 * backed by a static callback here. Each callback reads its arguments from the Lua stack and calls
 * into TweenProperty. It returns how many values it pushed back. Exceptions are caught and handed
 * to toluaL_exception, so they do not escape into native code.
 */
using LuaInterface;
using System;
using UnityEngine;

public class TweenPropertyWrap
{
	public static void Register(LuaState L)
	{
		// UITweener is passed as the base type, so Lua sees TweenProperty as derived from it.
		L.BeginClass(typeof(TweenProperty), typeof(UITweener), null);
		L.RegFunction("BeginTween", new LuaCSFunction(TweenPropertyWrap.BeginTween));
		L.RegFunction("__eq", new LuaCSFunction(TweenPropertyWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(TweenPropertyWrap.Lua_ToString));
		// Each RegVar pairs a getter with a setter callback that Lua uses when a field is read or
		// assigned.
		L.RegVar("Property", new LuaCSFunction(TweenPropertyWrap.get_Property), new LuaCSFunction(TweenPropertyWrap.set_Property));
		L.RegVar("From", new LuaCSFunction(TweenPropertyWrap.get_From), new LuaCSFunction(TweenPropertyWrap.set_From));
		L.RegVar("To", new LuaCSFunction(TweenPropertyWrap.get_To), new LuaCSFunction(TweenPropertyWrap.set_To));
		L.RegVar("Duration", new LuaCSFunction(TweenPropertyWrap.get_Duration), new LuaCSFunction(TweenPropertyWrap.set_Duration));
		L.RegVar("Target", new LuaCSFunction(TweenPropertyWrap.get_Target), new LuaCSFunction(TweenPropertyWrap.set_Target));
		// The getter is null, so value can only be written from Lua.
		L.RegVar("value", null, new LuaCSFunction(TweenPropertyWrap.set_value));
		L.EndClass();
	}

	/// <summary>
	/// The Lua call passes a GameObject, a property name and any number of trailing arguments; it
	/// pushes the TweenProperty that TweenProperty.BeginTween returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BeginTween(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			GameObject go = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
			string text = ToLua.CheckString(L, 2);
			// The trailing arguments start at stack slot 3, and their count is the stack height
			// minus the two fixed ones. For example, BeginTween(go, "x", 0, 1, 0.5) has a top of
			// 5, so the array holds 3 objects.
			object[] array = ToLua.ToParamsObject(L, 3, num - 2);
			TweenProperty o = TweenProperty.BeginTween(go, text, array);
			ToLua.Push(L, o);
			// One return value, the pushed tweener, is reported to Lua.
			result = 1;
		}
		catch (Exception e)
		{
			// Bad argument types from the Check calls, and any exception thrown inside BeginTween,
			// end up here.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Backs Lua's == for two TweenProperty userdata values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object v = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object v2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both sides are typed as UnityEngine.Object, so Unity's overloaded == is used rather
			// than plain reference equality.
			bool flag = v == v2;
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Has no try block; a null object yields nil instead of a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);
		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	/// <summary>
	/// In every getter below, a nil self makes the cast give null, and the property access then
	/// throws. The catch reports that as an indexing error on nil rather than a null reference
	/// message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Property(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TweenProperty tweenProperty = (TweenProperty)obj;
			string property = tweenProperty.Property;
			LuaDLL.lua_pushstring(L, property);
			result = 1;
		}
		catch (Exception e)
		{
			// Any other failure, such as self not being a TweenProperty, keeps the exception's own
			// message.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Property on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_From(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TweenProperty tweenProperty = (TweenProperty)obj;
			float from = tweenProperty.From;
			// The float field is widened to double because Lua numbers are pushed as doubles.
			LuaDLL.lua_pushnumber(L, (double)from);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index From on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_To(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TweenProperty tweenProperty = (TweenProperty)obj;
			float to = tweenProperty.To;
			LuaDLL.lua_pushnumber(L, (double)to);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index To on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Duration(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TweenProperty tweenProperty = (TweenProperty)obj;
			float duration = tweenProperty.Duration;
			LuaDLL.lua_pushnumber(L, (double)duration);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Duration on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Target(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TweenProperty tweenProperty = (TweenProperty)obj;
			// Pushed through ToLua.Push, so Lua gets a userdata for the component rather than a
			// plain value.
			MonoBehaviour target = tweenProperty.Target;
			ToLua.Push(L, target);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Target on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The setters read self from slot 1 and the new value from slot 2. They push nothing and
	/// return 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Property(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TweenProperty tweenProperty = (TweenProperty)obj;
			string property = ToLua.CheckString(L, 2);
			tweenProperty.Property = property;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Property on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_From(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TweenProperty tweenProperty = (TweenProperty)obj;
			// luaL_checknumber raises an error when slot 2 is not a number. The double it returns
			// is narrowed to float, so precision beyond float is lost.
			float from = (float)LuaDLL.luaL_checknumber(L, 2);
			tweenProperty.From = from;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index From on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_To(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TweenProperty tweenProperty = (TweenProperty)obj;
			float to = (float)LuaDLL.luaL_checknumber(L, 2);
			tweenProperty.To = to;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index To on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Duration(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TweenProperty tweenProperty = (TweenProperty)obj;
			float duration = (float)LuaDLL.luaL_checknumber(L, 2);
			tweenProperty.Duration = duration;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Duration on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Target(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TweenProperty tweenProperty = (TweenProperty)obj;
			// CheckUnityObject checks that slot 2 holds a MonoBehaviour before the assignment.
			MonoBehaviour target = (MonoBehaviour)ToLua.CheckUnityObject(L, 2, typeof(MonoBehaviour));
			tweenProperty.Target = target;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Target on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_value(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TweenProperty tweenProperty = (TweenProperty)obj;
			float value = (float)LuaDLL.luaL_checknumber(L, 2);
			// Writes straight to TweenProperty.value; no Lua getter exists to read it back.
			tweenProperty.value = value;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index value on a nil value" : e.Message);
		}
		return result;
	}
}

/// <summary>
/// Exposes the static methods of Bow.LuaToCS.LuaToCSFunction to Lua scripts running in a ToLua
/// state, so Lua code can call into the C# game layer by name. Register opens a class table for
/// that type, binds each Lua-visible name to one static callback in this class, and closes the
/// table; it has to run during state setup, before any script looks these names up. Every callback
/// follows one pattern: read the arguments from the Lua stack by position, checking their count and
/// type, call the matching static C# method, push any result, and return how many values were
/// pushed. Managed exceptions are caught and passed to toluaL_exception, so a failure inside the C#
/// method reaches the script as a Lua error. A few entries accept more than one argument shape and
/// choose between C# overloads by counting the arguments and checking their types first.
/// </summary>
public class Bow_LuaToCS_LuaToCSFunctionWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class table for LuaToCSFunction with object as its base type. Every
		// RegFunction call between this line and EndClass lands in that table, so new entries must
		// be added inside this pair or Lua will not see them.
		L.BeginClass(typeof(Bow.LuaToCS.LuaToCSFunction), typeof(object), null);
		// The string is the name Lua scripts call, and it is matched exactly. Renaming it here
		// breaks every Lua caller even though the C# still compiles, because nothing ties the two
		// names together at build time.
		L.RegFunction("AddComponent", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.AddComponent));
		L.RegFunction("LoadUguiAtlas", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.LoadUguiAtlas));
		L.RegFunction("ClearUguiSpriteDic", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.ClearUguiSpriteDic));
		L.RegFunction("TrackAppsFlyerEvent", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.TrackAppsFlyerEvent));
		L.RegFunction("SetIsNewUser", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetIsNewUser));
		L.RegFunction("SetUguiSpriteRenderer", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetUguiSpriteRenderer));
		L.RegFunction("LoadSpriteByName", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.LoadSpriteByName));
		L.RegFunction("SetCameraAdaptation", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetCameraAdaptation));
		L.RegFunction("GetScreenWidthW", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetScreenWidthW));
		L.RegFunction("GetScreenHeightH", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetScreenHeightH));
		L.RegFunction("GetScreenRatio", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetScreenRatio));
		L.RegFunction("GetCameraSize", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetCameraSize));
		L.RegFunction("GetScreenHeight", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetScreenHeight));
		L.RegFunction("GetScreenWidth", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetScreenWidth));
		L.RegFunction("SetGameMaskScale", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetGameMaskScale));
		L.RegFunction("SetGameMaskOffest", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetGameMaskOffest));
		L.RegFunction("SetGameObjectLocalScale", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetGameObjectLocalScale));
		L.RegFunction("SetGameObjectLocalEulerAngles", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetGameObjectLocalEulerAngles));
		L.RegFunction("SetGameObjectLocalPosition", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetGameObjectLocalPosition));
		L.RegFunction("SetGameObjectPosition", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetGameObjectPosition));
		L.RegFunction("GCCollect", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GCCollect));
		L.RegFunction("CloneGameObjectProperty", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.CloneGameObjectProperty));
		L.RegFunction("PauseGame", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.PauseGame));
		L.RegFunction("SetNewPlayerFlag", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetNewPlayerFlag));
		L.RegFunction("GetNewPlayerFlag", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetNewPlayerFlag));
		L.RegFunction("SetReconnectFlag", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetReconnectFlag));
		L.RegFunction("PreLoadResources", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.PreLoadResources));
		L.RegFunction("LoadPrefabByName", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.LoadPrefabByName));
		L.RegFunction("LoadAudioClipByName", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.LoadAudioClipByName));
		// The Lua-visible name is spelled exactly as the C# method, so scripts must use this
		// spelling too.
		L.RegFunction("DestoryGameObjectChildren", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.DestoryGameObjectChildren));
		L.RegFunction("PoolDestroy", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.PoolDestroy));
		L.RegFunction("ShowStackLog", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.ShowStackLog));
		L.RegFunction("SetAssetBundlesDependenciesTable", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetAssetBundlesDependenciesTable));
		L.RegFunction("UnloadAssetBundle", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.UnloadAssetBundle));
		L.RegFunction("ClearMemory", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.ClearMemory));
		L.RegFunction("SetTargetFrameRate", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetTargetFrameRate));
		L.RegFunction("LoadLevel", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.LoadLevel));
		L.RegFunction("StartGameConnectMainServer", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.StartGameConnectMainServer));
		L.RegFunction("ConnectMainServer", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.ConnectMainServer));
		L.RegFunction("ConnectServerByType", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.ConnectServerByType));
		// CallToLuaFunction is the only entry here with a variable argument count. Its wrapper
		// reads every argument after the first into an object array rather than checking a fixed
		// count.
		L.RegFunction("CallToLuaFunction", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.CallToLuaFunction));
		L.RegFunction("CallToCommonLuaFunctionWithNoParam", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.CallToCommonLuaFunctionWithNoParam));
		L.RegFunction("PayMoneyCallBack", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.PayMoneyCallBack));
		L.RegFunction("SetGuideShaderProperty", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetGuideShaderProperty));
		L.RegFunction("SoldierDieHandlerToLua", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SoldierDieHandlerToLua));
		L.RegFunction("SetGameObjectAndChildrenLayer", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetGameObjectAndChildrenLayer));
		L.RegFunction("SetMainScaleFinish", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetMainScaleFinish));
		L.RegFunction("SetDragingModel", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetDragingModel));
		L.RegFunction("SetCameraScaleMove", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetCameraScaleMove));
		L.RegFunction("IsEnterMainValue", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.IsEnterMainValue));
		L.RegFunction("SetCameraSize", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetCameraSize));
		L.RegFunction("SetGameCameraSize", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetGameCameraSize));
		L.RegFunction("SetCameraInitSize", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetCameraInitSize));
		L.RegFunction("SetAllGameCameraSize", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetAllGameCameraSize));
		L.RegFunction("SetWorldUpdateMapComplete", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetWorldUpdateMapComplete));
		L.RegFunction("WorldToScreenPoint", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.WorldToScreenPoint));
		L.RegFunction("ScreenToWorldPoint", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.ScreenToWorldPoint));
		L.RegFunction("SetLabelPivot", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetLabelPivot));
		L.RegFunction("SaveLanguage", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SaveLanguage));
		L.RegFunction("GetLanguageType", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetLanguageType));
		L.RegFunction("PlayBgMusic", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.PlayBgMusic));
		L.RegFunction("PlaySound", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.PlaySound));
		L.RegFunction("SavePlayerMusic", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SavePlayerMusic));
		L.RegFunction("GetMusic", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetMusic));
		L.RegFunction("SavePlayerSound", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SavePlayerSound));
		L.RegFunction("GetSound", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetSound));
		L.RegFunction("SendFeedBack", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SendFeedBack));
		L.RegFunction("SetFeedBackCount", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetFeedBackCount));
		L.RegFunction("GetFeedBackCount", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetFeedBackCount));
		L.RegFunction("ClearAccountInfo", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.ClearAccountInfo));
		L.RegFunction("ClearAllAccountInfo", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.ClearAllAccountInfo));
		L.RegFunction("GetPassword", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetPassword));
		L.RegFunction("GetAccountPassword", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetAccountPassword));
		L.RegFunction("SavePlayerPassword", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SavePlayerPassword));
		L.RegFunction("ChangePassword", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.ChangePassword));
		L.RegFunction("GetAccountList", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetAccountList));
		L.RegFunction("GetAccount", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetAccount));
		L.RegFunction("SetAccountType", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetAccountType));
		L.RegFunction("SetAccount", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetAccount));
		L.RegFunction("HideHotUpgradeView", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.HideHotUpgradeView));
		L.RegFunction("GetAccountType", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetAccountType));
		L.RegFunction("SetNewbieGuideData", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetNewbieGuideData));
		L.RegFunction("GetNewbieGuideData", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetNewbieGuideData));
		L.RegFunction("GetPlayerPrefsValue", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetPlayerPrefsValue));
		L.RegFunction("GetDataTimeTicks", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetDataTimeTicks));
		L.RegFunction("GetNowTimeYMDHMS", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetNowTimeYMDHMS));
		L.RegFunction("GetUserName", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetUserName));
		L.RegFunction("GetFightWinResult", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetFightWinResult));
		L.RegFunction("GetDeviceId", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetDeviceId));
		L.RegFunction("GetLoginMd5", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetLoginMd5));
		L.RegFunction("GetIsPhone", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetIsPhone));
		L.RegFunction("WrapUILabel", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.WrapUILabel));
		L.RegFunction("GetLineLengthInRect", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetLineLengthInRect));
		L.RegFunction("GetBuyReceiptData", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetBuyReceiptData));
		L.RegFunction("SetBuyReceiptData", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetBuyReceiptData));
		L.RegFunction("Log", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.Log));
		L.RegFunction("GetApplicationPlatform", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetApplicationPlatform));
		L.RegFunction("ToAppStore", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.ToAppStore));
		L.RegFunction("ExitGame", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.ExitGame));
		L.RegFunction("PayMoney", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.PayMoney));
		L.RegFunction("GetPushUserId", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetPushUserId));
		L.RegFunction("CheckPurchasePro", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.CheckPurchasePro));
		L.RegFunction("SetLocalLanguageType", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetLocalLanguageType));
		L.RegFunction("GetLocalLanguageType", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetLocalLanguageType));
		L.RegFunction("SetTransferLanguageType", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.SetTransferLanguageType));
		L.RegFunction("GetTransferLanguageType", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.GetTransferLanguageType));
		// Mapping "New" to the constructor wrapper lets Lua create instances with
		// LuaToCSFunction.New(). All other entries are static calls that need no instance.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap._CreateBow_LuaToCS_LuaToCSFunction));
		// Registering __tostring as a metamethod means tostring() on a LuaToCSFunction instance in
		// Lua is routed to Lua_ToString below.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Bow_LuaToCS_LuaToCSFunctionWrap.Lua_ToString));
		// Closes the class table opened by BeginClass. Any RegFunction placed after this line
		// would not belong to LuaToCSFunction.
		L.EndClass();
	}

	/// <summary>
	/// Builds a new LuaToCSFunction for the Lua "New" entry. The MonoPInvokeCallback attribute,
	/// which every callback in this class carries, lets native Lua code call these static methods
	/// through function pointers on ahead-of-time compiled platforms, so the callbacks must stay
	/// static and keep the LuaCSFunction signature.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateBow_LuaToCS_LuaToCSFunction(System.IntPtr L)
	{
		try
		{
			// lua_gettop returns the number of values on the stack, which at entry is the number
			// of arguments Lua passed.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			// Only the zero-argument form is accepted. A call such as LuaToCSFunction.New(1) skips
			// this branch and reaches the error below.
			if (num == 0)
			{
				Bow.LuaToCS.LuaToCSFunction obj = new Bow.LuaToCS.LuaToCSFunction();
				// PushObject wraps the managed instance for Lua, and returning 1 tells Lua that
				// exactly one result is on the stack.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			// Raises a Lua error with this message when the argument count is not zero.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Bow.LuaToCS.LuaToCSFunction.New");
		}
		catch (System.Exception e)
		{
			// Converts a managed exception into a Lua error. Without this catch, an exception
			// thrown from C# would try to unwind through the native Lua frames that called this
			// callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (GameObject, string); it forwards both values to AddComponent and returns no
	/// values to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddComponent(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount raises a Lua error unless exactly two arguments were passed, so extra
			// trailing arguments are rejected rather than ignored.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// CheckUnityObject verifies that position 1 holds a GameObject before the cast, so the
			// cast itself cannot throw for a wrong type.
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// CheckString requires position 2 to be a string and raises a Lua error otherwise.
			string typeToAdd = LuaInterface.ToLua.CheckString(L, 2);
			Bow.LuaToCS.LuaToCSFunction.AddComponent(gameObject, typeToAdd);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string); it passes the string to LoadUguiAtlas and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadUguiAtlas(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string dir = LuaInterface.ToLua.CheckString(L, 1);
			Bow.LuaToCS.LuaToCSFunction.LoadUguiAtlas(dir);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments. Passing any value from Lua makes CheckArgsCount raise an error instead
	/// of silently dropping it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClearUguiSpriteDic(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Bow.LuaToCS.LuaToCSFunction.ClearUguiSpriteDic();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string, number); it forwards an event name and an integer amount to the C#
	/// tracking method.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TrackAppsFlyerEvent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string name = LuaInterface.ToLua.CheckString(L, 1);
			// luaL_checknumber returns a double, and the cast truncates toward zero, so 99.9
			// arrives as 99 and -1.5 arrives as -1.
			int rechargeAmount = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			Bow.LuaToCS.LuaToCSFunction.TrackAppsFlyerEvent(name, rechargeAmount);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns none; any argument from Lua is rejected.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetIsNewUser(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Bow.LuaToCS.LuaToCSFunction.SetIsNewUser();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (SpriteRenderer, string). The renderer must be a SpriteRenderer component
	/// itself, not the GameObject that carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetUguiSpriteRenderer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.SpriteRenderer spriteRenderer = (UnityEngine.SpriteRenderer)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.SpriteRenderer));
			string spriteName = LuaInterface.ToLua.CheckString(L, 2);
			Bow.LuaToCS.LuaToCSFunction.SetUguiSpriteRenderer(spriteRenderer, spriteName);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string) returning one value, the Sprite that LoadSpriteByName gives back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadSpriteByName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string spriteName = LuaInterface.ToLua.CheckString(L, 1);
			UnityEngine.Sprite o = Bow.LuaToCS.LuaToCSFunction.LoadSpriteByName(spriteName);
			// ToLua.Push picks its Unity-object overload from the static Sprite type, and
			// returning 1 hands that single value to Lua.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (boolean, number).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetCameraAdaptation(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// luaL_checkboolean needs a real Lua boolean at position 1, so passing 0, 1 or nil
			// raises a type error rather than being converted.
			bool auto = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			// The Lua number is a double and is narrowed to float here, so digits beyond float
			// precision are dropped before the call.
			float designWidth = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			Bow.LuaToCS.LuaToCSFunction.SetCameraAdaptation(auto, designWidth);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns one Lua number built from the float result of
	/// GetScreenWidthW.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetScreenWidthW(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			float o = Bow.LuaToCS.LuaToCSFunction.GetScreenWidthW();
			// lua_pushnumber widens the float to a Lua number, so Lua receives the float value,
			// including any rounding it already has.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns one Lua number from GetScreenHeightH.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetScreenHeightH(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			float o = Bow.LuaToCS.LuaToCSFunction.GetScreenHeightH();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns one Lua number from GetScreenRatio.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetScreenRatio(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			float o = Bow.LuaToCS.LuaToCSFunction.GetScreenRatio();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns one Lua number from GetCameraSize.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetCameraSize(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			float o = Bow.LuaToCS.LuaToCSFunction.GetCameraSize();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns one Lua number from GetScreenHeight, a separate C# method
	/// from GetScreenHeightH above.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetScreenHeight(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			float o = Bow.LuaToCS.LuaToCSFunction.GetScreenHeight();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns one Lua number from GetScreenWidth, a separate C# method from
	/// GetScreenWidthW above.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetScreenWidth(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			float o = Bow.LuaToCS.LuaToCSFunction.GetScreenWidth();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (UITexture, number, number). The second and third arguments are passed on as
	/// width and height, in that order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGameMaskScale(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			// The first argument must be a UITexture component; CheckUnityObject raises a Lua
			// error for any other type.
			UITexture mask = (UITexture)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UITexture));
			float width = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float height = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			Bow.LuaToCS.LuaToCSFunction.SetGameMaskScale(mask, width, height);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (UITexture, number, number). The numbers are passed on as x and y, narrowed to
	/// float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGameMaskOffest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UITexture mask = (UITexture)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UITexture));
			float x = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float y = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			Bow.LuaToCS.LuaToCSFunction.SetGameMaskOffest(mask, x, y);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (GameObject, x, y, z). All three numbers are required and narrowed to float;
	/// fewer than four arguments fails the count check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGameObjectLocalScale(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			float x = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float y = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float z = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			Bow.LuaToCS.LuaToCSFunction.SetGameObjectLocalScale(gameObject, x, y, z);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Same four-argument shape as SetGameObjectLocalScale: a GameObject followed by x, y and z as
	/// floats, passed to SetGameObjectLocalEulerAngles.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGameObjectLocalEulerAngles(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			float x = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float y = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float z = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			Bow.LuaToCS.LuaToCSFunction.SetGameObjectLocalEulerAngles(gameObject, x, y, z);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Same four-argument shape: a GameObject and three float coordinates, forwarded to
	/// SetGameObjectLocalPosition.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGameObjectLocalPosition(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			float x = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float y = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float z = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			Bow.LuaToCS.LuaToCSFunction.SetGameObjectLocalPosition(gameObject, x, y, z);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Same four-argument shape, forwarded to SetGameObjectPosition, a separate C# method from
	/// SetGameObjectLocalPosition.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGameObjectPosition(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			float x = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float y = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float z = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			Bow.LuaToCS.LuaToCSFunction.SetGameObjectPosition(gameObject, x, y, z);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns none; the work is entirely inside GCCollect.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GCCollect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Bow.LuaToCS.LuaToCSFunction.GCCollect();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (GameObject, GameObject). The first argument is passed as src and the second
	/// as target, so swapping them in Lua swaps the roles.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CloneGameObjectProperty(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject src = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject target = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			Bow.LuaToCS.LuaToCSFunction.CloneGameObjectProperty(src, target);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (number); the value is truncated to int before PauseGame receives it, so 1.7
	/// arrives as 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PauseGame(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int value = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			Bow.LuaToCS.LuaToCSFunction.PauseGame(value);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (boolean); only a real boolean passes luaL_checkboolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetNewPlayerFlag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool isNewPlayer = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetNewPlayerFlag(isNewPlayer);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns one Lua boolean from GetNewPlayerFlag.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetNewPlayerFlag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = Bow.LuaToCS.LuaToCSFunction.GetNewPlayerFlag();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (boolean), forwarded to SetReconnectFlag.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetReconnectFlag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool b = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetReconnectFlag(b);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Accepts two shapes and picks the matching C# overload: (string) or (string, boolean). Any
	/// other count or type combination ends in a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PreLoadResources(System.IntPtr L)
	{
		try
		{
			// The argument count is read up front because this wrapper uses no CheckArgsCount; the
			// branches below match on it.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// TypeChecker.CheckTypes tests the types from position 1 onward against the listed
			// types, and the count test makes the match exact, so ("path", true) is not taken
			// here.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				string path = LuaInterface.ToLua.ToString(L, 1);
				Bow.LuaToCS.LuaToCSFunction.PreLoadResources(path);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(bool)))
			{
				string path = LuaInterface.ToLua.ToString(L, 1);
				// lua_toboolean is enough at this point because CheckTypes has already confirmed
				// position 2 matches bool.
				bool isForceSingle = LuaInterface.LuaDLL.lua_toboolean(L, 2);
				Bow.LuaToCS.LuaToCSFunction.PreLoadResources(path, isForceSingle);
				return 0;
			}
			// Reached when no shape matches; for example ("path", 1) has count 2 but fails the
			// bool check, so the call raises this error.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Bow.LuaToCS.LuaToCSFunction.PreLoadResources");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Accepts (string, Transform) or (string, Transform, boolean) and returns one value, the
	/// GameObject from the matching LoadPrefabByName overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadPrefabByName(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// The Transform must come second; passing the arguments in another order fails
			// CheckTypes and falls through to the error at the end.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(UnityEngine.Transform)))
			{
				string path = LuaInterface.ToLua.ToString(L, 1);
				// ToObject returns the managed object at position 2 without its own type check;
				// the cast depends on CheckTypes having matched Transform just above.
				UnityEngine.Transform trans = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 2);
				UnityEngine.GameObject o = Bow.LuaToCS.LuaToCSFunction.LoadPrefabByName(path, trans);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(UnityEngine.Transform), typeof(bool)))
			{
				string path = LuaInterface.ToLua.ToString(L, 1);
				UnityEngine.Transform trans = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 2);
				// The third argument is read with lua_toboolean only after CheckTypes has matched
				// it against bool.
				bool isForceSingle = LuaInterface.LuaDLL.lua_toboolean(L, 3);
				UnityEngine.GameObject o = Bow.LuaToCS.LuaToCSFunction.LoadPrefabByName(path, trans, isForceSingle);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			// Raised for any other shape, for example a single path with no Transform.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Bow.LuaToCS.LuaToCSFunction.LoadPrefabByName");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string) returning one value, the AudioClip from LoadAudioClipByName.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadAudioClipByName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string spriteName = LuaInterface.ToLua.CheckString(L, 1);
			UnityEngine.AudioClip o = Bow.LuaToCS.LuaToCSFunction.LoadAudioClipByName(spriteName);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (GameObject); the object is handed to DestoryGameObjectChildren and nothing is
	/// returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DestoryGameObjectChildren(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			Bow.LuaToCS.LuaToCSFunction.DestoryGameObjectChildren(obj);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (GameObject), forwarded to PoolDestroy; nothing is returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PoolDestroy(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			Bow.LuaToCS.LuaToCSFunction.PoolDestroy(obj);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the string from ShowStackLog as one Lua string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowStackLog(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string str = Bow.LuaToCS.LuaToCSFunction.ShowStackLog();
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (table). The Lua table is passed to C# as a LuaTable reference rather than
	/// being converted to a C# collection.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetAssetBundlesDependenciesTable(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckLuaTable raises a Lua error unless position 1 is a table.
			LuaInterface.LuaTable abdT = LuaInterface.ToLua.CheckLuaTable(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetAssetBundlesDependenciesTable(abdT);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (GameObject), forwarded to UnloadAssetBundle.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UnloadAssetBundle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			Bow.LuaToCS.LuaToCSFunction.UnloadAssetBundle(gameObject);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns none; it only calls ClearMemory.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClearMemory(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Bow.LuaToCS.LuaToCSFunction.ClearMemory();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (number); the value is truncated to int, so 30.5 arrives as 30.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetTargetFrameRate(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int value = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetTargetFrameRate(value);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string), passed to LoadLevel.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadLevel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string levelName = LuaInterface.ToLua.CheckString(L, 1);
			Bow.LuaToCS.LuaToCSFunction.LoadLevel(levelName);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments; StartGameConnectMainServer and ConnectMainServer are separate C# entry
	/// points with separate wrappers.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StartGameConnectMainServer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Bow.LuaToCS.LuaToCSFunction.StartGameConnectMainServer();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns none.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ConnectMainServer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Bow.LuaToCS.LuaToCSFunction.ConnectMainServer();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (number, string, number). Argument order is connectType, ip, port, and both
	/// numbers are truncated to int before the call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ConnectServerByType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			int connectType = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string ip = LuaInterface.ToLua.CheckString(L, 2);
			int port = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			Bow.LuaToCS.LuaToCSFunction.ConnectServerByType(connectType, ip, port);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Variadic: a function name followed by any number of values, all forwarded to
	/// CallToLuaFunction as an object array. No count check is made, so the number of trailing
	/// values is free.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CallToLuaFunction(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// The name must be a string at position 1, so calling with no arguments at all raises
			// a Lua error here.
			string funcName = LuaInterface.ToLua.CheckString(L, 1);
			// Collects count - 1 values starting at position 2. For CallToLuaFunction("OnX", 5,
			// "a"), count is 3 and the array receives the two values from positions 2 and 3.
			object[] objs = LuaInterface.ToLua.ToParamsObject(L, 2, count - 1);
			Bow.LuaToCS.LuaToCSFunction.CallToLuaFunction(funcName, objs);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string); exactly one argument, the function name, with no trailing values
	/// allowed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CallToCommonLuaFunctionWithNoParam(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string funcName = LuaInterface.ToLua.CheckString(L, 1);
			Bow.LuaToCS.LuaToCSFunction.CallToCommonLuaFunctionWithNoParam(funcName);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string, number); the second argument is truncated to int before
	/// PayMoneyCallBack receives it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PayMoneyCallBack(System.IntPtr L)
	{
		try
		{
			 LuaInterface.ToLua.CheckArgsCount(L, 2);
			 string transactionId = LuaInterface.ToLua.CheckString(L, 1);
			 int resultCode = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			 Bow.LuaToCS.LuaToCSFunction.PayMoneyCallBack(transactionId, resultCode);
			 return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (GameObject, x, y, z, w). All five arguments are required, and the four
	/// numbers are narrowed to float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGuideShaderProperty(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			float x = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float y = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float z = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			float w = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			Bow.LuaToCS.LuaToCSFunction.SetGuideShaderProperty(gameObject, x, y, z, w);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (number, number); both are truncated to int and passed as entityID and
	/// faceDir, in that order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SoldierDieHandlerToLua(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int entityID = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int faceDir = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			Bow.LuaToCS.LuaToCSFunction.SoldierDieHandlerToLua(entityID, faceDir);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (GameObject, number); the layer number is truncated to int before
	/// SetGameObjectAndChildrenLayer receives it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGameObjectAndChildrenLayer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			int layerId = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			Bow.LuaToCS.LuaToCSFunction.SetGameObjectAndChildrenLayer(gameObject, layerId);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns none.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetMainScaleFinish(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Bow.LuaToCS.LuaToCSFunction.SetMainScaleFinish();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (boolean), forwarded to SetDragingModel.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetDragingModel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool isDraging = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetDragingModel(isDraging);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (boolean), forwarded to SetCameraScaleMove.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetCameraScaleMove(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool isCameraScaleMove = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetCameraScaleMove(isCameraScaleMove);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns one Lua boolean from IsEnterMainValue.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IsEnterMainValue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = Bow.LuaToCS.LuaToCSFunction.IsEnterMainValue();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (Camera, number). The first argument must be a Camera component;
	/// SetGameCameraSize below takes a GameObject instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetCameraSize(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Camera camera = (UnityEngine.Camera)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Camera));
			float fsize = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			Bow.LuaToCS.LuaToCSFunction.SetCameraSize(camera, fsize);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (GameObject, number). It differs from SetCameraSize only in taking a
	/// GameObject rather than a Camera as the first argument.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGameCameraSize(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			float fsize = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			Bow.LuaToCS.LuaToCSFunction.SetGameCameraSize(obj, fsize);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (number), narrowed to float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetCameraInitSize(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			float cameraSize = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetCameraInitSize(cameraSize);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (number), narrowed to float and passed to SetAllGameCameraSize.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetAllGameCameraSize(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			float fsize = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetAllGameCameraSize(fsize);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns none.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetWorldUpdateMapComplete(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Bow.LuaToCS.LuaToCSFunction.SetWorldUpdateMapComplete();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (Vector3) returning one Vector3 from WorldToScreenPoint.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int WorldToScreenPoint(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The position is read with ToVector3 rather than one of the Check readers used for
			// the other arguments in this class.
			UnityEngine.Vector3 position = LuaInterface.ToLua.ToVector3(L, 1);
			UnityEngine.Vector3 o = Bow.LuaToCS.LuaToCSFunction.WorldToScreenPoint(position);
			// Push sends the Vector3 result back as a value, and returning 1 hands that single
			// value to Lua.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (Vector3, Transform) returning one Vector3. The Transform comes second and is
	/// type-checked; the position is read with ToVector3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ScreenToWorldPoint(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Vector3 position = LuaInterface.ToLua.ToVector3(L, 1);
			UnityEngine.Transform t = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			UnityEngine.Vector3 o = Bow.LuaToCS.LuaToCSFunction.ScreenToWorldPoint(position, t);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (UILabel), forwarded to SetLabelPivot.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetLabelPivot(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UILabel label = (UILabel)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UILabel));
			Bow.LuaToCS.LuaToCSFunction.SetLabelPivot(label);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (number); truncated to int and passed to SaveLanguage.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SaveLanguage(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int type = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SaveLanguage(type);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the int from GetLanguageType as a Lua integer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetLanguageType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			int o = Bow.LuaToCS.LuaToCSFunction.GetLanguageType();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string, boolean, boolean). Both flags must be real booleans, passed in the
	/// order isPlay then isSave.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayBgMusic(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string musicName = LuaInterface.ToLua.CheckString(L, 1);
			bool isPlay = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			bool isSave = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			Bow.LuaToCS.LuaToCSFunction.PlayBgMusic(musicName, isPlay, isSave);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string, boolean), forwarded to PlaySound.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlaySound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string musicName = LuaInterface.ToLua.CheckString(L, 1);
			bool state = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			Bow.LuaToCS.LuaToCSFunction.PlaySound(musicName, state);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (boolean), forwarded to SavePlayerMusic.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SavePlayerMusic(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool isClose = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SavePlayerMusic(isClose);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the int from GetMusic as a Lua integer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetMusic(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			int o = Bow.LuaToCS.LuaToCSFunction.GetMusic();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (boolean), forwarded to SavePlayerSound.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SavePlayerSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool isClose = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SavePlayerSound(isClose);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the int from GetSound as a Lua integer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			int o = Bow.LuaToCS.LuaToCSFunction.GetSound();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Accepts exactly two or exactly four strings and calls the matching SendFeedBack overload.
	/// Three strings, or any non-string argument, ends in a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SendFeedBack(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// The two-string shape is tested first; the count test keeps four-string calls out of
			// this branch.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(string)))
			{
				string str = LuaInterface.ToLua.ToString(L, 1);
				string str2 = LuaInterface.ToLua.ToString(L, 2);
				Bow.LuaToCS.LuaToCSFunction.SendFeedBack(str, str2);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(string), typeof(string), typeof(string)))
			{
				string str = LuaInterface.ToLua.ToString(L, 1);
				string str2 = LuaInterface.ToLua.ToString(L, 2);
				string str3 = LuaInterface.ToLua.ToString(L, 3);
				string str4 = LuaInterface.ToLua.ToString(L, 4);
				Bow.LuaToCS.LuaToCSFunction.SendFeedBack(str, str2, str3, str4);
				return 0;
			}
			// Reached for any other count or type mix, for example three strings.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Bow.LuaToCS.LuaToCSFunction.SendFeedBack");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (number); truncated to int before SetFeedBackCount receives it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetFeedBackCount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int count = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetFeedBackCount(count);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the int from GetFeedBackCount as a Lua integer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetFeedBackCount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			int o = Bow.LuaToCS.LuaToCSFunction.GetFeedBackCount();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string), forwarded to ClearAccountInfo.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClearAccountInfo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string account = LuaInterface.ToLua.CheckString(L, 1);
			Bow.LuaToCS.LuaToCSFunction.ClearAccountInfo(account);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns none.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClearAllAccountInfo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Bow.LuaToCS.LuaToCSFunction.ClearAllAccountInfo();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the string from GetPassword.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetPassword(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string str = Bow.LuaToCS.LuaToCSFunction.GetPassword();
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string) returning one string from GetAccountPassword.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAccountPassword(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string account = LuaInterface.ToLua.CheckString(L, 1);
			string str = Bow.LuaToCS.LuaToCSFunction.GetAccountPassword(account);
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string), forwarded to SavePlayerPassword.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SavePlayerPassword(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string password = LuaInterface.ToLua.CheckString(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SavePlayerPassword(password);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string), forwarded to ChangePassword.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ChangePassword(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string password = LuaInterface.ToLua.CheckString(L, 1);
			Bow.LuaToCS.LuaToCSFunction.ChangePassword(password);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the LuaTable built by GetAccountList.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAccountList(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaInterface.LuaTable o = Bow.LuaToCS.LuaToCSFunction.GetAccountList();
			// Push places the referenced Lua table on the stack, so Lua receives a table rather
			// than wrapped userdata.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the string from GetAccount.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAccount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string str = Bow.LuaToCS.LuaToCSFunction.GetAccount();
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (table); CheckLuaTable rejects any non-table first argument.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetAccountType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaInterface.LuaTable t = LuaInterface.ToLua.CheckLuaTable(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetAccountType(t);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string, string, number). The order is account, password, type, and the third
	/// argument is truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetAccount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string account = LuaInterface.ToLua.CheckString(L, 1);
			string password = LuaInterface.ToLua.CheckString(L, 2);
			int type = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			Bow.LuaToCS.LuaToCSFunction.SetAccount(account, password, type);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns none.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HideHotUpgradeView(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Bow.LuaToCS.LuaToCSFunction.HideHotUpgradeView();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Two shapes: with no arguments it calls GetAccountType(), and with one string it calls
	/// GetAccountType(account). Either way one Lua integer is returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAccountType(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// The zero-argument case needs no type check, so it is tested first.
			if (count == 0)
			{
				int o = Bow.LuaToCS.LuaToCSFunction.GetAccountType();
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				string account = LuaInterface.ToLua.ToString(L, 1);
				int o = Bow.LuaToCS.LuaToCSFunction.GetAccountType(account);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			// Reached for any other shape, such as a numeric argument or two strings.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Bow.LuaToCS.LuaToCSFunction.GetAccountType");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string), forwarded to SetNewbieGuideData.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetNewbieGuideData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string data = LuaInterface.ToLua.CheckString(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetNewbieGuideData(data);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the string from GetNewbieGuideData.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetNewbieGuideData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string str = Bow.LuaToCS.LuaToCSFunction.GetNewbieGuideData();
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string) returning one string; the key is passed to GetPlayerPrefsValue
	/// unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetPlayerPrefsValue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string key = LuaInterface.ToLua.CheckString(L, 1);
			string str = Bow.LuaToCS.LuaToCSFunction.GetPlayerPrefsValue(key);
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns one Lua string from GetDataTimeTicks. Because the C# method
	/// returns a string, the value reaches Lua as text and is never converted to a Lua number on
	/// the way.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetDataTimeTicks(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string str = Bow.LuaToCS.LuaToCSFunction.GetDataTimeTicks();
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the string from GetNowTimeYMDHMS.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetNowTimeYMDHMS(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string str = Bow.LuaToCS.LuaToCSFunction.GetNowTimeYMDHMS();
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the string from GetUserName.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetUserName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string str = Bow.LuaToCS.LuaToCSFunction.GetUserName();
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns one Lua boolean from GetFightWinResult.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetFightWinResult(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = Bow.LuaToCS.LuaToCSFunction.GetFightWinResult();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the string from GetDeviceId.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetDeviceId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string str = Bow.LuaToCS.LuaToCSFunction.GetDeviceId();
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string) returning one string; the argument is passed to GetLoginMd5 as
	/// device_id.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetLoginMd5(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string device_id = LuaInterface.ToLua.CheckString(L, 1);
			string str = Bow.LuaToCS.LuaToCSFunction.GetLoginMd5(device_id);
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns one Lua boolean from GetIsPhone.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetIsPhone(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = Bow.LuaToCS.LuaToCSFunction.GetIsPhone();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (UILabel), forwarded to WrapUILabel.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int WrapUILabel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UILabel label = (UILabel)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UILabel));
			Bow.LuaToCS.LuaToCSFunction.WrapUILabel(label);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes eight numbers, each truncated to int, and returns one Lua integer. Their order is
	/// start, lineLenth, rectWidth, rectHeight, lineCount, lineSpace, min_size, max_size; a missing
	/// argument fails the count check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetLineLengthInRect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 8);
			int start = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int lineLenth = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int rectWidth = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int rectHeight = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int lineCount = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			int lineSpace = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			int min_size = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 7);
			int max_size = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 8);
			int o = Bow.LuaToCS.LuaToCSFunction.GetLineLengthInRect(start, lineLenth, rectWidth, rectHeight, lineCount, lineSpace, min_size, max_size);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the string from GetBuyReceiptData.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBuyReceiptData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string str = Bow.LuaToCS.LuaToCSFunction.GetBuyReceiptData();
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string), forwarded to SetBuyReceiptData.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBuyReceiptData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string data = LuaInterface.ToLua.CheckString(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetBuyReceiptData(data);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string). Only a string is accepted, so Lua code must convert other values
	/// with tostring before calling Log.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Log(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string str = LuaInterface.ToLua.CheckString(L, 1);
			Bow.LuaToCS.LuaToCSFunction.Log(str);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the int from GetApplicationPlatform as a Lua integer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetApplicationPlatform(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			int o = Bow.LuaToCS.LuaToCSFunction.GetApplicationPlatform();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns none.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ToAppStore(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Bow.LuaToCS.LuaToCSFunction.ToAppStore();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns none.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ExitGame(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Bow.LuaToCS.LuaToCSFunction.ExitGame();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string, string, number, string). Argument order is appsId, appsCurrency,
	/// appsZXPrice, appIncreID, and the third is truncated to int before the call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PayMoney(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			string appsId = LuaInterface.ToLua.CheckString(L, 1);
			string appsCurrency = LuaInterface.ToLua.CheckString(L, 2);
			int appsZXPrice = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			string appIncreID = LuaInterface.ToLua.CheckString(L, 4);
			Bow.LuaToCS.LuaToCSFunction.PayMoney(appsId, appsCurrency, appsZXPrice, appIncreID);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the string from GetPushUserId.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetPushUserId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string str = Bow.LuaToCS.LuaToCSFunction.GetPushUserId();
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (string), forwarded to CheckPurchasePro.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CheckPurchasePro(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string str = LuaInterface.ToLua.CheckString(L, 1);
			Bow.LuaToCS.LuaToCSFunction.CheckPurchasePro(str);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (number); truncated to int and passed to SetLocalLanguageType.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetLocalLanguageType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int t = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetLocalLanguageType(t);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the int from GetLocalLanguageType as a Lua integer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetLocalLanguageType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			int o = Bow.LuaToCS.LuaToCSFunction.GetLocalLanguageType();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua signature (number); truncated to int and passed to SetTransferLanguageType.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetTransferLanguageType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int t = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			Bow.LuaToCS.LuaToCSFunction.SetTransferLanguageType(t);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes no arguments and returns the int from GetTransferLanguageType as a Lua integer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetTransferLanguageType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			int o = Bow.LuaToCS.LuaToCSFunction.GetTransferLanguageType();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Handles the __tostring metamethod registered above. Unlike the other callbacks it has no
	/// try/catch, so it relies on ToObject and ToString not throwing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// Position 1 holds the value tostring was applied to, which for this metamethod is the
		// LuaToCSFunction instance.
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		// A null managed object produces nil rather than a string, so Lua code cannot assume
		// tostring on an instance always yields text.
		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		// Either branch pushes exactly one value, so the count returned is always 1.
		return 1;
	}
}

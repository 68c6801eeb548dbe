/*
 * Runs Lua chunks through Lua.Lua.DoString to check the bridge in both directions. Lua calls
 * LuaToCSFunction and gets its results back as Lua values, wrong calls surface as Lua errors, and
 * C# calls into Lua functions whose calls Logged can find. LuaBehaviour clicks and EventDelegate
 * lists are driven from Lua, and TweenProperty is used from both sides. Numbers come back from Lua
 * as double, so the assertions compare with values such as 1280.0 and 2.0.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Bow.LuaToCS;
using LuaFramework;
using LuaInterface;
using PublicLibrary.Helper;
using UnityEngine;
using Xunit;

public class LuaTests : Fixture
{
    static object[] Run(string chunk) { return Lua.Lua.DoString(chunk); }

    [Fact]
    public void LuaCallsCSharpThroughTheWrapAndGetsItsResults()
    {
        BuildScene();
        AppConst.GameCamera.orthographicSize = 5;
        AppConst.GameCamera.transform.position = new Vector3(0, 0, -10);
        AppConst.UICamera.orthographicSize = 1;
        // A point 5 units right of the camera at game camera size 5, read against a UI camera of
        // size 1, must come back near (1, 0) with z exactly 0, following the 5 to 1 ratio of the
        // two sizes.
        object[] r = Run("local p = LuaToCSFunction.WorldToScreenPoint({x = 5, y = 0, z = 0})\n" +
            "return LuaToCSFunction.GetScreenWidth(), LuaToCSFunction.GetLoginMd5('设备-ß-42'), LuaToCSFunction.GetNowTimeYMDHMS(), p.x, p.y, p.z");
        Assert.Equal(1280.0, r[0]);
        Assert.Equal(DESHelper.GetMd5("设备-ß-42<LOGIN_MD5_KEY>"), r[1]);
        Assert.Matches(new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$"), (string)r[2]);
        Assert.InRange((double)r[3], 0.999, 1.001);
        Assert.InRange((double)r[4], -0.001, 0.001);
        Assert.Equal(0.0, r[5]);
    }

    [Fact]
    public void AWrongCallRaisesALuaErrorWithTheCSharpMessageAndTheStateGoesOn()
    {
        // The pcall below shows the same kind of failure can be caught inside Lua. The last calls
        // show the state still works after both errors.
        LuaException e = Assert.Throws<LuaException>(() => Run("LuaToCSFunction.PauseGame('abc')"));
        Assert.Contains("bad argument #1 (number expected, got string)", e.Message);
        object[] r = Run("local ok, err = pcall(LuaToCSFunction.SetTargetFrameRate) return ok, err");
        Assert.Equal(false, r[0]);
        Assert.Contains("takes '0' arguments", (string)r[1]);
        Assert.Equal(1280.0, Run("return LuaToCSFunction.GetScreenWidth()")[0]);
        Run("LuaToCSFunction.SetTargetFrameRate(30)");
        Assert.Equal(30, Application.targetFrameRate);
    }

    [Fact]
    public void CSharpCallsTheFunctionsOfCSToLuaFunctionWithItsValues()
    {
        LuaToCSFunction.CallToLuaFunction("SoldierDieHandler", 3, 5);
        LuaToCSFunction.SoldierDieHandlerToLua(4, 6);
        LuaToCSFunction.CallToCommonLuaFunctionWithNoParam("UpdateBaseMap");
        LuaToCSFunction.SetMainScaleFinish();
        // The byte buffer must reach Lua intact: bytes 0, 1, 0xff and 65 are logged in hex as
        // 0001ff41.
        LuaFramework.Util.CallMethod("SocketReceive", "OnRecvPacket", 1, 20, 0, new LuaByteBuffer(new byte[] { 0, 1, 0xff, 65 }));
        Assert.True(Logged("SoldierDieHandler 3 5"));
        Assert.True(Logged("SoldierDieHandler 4 6"));
        Assert.True(Logged("UpdateBaseMap"));
        Assert.True(Logged("SetMainScaleFinish"));
        Assert.True(Logged("SocketReceive.OnRecvPacket 1 20 0 0001ff41"));
    }

    [Fact]
    public void LuaBehaviourClicksAndEventDelegatesReachLua()
    {
        LuaBehaviour panel = new GameObject("Panel").AddComponent<LuaBehaviour>();
        LuaBehaviour other = new GameObject("Other").AddComponent<LuaBehaviour>();
        GameObject button = new GameObject("Button");
        List<EventDelegate> list = new List<EventDelegate>();
        // The chunk keeps its step functions and the calls table as Lua globals, so each later
        // DoString can run one step or read what the handlers recorded.
        LuaFunction setup = (LuaFunction)Run(@"
            return function(b, other, btn, list)
              calls = {}
              local self = { name = 'panel' }
              local function onClick(s, go, a, c) calls[#calls + 1] = s.name .. ':' .. tostring(go == btn) .. ':' .. a .. ':' .. c end
              local function first(s, v) calls[#calls + 1] = 'first:' .. v end
              local function second(s, v) calls[#calls + 1] = 'second:' .. v end
              steps = {
                add = function() b:AddClick(btn, self, onClick, 7, 'x') end,
                remove = function() b:RemoveClick(btn) end,
                clear = function() b:ClearClick() end,
                delegates = function() b:AddEventDelegate(list, self, first, 'a') b:AddEventDelegate(list, self, second, 'b') end,
                removeFirst = function() b:RemoveEventDelegate(list, self, first) end,
                set = function() b:SetEventDelegate(list, self, first, 'c') end,
                removeAll = function() b:RemoveEventDelegate(list) end,
              }
              return b == other, tostring(b)
            end")[0];
        object[] r = setup.Call(panel, other, button, list);
        Assert.Equal(false, r[0]);
        Assert.Equal("Panel (LuaFramework.LuaBehaviour)", r[1]);

        System.Action<string> step = name => Run("steps." + name + "()");
        System.Func<string> calls = () => string.Join(",", ((LuaTable)Run("return calls")[0]).ToDictTable().Values);
        step("add");
        StandIn.Click(button);
        Assert.Equal("panel:true:7:x", calls());
        // After RemoveClick, and after a new AddClick followed by ClearClick, clicks must add
        // nothing, so calls still holds only the first entry.
        step("remove");
        StandIn.Click(button);
        step("add");
        step("clear");
        StandIn.Click(button);
        Assert.Equal("panel:true:7:x", calls());

        Run("calls = {}");
        // Execute runs first and then second. Once first is removed only second runs, and
        // SetEventDelegate then leaves first with 'c' as the only entry.
        step("delegates");
        EventDelegate.Execute(list);
        step("removeFirst");
        EventDelegate.Execute(list);
        step("set");
        EventDelegate.Execute(list);
        Assert.Equal("first:a,second:b,second:b,first:c", calls());
        step("removeAll");
        Assert.Empty(list);
    }

    [Fact]
    public void TweenPropertyTweensASliderAndIsReachableFromLua()
    {
        GameObject go = new GameObject("Slider");
        UISlider slider = go.AddComponent<UISlider>();
        TweenProperty tween = TweenProperty.BeginTween(go, "UISlider", new object[] { "value", 0, 1, 0.5f });
        int finished = 0;
        EventDelegate.Add(tween.onFinished, () => finished++);
        // Thirteen frames of 0.02 s are 0.26 s of the 0.5 s tween, so the value should be about
        // half way. A further second finishes it at exactly 1, with onFinished called once.
        StandIn.Frames(13);
        Assert.InRange(slider.value, 0.4f, 0.6f);
        StandIn.Run(1f);
        Assert.Equal(1f, slider.value);
        Assert.Equal(1, finished);

        // From Lua the arguments are passed one by one rather than as an array. Writing t.value
        // must put 0.3 on the slider at once, before any frame runs.
        LuaFunction begin = (LuaFunction)Run(@"return function(go)
            local t = TweenProperty.BeginTween(go, 'UISlider', 'value', 1, 0, 2)
            local read = { t.Property, t.From, t.To, t.Duration, t.Target }
            t.value = 0.3
            return read[1], read[2], read[3], read[4], read[5]
          end")[0];
        object[] r = begin.Call(go);
        Assert.Equal(new object[] { "value", 1.0, 0.0, 2.0, slider }, r);
        Assert.InRange(slider.value, 0.29f, 0.31f);
    }
}

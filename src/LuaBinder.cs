using LuaInterface;

public static class LuaBinder
{
    /// <summary>
    /// 注册导出给Lua的C#类
    /// </summary>
    public static void Bind(LuaState L)
    {
        Bow_LuaToCS_LuaToCSFunctionWrap.Register(L);
        LuaFramework_LuaBehaviourWrap.Register(L);
        TweenPropertyWrap.Register(L);
    }
}

using UnityEngine;

namespace LuaFramework
{
    public static class AppConst
    {
        public static string WebUrl = string.Empty;
        public static string ServerInfoUrl = string.Empty;

        public static Transform UIRoot;
        public static Camera UICamera;
        public static Camera GameCamera;
        public static Camera EffectCamera;
        public static MainCameraScale MainCameraScale;
        public static WorldCameraScale WorldCameraScale;
    }
}

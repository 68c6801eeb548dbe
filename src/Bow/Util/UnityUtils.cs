using System;
using LuaFramework;
using UnityEngine;

namespace Bow.Util
{
    public static class UnityUtils
    {
        /// <summary>
        /// 调用堆栈文本
        /// </summary>
        public static string GetStackTraceModelName()
        {
            return new System.Diagnostics.StackTrace(1, false).ToString();
        }

        /// <summary>
        /// 游戏相机下的世界坐标 -> UI相机下的世界坐标
        /// </summary>
        public static Vector3 WorldPosToNGUIPos(Vector3 pos)
        {
            Vector3 screen = AppConst.GameCamera.WorldToScreenPoint(pos);
            Vector3 ui = AppConst.UICamera.ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0));
            ui.z = 0;
            return ui;
        }

        /// <summary>
        /// 线段P1-P2落在矩形内的长度，完全在外时为0
        /// </summary>
        public static int GetLineLengthInRect(int P1x, int P1y, int P2x, int P2y, int rectX1, int rectX2, int rectY1, int rectY2)
        {
            double minX = Math.Min(rectX1, rectX2), maxX = Math.Max(rectX1, rectX2);
            double minY = Math.Min(rectY1, rectY2), maxY = Math.Max(rectY1, rectY2);
            double dx = P2x - P1x, dy = P2y - P1y;
            double t0 = 0, t1 = 1;
            double[] p = { -dx, dx, -dy, dy };
            double[] q = { P1x - minX, maxX - P1x, P1y - minY, maxY - P1y };
            for (int i = 0; i < 4; i++)
            {
                if (p[i] == 0)
                {
                    if (q[i] < 0)
                    {
                        return 0;
                    }
                    continue;
                }
                double t = q[i] / p[i];
                if (p[i] < 0)
                {
                    t0 = Math.Max(t0, t);
                }
                else
                {
                    t1 = Math.Min(t1, t);
                }
            }
            if (t0 > t1)
            {
                return 0;
            }
            return (int)Math.Round(Math.Sqrt(dx * dx + dy * dy) * (t1 - t0));
        }

        public static void UnityToAndroid(string func)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("UnityToAndroid", func);
        }
    }
}

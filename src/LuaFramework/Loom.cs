using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// 其他线程把要在主线程执行的操作排进队列，由此组件在之后的帧里执行
    /// </summary>
    public class Loom : MonoBehaviour
    {
        private static readonly List<Action> s_actions = new List<Action>();

        public static void QueueOnMainThread(Action action)
        {
            lock (s_actions)
            {
                s_actions.Add(action);
            }
        }

        void Update()
        {
            Action[] actions;
            lock (s_actions)
            {
                actions = s_actions.ToArray();
                s_actions.Clear();
            }
            foreach (Action action in actions)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}

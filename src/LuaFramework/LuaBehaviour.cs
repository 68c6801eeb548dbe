using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Lua界面的组件：点击和NGUI事件回调到Lua函数func(self, ...)
    /// </summary>
    public class LuaBehaviour : Base
    {
        private class LuaDelegate
        {
            public List<EventDelegate> List;
            public LuaFunction Func;
            public EventDelegate Delegate;
        }

        private Dictionary<GameObject, UIEventListener.VoidDelegate> m_clicks = new Dictionary<GameObject, UIEventListener.VoidDelegate>();
        private List<LuaDelegate> m_delegates = new List<LuaDelegate>();

        public void OnInit(AssetBundle bundle, string text)
        {
        }

        private static object[] Args(LuaTable self, object first, bool withFirst, object[] args)
        {
            List<object> list = new List<object> { self };
            if (withFirst)
            {
                list.Add(first);
            }
            if (args != null)
            {
                list.AddRange(args);
            }
            return list.ToArray();
        }

        public void AddClick(GameObject go, LuaTable self, LuaFunction func, object[] args)
        {
            RemoveClick(go);
            UIEventListener.VoidDelegate click = delegate (GameObject sender)
            {
                func.Call(Args(self, sender, true, args));
            };
            UIEventListener.Get(go).onClick += click;
            m_clicks.Add(go, click);
        }

        public void RemoveClick(GameObject go)
        {
            UIEventListener.VoidDelegate click;
            if (go != null && m_clicks.TryGetValue(go, out click))
            {
                UIEventListener.Get(go).onClick -= click;
                m_clicks.Remove(go);
            }
        }

        public void ClearClick()
        {
            foreach (GameObject go in new List<GameObject>(m_clicks.Keys))
            {
                RemoveClick(go);
            }
        }

        private EventDelegate Create(List<EventDelegate> list, LuaTable self, LuaFunction func, object[] args)
        {
            EventDelegate del = new EventDelegate(delegate
            {
                func.Call(Args(self, null, false, args));
            });
            m_delegates.Add(new LuaDelegate { List = list, Func = func, Delegate = del });
            return del;
        }

        public void AddEventDelegate(List<EventDelegate> list, LuaTable self, LuaFunction func, object[] args)
        {
            EventDelegate.Add(list, Create(list, self, func, args));
        }

        public void SetEventDelegate(List<EventDelegate> list, LuaTable self, LuaFunction func, object[] args)
        {
            m_delegates.RemoveAll(d => d.List == list);
            EventDelegate.Set(list, Create(list, self, func, args));
        }

        public void RemoveEventDelegate(List<EventDelegate> list)
        {
            list.Clear();
            m_delegates.RemoveAll(d => d.List == list);
        }

        public void RemoveEventDelegate(List<EventDelegate> list, LuaTable self, LuaFunction func)
        {
            foreach (LuaDelegate d in m_delegates.FindAll(d => d.List == list && d.Func.Equals(func)))
            {
                EventDelegate.Remove(list, d.Delegate);
                m_delegates.Remove(d);
            }
        }
    }
}

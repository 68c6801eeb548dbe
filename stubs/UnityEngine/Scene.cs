// Engine stand-in (UnityEngine): the scene registry and the frame loop that sends MonoBehaviour
// messages (Awake, Start, FixedUpdate, Update, OnGUI, OnDestroy), Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scene
    {
        internal class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due;
            public float Repeat;
        }

        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        internal static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        internal static readonly List<Event> s_events = new List<Event>();
        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        static float s_fixedAccumulator;

        internal static MethodInfo FindMethod(Type type, string name, params Type[] parameters)
        {
            string key = type.FullName + "::" + name + "(" + string.Join<Type>(",", parameters) + ")";
            MethodInfo m;
            if (s_methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
            }
            s_methods[key] = m;
            return m;
        }

        internal static void Send(Component target, string message, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), message, Array.ConvertAll(args, a => a.GetType()));
            if (m == null) return;
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Awake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.m_awoken || b.gameObject.m_isAsset) return;
            b.m_awoken = true;
            Send(b, "Awake");
        }

        internal static void AwakeTree(GameObject go)
        {
            if (go.m_isAsset || !go.activeInHierarchy) return;
            foreach (Component c in go.m_components.ToArray()) Awake(c);
            foreach (Transform t in go.transform.m_children.ToArray()) AwakeTree(t.gameObject);
        }

        static bool Runnable(MonoBehaviour b)
        {
            return !b.m_destroyed && b.m_awoken && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static GameObject Clone(GameObject original)
        {
            GameObject copy = CloneTree(original, null);
            copy.name = original.name + "(Clone)";
            AwakeTree(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent)
        {
            GameObject go = new GameObject(src.name, false);
            go.m_activeSelf = src.m_activeSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localEulerAngles = src.transform.localEulerAngles;
            foreach (Component c in src.m_components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                CopyFields(c, n);
                go.Attach(n);
            }
            foreach (Transform child in src.transform.m_children) CloneTree(child.gameObject, go.transform);
            return go;
        }

        /// <summary>Every value down to Component, the engine's own components included; the object
        /// links and a behaviour's run state stay the clone's.</summary>
        static void CopyFields(Component from, Component to)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    // Other reference-type fields, such as lists and arrays, are not copied, so
                    // the clone keeps whatever its constructor set; Unity's Instantiate copies
                    // serialized lists and arrays as well.
                    if (ft.IsValueType || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft)) f.SetValue(to, f.GetValue(from));
                }
            }
        }

        internal static void DestroyGameObject(GameObject go)
        {
            if (go.m_destroyed) return;
            foreach (Transform child in go.transform.m_children.ToArray()) DestroyGameObject(child.gameObject);
            foreach (Component c in go.m_components.ToArray())
            {
                if (!(c is Transform)) DestroyComponent(c);
            }
            if (go.transform.m_parent != null) go.transform.m_parent.m_children.Remove(go.transform);
            go.transform.m_parent = null;
            go.transform.m_destroyed = true;
            go.m_destroyed = true;
            s_objects.Remove(go);
        }

        internal static void DestroyComponent(Component c)
        {
            if (c.m_destroyed) return;
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && b.m_awoken) Send(b, "OnDestroy");
            c.m_destroyed = true;
            c.gameObject.m_components.Remove(c);
            if (b != null)
            {
                s_behaviours.Remove(b);
                s_invokes.RemoveAll(i => i.Owner == b);
                s_coroutines.RemoveAll(co => co.m_owner == b);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_invokes.Add(new InvokeEntry { Owner = owner, Method = method, Due = Time.time + time, Repeat = repeat });
        }

        /// <summary>Runs a coroutine until its next yield: null waits a frame, WaitForSeconds the
        /// time; a nested enumerator runs inside it.</summary>
        internal static void Step(Coroutine co)
        {
            co.m_lastFrame = Time.frameCount;
            while (co.m_stack.Count > 0 && !co.m_done)
            {
                IEnumerator top = co.m_stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.m_done = true;
                    return;
                }
                if (!more)
                {
                    co.m_stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    co.m_stack.Push((IEnumerator)current);
                    continue;
                }
                // Any yielded value other than null, an enumerator or WaitForSeconds only waits
                // one frame here, where Unity waits on what that instruction asks for, such as the
                // end of the frame or the next fixed step.
                if (current is WaitForSeconds) co.m_waitUntil = Time.time + ((WaitForSeconds)current).m_seconds;
                return;
            }
            co.m_done = true;
        }

        internal static void Frame(float dt)
        {
            Time.frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();

            MonoBehaviour[] all = s_behaviours.ToArray();
            foreach (MonoBehaviour b in all)
            {
                if (Runnable(b) && !b.m_started)
                {
                    b.m_started = true;
                    Send(b, "Start");
                }
            }
            s_fixedAccumulator += Time.deltaTime;
            while (s_fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                s_fixedAccumulator -= Time.fixedDeltaTime;
                foreach (MonoBehaviour b in s_behaviours.ToArray())
                {
                    if (Runnable(b) && b.m_started) Send(b, "FixedUpdate");
                }
            }
            foreach (MonoBehaviour b in s_behaviours.ToArray())
            {
                if (Runnable(b) && b.m_started) Send(b, "Update");
            }
            foreach (InvokeEntry i in s_invokes.ToArray())
            {
                while (s_invokes.Contains(i) && i.Due <= Time.time + 1e-5f && !i.Owner.m_destroyed)
                {
                    if (i.Repeat > 0) i.Due += i.Repeat;
                    else s_invokes.Remove(i);
                    Send(i.Owner, i.Method);
                }
            }
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                // A coroutine whose object is inactive is only skipped here and resumes once the
                // object is active again; Unity stops an object's coroutines when the object is
                // deactivated.
                if (co.m_done || co.m_lastFrame == Time.frameCount || !co.m_owner.gameObject.activeInHierarchy) continue;
                if (co.m_waitUntil > Time.time + 1e-5f) continue;
                Step(co);
            }
            s_coroutines.RemoveAll(co => co.m_done);
            Event[] events = s_events.ToArray();
            s_events.Clear();
            // OnGUI runs once per queued event and not at all in a frame with no queued event,
            // while Unity also calls it for its own layout and repaint events every frame.
            foreach (Event e in events)
            {
                Event.current = e;
                foreach (MonoBehaviour b in s_behaviours.ToArray())
                {
                    if (Runnable(b) && b.m_started) Send(b, "OnGUI");
                }
            }
            Event.current = null;
        }

        internal static void LoadLevel()
        {
            // Nothing is loaded in place of the removed roots, unlike a Unity level load.
            foreach (GameObject go in s_objects.ToArray())
            {
                if (go.transform.parent == null && !go.m_dontDestroy) DestroyGameObject(go);
            }
        }

        internal static void Clear()
        {
            foreach (MonoBehaviour b in s_behaviours.ToArray())
            {
                if (b.m_awoken && !b.m_destroyed) Send(b, "OnDestroy");
            }
            foreach (GameObject go in s_objects)
            {
                go.m_destroyed = true;
                foreach (Component c in go.m_components) c.m_destroyed = true;
            }
            s_objects.Clear();
            s_behaviours.Clear();
            s_invokes.Clear();
            s_coroutines.Clear();
            s_events.Clear();
            s_fixedAccumulator = 0;
        }
    }
}

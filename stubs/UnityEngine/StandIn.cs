// Engine stand-in (UnityEngine): the one control surface for the example, the tests and checks.
// It plays the engine's part: frames, touches, mouse, GUI events, clicks, presses and drags, the device log, reset.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class StandIn
    {
        /// <summary>Set by Application.Quit: the frame loop ends.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Every call the code made to the device ("class.method(args)").</summary>
        public static readonly List<string> DeviceCalls = new List<string>();

        internal static void Device(string className, string method, object[] args)
        {
            string call = className + "." + method + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())) + ")";
            lock (DeviceCalls) DeviceCalls.Add(call);
            Console.WriteLine("[device stand-in] " + call + ": nothing granted");
        }

        public static void Frame(float deltaTime = 0.02f) { Scene.Frame(deltaTime); }

        public static void Frames(int count, float deltaTime = 0.02f)
        {
            for (int i = 0; i < count; i++) Scene.Frame(deltaTime);
        }

        /// <summary>Frames until the seconds have passed, Quit was called or until() holds.</summary>
        public static void Run(float seconds, Func<bool> until = null, float deltaTime = 0.02f, bool realTime = false)
        {
            float end = Time.time + seconds;
            while (Time.time < end && !QuitRequested && (until == null || !until()))
            {
                Scene.Frame(deltaTime);
                if (realTime) System.Threading.Thread.Sleep((int)(deltaTime * 1000));
            }
        }

        public static void SetTouches(params Touch[] touches) { Input.s_touches = touches; }

        public static Touch Touch(int fingerId, float x, float y, TouchPhase phase)
        {
            return new Touch { fingerId = fingerId, position = new Vector2(x, y), phase = phase };
        }

        /// <summary>The left button from the next frame on, and the mouse position now.</summary>
        public static void SetMouse(bool held, Vector2 position)
        {
            Input.s_pendingHeld = held;
            Input.mousePosition = position;
        }

        public static void SetAxis(string axisName, float value) { Input.s_axes[axisName] = value; }

        /// <summary>Delivered to every OnGUI in the next frame.</summary>
        public static void QueueEvent(EventType type, Vector2 mousePosition)
        {
            Scene.s_events.Add(new Event { type = type, mousePosition = mousePosition });
        }

        public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }

        public static void SetPersistentDataPath(string path) { Application.persistentDataPath = path; }

        /// <summary>A click on the object: its components get the OnClick message.</summary>
        public static void Click(GameObject go) { SendAll(go, "OnClick"); }

        /// <summary>A press (true) or release (false) on the object: its components get OnPress(bool).</summary>
        public static void Press(GameObject go, bool pressed) { SendAll(go, "OnPress", pressed); }

        /// <summary>The pressed touch moves by delta (screen pixels): the object's components get OnDrag(Vector2).</summary>
        public static void Drag(GameObject go, Vector2 delta) { SendAll(go, "OnDrag", delta); }

        static void SendAll(GameObject go, string message, params object[] args)
        {
            foreach (Component c in go.m_components.ToArray()) Scene.Send(c, message, args);
        }

        public static string PlayedState(Animator animator) { return animator.m_state; }

        /// <summary>Destroys every object and clears time, input, events and the device log.</summary>
        public static void Reset()
        {
            Scene.Clear();
            Resources.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Time.frameCount = 0;
            Input.s_touches = new Touch[0];
            Input.s_held = Input.s_wasHeld = Input.s_pendingHeld = false;
            Input.s_axes.Clear();
            Input.mousePosition = Vector3.zero;
            Screen.SetResolution(1920, 1080, true);
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.targetFrameRate = -1;
            QuitRequested = false;
            lock (DeviceCalls) DeviceCalls.Clear();
        }
    }
}

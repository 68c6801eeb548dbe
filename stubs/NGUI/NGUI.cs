// NGUI stand-in: a small working replacement of the widget kit, called members only, global
// namespace. No rendering: sizes come from the values set (a character is half the font size wide).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour { }

public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Center }

    public int width = 100;
    public int height = 100;
    public Pivot pivot = Pivot.Center;
}

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center }
}

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ResizeFreely, ResizeHeight }

    public string text = "";
    public int fontSize = 20;
    public Overflow overflowMethod = Overflow.ShrinkContent;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;

    float CharWidth { get { return fontSize * 0.5f; } }

    List<string> Lines(string value, bool wrap)
    {
        List<string> lines = new List<string>();
        int perLine = Math.Max(1, (int)(width / CharWidth));
        foreach (string line in (value ?? "").Split('\n'))
        {
            if (!wrap || line.Length <= perLine) { lines.Add(line); continue; }
            for (int i = 0; i < line.Length; i += perLine) lines.Add(line.Substring(i, Math.Min(perLine, line.Length - i)));
        }
        return lines;
    }

    public Vector2 printedSize
    {
        get
        {
            List<string> lines = Lines(text, overflowMethod != Overflow.ResizeFreely);
            int longest = 0;
            foreach (string l in lines) longest = Math.Max(longest, l.Length);
            return new Vector2(longest * CharWidth, lines.Count * fontSize);
        }
    }

    /// <summary>Wraps text to the width; false when it does not fit in the height, with the part
    /// that fits in final.</summary>
    public bool Wrap(string text, out string final, int height)
    {
        List<string> lines = Lines(text, true);
        int maxLines = height / fontSize;
        if (lines.Count <= maxLines)
        {
            final = string.Join("\n", lines);
            return true;
        }
        final = string.Join("\n", lines.GetRange(0, Math.Max(0, maxLines)));
        return false;
    }
}

public class UISprite : UIWidget { }

public class UITexture : UIWidget
{
    Material m_material;
    public Material material
    {
        // NGUI's UITexture gives null here until a material is assigned. This getter instead makes
        // one on first read, named after the object, and keeps it.
        get { return m_material ?? (m_material = new Material { name = name }); }
    }
}

public class UISlider : UIWidgetContainer
{
    float m_value;
    public float value
    {
        get { return m_value; }
        // Clamps to 0..1 as NGUI does, but no onChange delegates run and nothing is redrawn.
        set { m_value = Mathf.Clamp01(value); }
    }
}

public class UIPanel : MonoBehaviour
{
    public int depth;
    /// <summary>Centre x, y and size z, w; a zero size means no clipping (the whole screen).</summary>
    public Vector4 baseClipRegion;

    public Vector2 GetViewSize()
    {
        if (baseClipRegion.z > 0 && baseClipRegion.w > 0) return new Vector2(baseClipRegion.z, baseClipRegion.w);
        return new Vector2(Screen.width, Screen.height);
    }
}

public class UIGrid : UIWidgetContainer
{
    public float cellWidth = 200f;
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical }
    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public OnDragNotification onDragFinished;
    public OnDragNotification onMomentumMove;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    /// <summary>Size of the child widgets' bounds, relative to this object.</summary>
    Vector2 ContentSize()
    {
        float minX = float.MaxValue, maxX = float.MinValue, minY = float.MaxValue, maxY = float.MinValue;
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
        {
            Vector3 p = w.transform.position - transform.position;
            minX = Math.Min(minX, p.x - w.width / 2f); maxX = Math.Max(maxX, p.x + w.width / 2f);
            minY = Math.Min(minY, p.y - w.height / 2f); maxY = Math.Max(maxY, p.y + w.height / 2f);
        }
        return minX > maxX ? Vector2.zero : new Vector2(maxX - minX, maxY - minY);
    }

    public bool shouldMoveHorizontally { get { return ContentSize().x > panel.GetViewSize().x; } }
    public bool shouldMoveVertically { get { return ContentSize().y > panel.GetViewSize().y; } }

    bool m_pressed, m_draggedThisFrame;
    Vector3 m_momentum = Vector3.zero;

    /// <summary>A press stops a spring and a glide; the release ends the drag.</summary>
    void OnPress(bool pressed)
    {
        m_pressed = pressed;
        // Release only calls onDragFinished. NGUI's UIScrollView also springs the content back
        // inside the panel when restrictWithinPanel is set, which does not happen here.
        if (pressed)
        {
            m_momentum = Vector3.zero;
            SpringPanel spring = GetComponent<SpringPanel>();
            if (spring != null) spring.enabled = false;
        }
        else if (onDragFinished != null) onDragFinished();
    }

    /// <summary>The content follows the drag along its movement axis.</summary>
    void OnDrag(Vector2 delta)
    {
        if (!m_pressed) return;
        m_momentum = movement == Movement.Horizontal ? new Vector3(delta.x, 0, 0) : new Vector3(0, delta.y, 0);
        transform.localPosition = transform.localPosition + m_momentum;
        m_draggedThisFrame = true;
    }

    /// <summary>Held still, the content stops; let go while moving, it glides on, slowing each frame.</summary>
    void Update()
    {
        if (m_pressed)
        {
            if (!m_draggedThisFrame) m_momentum = Vector3.zero;
            m_draggedThisFrame = false;
        }
        else if (m_momentum.sqrMagnitude > 0.01f)
        {
            m_momentum = m_momentum * 0.9f;
            transform.localPosition = transform.localPosition + m_momentum;
            if (onMomentumMove != null) onMomentumMove();
        }
    }
}

/// <summary>Moves the object's localPosition toward the target each frame, faster with strength.</summary>
public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        Vector3 before = transform.localPosition;
        // NGUI's SpringPanel also moves the panel's clip offset along with the position and calls
        // onFinished on arrival. Here only localPosition moves and nothing is notified.
        float t = 1f - (float)Math.Exp(-strength * Time.deltaTime);
        Vector3 after = before + (target - before) * t;
        if ((target - after).sqrMagnitude < 0.0001f)
        {
            after = target;
            enabled = false;
        }
        transform.localPosition = after;
    }
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback m_callback;

    public EventDelegate(Callback call) { m_callback = call; }

    public void Execute()
    {
        if (m_callback != null) m_callback();
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray())
        {
            if (d != null) d.Execute();
        }
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        EventDelegate d = new EventDelegate(callback);
        Set(list, d);
        return d;
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        list.Clear();
        list.Add(del);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate found = list.Find(d => d.m_callback == callback);
        if (found != null) return found;
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate del)
    {
        if (!list.Contains(del)) list.Add(del);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        EventDelegate found = list == null ? null : list.Find(d => d.m_callback == callback);
        return found != null && list.Remove(found);
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate del) { return list != null && list.Remove(del); }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }
}

public class UICamera : MonoBehaviour
{
    public static Camera currentCamera;
    /// <summary>Nothing is drawn here, so no touch is over a widget unless this is set.</summary>
    public static bool isOverUI { get; set; }
}

/// <summary>Samples OnUpdate(factor, isFinished) each frame over duration, then disables itself and
/// runs onFinished.</summary>
public abstract class UITweener : UIWidgetContainer
{
    public float duration = 1f;
    public float tweenFactor;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    protected virtual void Update()
    {
        // Always linear, played once and driven by the scaled Time.deltaTime. NGUI's UITweener
        // also has a delay, Loop and PingPong styles and an animation curve, and by default it
        // ignores timeScale.
        tweenFactor += duration > 0f ? Time.deltaTime / duration : 1f;
        if (tweenFactor >= 1f)
        {
            tweenFactor = 1f;
            Sample(1f, true);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else
        {
            Sample(tweenFactor, false);
        }
    }

    public void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
        comp.duration = duration;
        comp.tweenFactor = 0f;
        comp.enabled = true;
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

public static class NGUITools
{
    public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }
    public static bool GetActive(Behaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }
}

using System.Collections.Generic;
using UnityEngine;

// This script, when attached to a panel, will arrange its children in a circle.
// For a dynamic table of anything, see UITable instead.

[AddComponentMenu("NGUI/Interaction/RoundTable")]
public class RoundTable : UIWidgetContainer
{
    public delegate void OnReposition();

    /// <summary>
    /// Callback triggered when the table calls the Reposition function.
    /// </summary>

    public OnReposition onReposition;

    /// <summary>
    /// x uses a_radius and y uses b_radius. Equal values give a circle, unequal values an ellipse.
    /// </summary>
    public float a_radius = 10;
    public float b_radius = 10;

    /// <summary>
    /// The arc, in degrees, that children spread over. It is capped at 360 on every layout.
    /// </summary>
    public float maxAngle;
    public float startAngle = 0;                   // Starting angle. Up = 0, Right = 90, Down = 180, Left = 270.

    protected bool mReposition = false;
    protected UIPanel mPanel;
    protected bool mInitDone = false;

    /// <summary>
    /// If you want to reposition the table next Update you will need to set repositionNow flag to true.
    /// </summary>
    public bool repositionNow
    {
        // Setting false does nothing. Setting true re-enables the component, so Update lays out
        // once and disables it again.
        set
        {
            if (value)
            {
                mReposition = true;
                enabled = true;
            }
        }
    }


    /// <summary>
    /// Helper function to return a list of all child objects.
    /// </summary>
    public List<Transform> GetChildList()
    {
        Transform t = transform;
        List<Transform> list = new List<Transform>();

        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            // Only active children are laid out. Inactive ones keep their positions.
            if (child && NGUITools.GetActive(child.gameObject)) list.Add(child);
        }
        return list;
    }

    /// <summary>
    /// Search through the child list and remove the specified child.
    /// </summary>
    public bool RemoveChild(Transform t)
    {
        List<Transform> list = GetChildList();
        
        // The remaining children are laid out, but t itself is neither moved nor detached. The
        // next Reposition includes it again while it is still an active child.
        if ( list.Remove(t))
        {
            ResetPosition(list);
            
            return true;
        }
        return false;
    }

    /// <summary>
    /// Initialization.
    /// </summary>
    protected virtual void Init()
    {
        mInitDone = true;
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
    }

    /// <summary>
    /// Callback thet sets up the initial positions.
    /// </summary>
    protected virtual void Start()
    {
        if (!mInitDone) Init();
        Reposition();
        // Layout runs once at start. After that, Update only runs when re-enabled.
        enabled = false;
    }

    /// <summary>
    /// Keep listening to the reposition call.
    /// </summary>
    protected virtual void Update()
    {
        Reposition();
        enabled = false;
    }

    /// <summary>
    /// Reposition the children around the circle.
    /// </summary>
    [ContextMenu("Execute")]
    public virtual void Reposition()
    {
        // Init runs only in play mode on an active object. Layout from OnValidate in the editor
        // skips the panel lookup.
        if (Application.isPlaying && !mInitDone && NGUITools.GetActive(gameObject))
            Init();

        List<Transform> list = GetChildList();
        ResetPosition(list);

        if (onReposition != null) onReposition();
    }

    /// <summary>
    /// Unity3.5 doesn't support [ContextMenu].
    /// </summary>
    void OnValidate() { if (!Application.isPlaying && NGUITools.GetActive(this)) Reposition(); }

    /// <summary>
    /// Recalculate the position of all child elements.
    /// </summary>
    protected virtual void ResetPosition(List<Transform> list)
    {
        mReposition = false;
        maxAngle = Mathf.Min(maxAngle, 360);
        // With no children nothing moves. A single child sits exactly at startAngle.
        if (list.Count < 1) { return; }

        if (list.Count == 1) 
        {
            Transform t0 = list[0];

            // Only x and y change; each child keeps its z.
            Vector3 position = t0.localPosition;
            float _z = position.z;
            // With x from cos and y from sin, angle 0 lies on +x, and angles grow toward +y.
            float _x = Mathf.Cos(startAngle * Mathf.Deg2Rad) * a_radius;
            float _y = Mathf.Sin(startAngle * Mathf.Deg2Rad) * b_radius;

            position = new Vector3( _x , _y , _z );
            t0.localPosition = position;

            return; 
        }

        // A full circle divides by the count so the first and last children do not overlap. A
        // partial arc divides by count - 1 so both ends are used. E.g. 90 degrees with 4 children
        // gives a 30-degree step. maxAngle 0 stacks every child at one point.
        float degreeDelta = maxAngle / ( maxAngle == 360 ? list.Count : (list.Count - 1));
        // The arc is centred on startAngle, e.g. start 0 and 90 degrees give angles -45, -15, 15,
        // 45.
        float z = startAngle - maxAngle /2;

        for (int i = 0, l = list.Count; i < l; ++i)
        {
            Transform t = list[i];

            Vector3 position = t.localPosition;
            float _z = position.z;
            float _x = Mathf.Cos(z * Mathf.Deg2Rad) * a_radius;
            float _y = Mathf.Sin(z * Mathf.Deg2Rad) * b_radius;

            position = new Vector3( _x , _y , _z );

            z += degreeDelta;

            t.localPosition = position;
        }
    }
}

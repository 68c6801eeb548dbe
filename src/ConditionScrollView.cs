/*
 * Springs an NGUI scroll view back to where it started when its content does not need scrolling
 * along its movement axis. Start caches the scroll view, hooks its drag-finished and momentum
 * events, and records the starting local position and view size. ResetStartPos records the
 * position again for later returns. Each handler acts only for vertical or horizontal movement,
 * and only when the matching shouldMove flag is false.
 */
using UnityEngine;

/// <summary>
/// 控制ScrollView在拖动松开后的回弹
/// </summary>
public class ConditionScrollView : MonoBehaviour
{
    UIScrollView sc;

    Vector3 constraint = Vector3.zero, offset = Vector3.zero, startPos;

    Vector2 size;

    void Start()
    {
        sc = gameObject.transform.GetComponent<UIScrollView>();

        // Hooking both events means a flick that keeps moving under momentum also springs back,
        // not only the release of a drag.
        sc.onDragFinished += DragFinished;
        sc.onMomentumMove += MomentumMove;

        startPos = sc.gameObject.transform.localPosition;
        size = sc.panel.GetViewSize();
    }

    /// <summary>
    /// 重置回弹位置点
    /// </summary>
    public void ResetStartPos()
    {
        if (sc != null)
        {
            startPos = sc.gameObject.transform.localPosition;
        }
    }

    private void StoppedMoving()
    {
        float extraRight = offset.x + size.x;

        if (sc.movement == UIScrollView.Movement.Vertical)
        {
            if (!sc.shouldMoveVertically)
            {
                offset = Vector3.zero;
                // Begin starts the spring with strength 13, and the value set right after replaces
                // it with 8.
                SpringPanel.Begin(sc.gameObject, startPos, 13f).strength = 8f;
            }
        }
        else if (sc.movement == UIScrollView.Movement.Horizontal)
        {

            if (!sc.shouldMoveHorizontally)
            {
                offset = Vector3.zero;
                SpringPanel.Begin(sc.gameObject, startPos, 13f).strength = 8f;
            }
        }
    }

    /// <summary>
    /// Unrestricted or custom movement types fall through both branches, and nothing happens.
    /// </summary>
    private void MomentumMove()
    {
        if (sc.movement == UIScrollView.Movement.Vertical)
        {
            if (!sc.shouldMoveVertically)
            {
                SpringPanel.Begin(sc.gameObject, startPos, 13f).strength = 8f;
            }
        }
        else if (sc.movement == UIScrollView.Movement.Horizontal)
        {
            if (!sc.shouldMoveHorizontally)
            {
                SpringPanel.Begin(sc.gameObject, startPos, 13f).strength = 8f;
            }
        }
    }

    private void DragFinished()
    {
        if (sc.movement == UIScrollView.Movement.Vertical)
        {
            if (!sc.shouldMoveVertically)
            {
                SpringPanel.Begin(sc.gameObject, startPos, 13f).strength = 8f;
            }
        }
        else if (sc.movement == UIScrollView.Movement.Horizontal)
        {
            if (!sc.shouldMoveHorizontally)
            {
                SpringPanel.Begin(sc.gameObject, startPos, 13f).strength = 8f;
            }
        }
    }
}

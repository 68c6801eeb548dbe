/*
 * Cloud transition overlay that survives scene loads. Play fetches the Animator and plays the
 * state whose name matches the tag. An Open tag plays the animation and deactivates the object one
 * second later through a coroutine Task, while any other tag first reactivates the object so the
 * closing animation is visible.
 */
using System.Collections;
using UnityEngine;
using LuaFramework;
using Bow.Network;

public class SwitchCloudScript : MonoBehaviour
{
    private Animator m_animator;
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// 播放
    /// </summary>
    /// <param name="tag">tag为Open为打开云，否则为合闭云</param>
    internal void Play(CloudTag tag)
    {
        m_animator = transform.GetComponent<Animator>();
        if (tag == CloudTag.Open)
        {
            Task t = new Task(HideCloudTask(tag), true);
        }
        else
        {
            gameObject.SetActive(true);
        }
        // The state name comes from the enum member's name, so each CloudTag value has to match an
        // Animator state.
        m_animator.Play(tag.ToString());
    }

    IEnumerator HideCloudTask(CloudTag tag)
    {
        yield return new WaitForSeconds(1);
        gameObject.SetActive(false);
    }

    void Update()
    {

    }
}

/*
 * Fades the alpha of every SpriteRenderer in FadeTargets in fixed-update steps, with white as the
 * colour. FadeIn ramps alpha from 0 to 1 over time*50 steps. FixedUpdate then switches to fading
 * out and schedules FadeOut 2 s later, which ramps alpha back down over the same number of steps.
 * FadeTargets must be assigned before FadeIn.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Bow.Util
{
    public class FadeMovieScript:MonoBehaviour
    {
        public Dictionary<int, SpriteRenderer> FadeTargets;

        private int m_sumFrame;
        private float m_change;
        private float m_curAlpha;
        private int m_type;
        private float m_time;

        /// <summary>
        /// Starts disabled so FixedUpdate does nothing until FadeIn enables it.
        /// </summary>
        private void Awake()
        {
            this.enabled = false;
        }
        //淡入淡出效果
        public void FadeIn(float time)
        {
            CancelInvoke("FadeOut");
            m_time = time;
            // The step count assumes 50 fixed updates per second. For example, time 2 gives 100
            // steps of 0.01 each.
            m_sumFrame = (int)(time * 50);
            m_change = 1.0f / (time* 50);
            m_type = 1;
            m_curAlpha = 0f;
            this.enabled = true;
            Debug.Log("当前时间1111 " + Time.time);
        }
        private void FadeOut()
        {
            m_sumFrame = (int)(m_time*50);
            m_change = 1.0f / (m_time *50);
            m_curAlpha = 1f;
        }
        /// <summary>
        /// Each step moves alpha by one increment in the direction set by m_type and applies it to
        /// every target. With m_sumFrame at 0, only the end of the fade-in schedules the fade-out;
        /// after that the component stays enabled but idle.
        /// </summary>
        private void FixedUpdate()
        {
            if (m_sumFrame > 0)
            {
                m_sumFrame--;
                if (m_type == 1)
                {
                    m_curAlpha += m_change;
                }
                else if (m_type == 2)
                {
                    m_curAlpha -= m_change;
                }
                foreach (SpriteRenderer render in FadeTargets.Values)
                {
                    render.color = new Color(1, 1, 1, m_curAlpha);
                }
            }
            else
            {
                if (m_type == 1)
                {
                    m_type = 2;
                    Debug.Log("当前时间22222 " + Time.time);
                    Invoke("FadeOut",2.0f);
                }
            }
        }
    }
}

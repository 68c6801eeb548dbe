/*
 * Counts a whole-second total down on a label. SetTotalTime starts a one-second repeating tick
 * unless one is already running. Each tick decrements the total, runs PerCallBack and formats the
 * remaining time by m_timeType. When the total reaches zero, the next tick stops the repeat and
 * writes the zero text for the chosen format.
 */
using UnityEngine;

namespace Bow.Util
{
    public class CountDownScript : MonoBehaviour
    {
        public UILabel m_timeLabel;//通过这个label显示时间的变化
        public TimeType m_timeType;//显示时间格式的类型，是小时，分钟，还是秒，分钟跟秒表示成：00:00，小时：分钟：秒表示成：00:00:00
        public bool isInit;//是否已经初始化定时器了

        /// <summary>
        /// Runs after each decrement, but not on the tick that finds the total already at zero.
        /// </summary>
        public EventDelegate.Callback PerCallBack;
        private int m_totalTime = 0;

        public int TotalTime
        {
            get { return m_totalTime; }
            set { m_totalTime = value; }
        }
        // Use this for initialization
        void Start()
        {

        }
        /// <summary>
        /// 设置totalTime
        /// </summary>
        /// <param name="isReset">等于true的时候需要马上重置totalTime为传入的time的值,如果传入的是false传入的time的值只有在定时器没有被初始化的时候才重置totalTime</param>
        internal void SetTotalTime(int time, bool isReset)
        {
            if (isReset)
            {
                m_totalTime = time;
            }
            else
            {
                if (!isInit)
                {
                    m_totalTime = time;
                }
            }
            // A call while not ticking starts ticking, once per second after a 1 s delay. Calls
            // while ticking never add a second repeat.
            if (!isInit)
            {
                isInit = true;
                InvokeRepeating("StartCountDown", 1, 1);
            }
        }

        /// <summary>
        /// Decrements before showing, so the label shows the time left. For example, a total of 3
        /// shows 2, 1 and 0 at 1 s, 2 s and 3 s. The tick at 4 s finds 0, stops the countdown and
        /// writes the zero text.
        /// </summary>
        void StartCountDown()
        {
            if (m_totalTime > 0)
            {
                --m_totalTime;
                if (PerCallBack != null)
                {
                    PerCallBack();
                }
                if (m_timeType == TimeType.Seconds)
                {
                    m_timeLabel.text = m_totalTime.ToString();
                }
                else if (m_timeType == TimeType.MiniteSeconds)
                {
                    m_timeLabel.text = TimeHelper.TransferTimeMinuteSecond(m_totalTime);
                }
                else if (m_timeType == TimeType.HourMiniteSeconds)
                {
                    m_timeLabel.text = TimeHelper.TransferTimeHourMinuteSecond(m_totalTime);
                }
            }
            else
            {
                // StopTotalTime clears isInit, so a later SetTotalTime starts ticking again.
                StopTotalTime();
                if (m_timeType == TimeType.Seconds)
                {
                    m_timeLabel.text = "0";
                }
                else if (m_timeType == TimeType.MiniteSeconds)
                {
                    m_timeLabel.text = "00:00";
                }
                else if (m_timeType == TimeType.HourMiniteSeconds)
                {
                    m_timeLabel.text = "00:00:00";
                }
            }
        }
        /// <summary>
        /// 停止倒计时
        /// </summary>
        internal void StopTotalTime()
        {
            CancelInvoke("StartCountDown");
            isInit = false;
        }


    }

}

using Bow.Network;
using UnityEngine;

namespace LuaFramework
{
    public enum CloudTag
    {
        Open,
        Close,
    }

    public class MouseClick : MonoBehaviour
    {
    }

    /// <summary>
    /// 把每条错误和异常日志发给主服务器
    /// </summary>
    public class OutLog : MonoBehaviour
    {
        private bool m_sending;

        void Awake()
        {
            Application.logMessageReceived += HandleLog;
        }

        void OnDestroy()
        {
            Application.logMessageReceived -= HandleLog;
        }

        private void HandleLog(string condition, string stackTrace, LogType type)
        {
            if ((type == LogType.Error || type == LogType.Exception) && !m_sending)
            {
                m_sending = true;
                try
                {
                    SocketManager.Instance.Out.SendGameLogPkg(condition + "\n" + stackTrace);
                }
                finally
                {
                    m_sending = false;
                }
            }
        }
    }
}

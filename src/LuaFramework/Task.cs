/*
 * Runs an IEnumerator as a coroutine on one shared, hidden MonoBehaviour, so code that is not a
 * component can start and stop coroutines. The runner GameObject is created by the first Start and
 * survives scene loads. Run wraps the routine so that m_running drops back to false when the
 * routine ends, and Start does nothing while the task is still running.
 */
using System.Collections;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// 协程任务，运行在第一次使用时创建的组件上
    /// </summary>
    public class Task
    {
        private class TaskRunner : MonoBehaviour
        {
        }

        private static TaskRunner s_runner;
        private IEnumerator m_routine;
        private Coroutine m_coroutine;
        private bool m_running;

        public Task(IEnumerator routine, bool autoStart = true)
        {
            m_routine = routine;
            if (autoStart)
            {
                Start();
            }
        }

        public void Start()
        {
            if (m_running)
            {
                return;
            }
            m_running = true;
            m_coroutine = Runner.StartCoroutine(Run());
        }

        public void Stop()
        {
            m_running = false;
            // With no runner, no task has ever started, so there is no coroutine to stop.
            if (s_runner != null && m_coroutine != null)
            {
                s_runner.StopCoroutine(m_coroutine);
            }
            m_coroutine = null;
        }

        private IEnumerator Run()
        {
            yield return m_routine;
            m_running = false;
        }

        private static TaskRunner Runner
        {
            get
            {
                if (s_runner == null)
                {
                    GameObject go = new GameObject("TaskManager");
                    Object.DontDestroyOnLoad(go);
                    s_runner = go.AddComponent<TaskRunner>();
                }
                return s_runner;
            }
        }
    }
}

/*
 * Lazily created singleton that tracks two lists of UI controllers, views and scenes, and caches
 * one controller per concrete type. The lists exist only after Init has run, so Init must be
 * called before any Show, Hide or Remove method. Controllers come from GetController, reached
 * through properties such as LoadingView and AlertView. ShowView and ShowScene hide the other
 * members of their list before showing. RemoveView and RemoveScene release the controller and also
 * drop it from the type cache, so the next property access builds a new instance.
 */
using Bow.UI.Interface;
using System;
using System.Collections.Generic;


namespace Bow.UI
{
    /// <summary>
    /// 管理的第一入口类
    /// </summary>
    public class GUIManager
    {
        /// <summary>
        /// Controllers shown through ShowView, kept in the order they were first added; a
        /// controller appears at most once.
        /// </summary>
        private List<IUIController> m_viewList;
        /// <summary>
        /// Controllers shown through ShowScene; the last entry is treated as the one to reveal when
        /// another scene is hidden.
        /// </summary>
        private List<IUIController> m_sceneList;
        private static GUIManager _instance;
        private GUIManager() { }

        /// <summary>
        /// One controller per concrete type; an entry stays until RemoveController drops it.
        /// </summary>
        private Dictionary<Type, IUIController> _controllers = new Dictionary<Type, IUIController>();

        public LoadingController LoadingView
        {
            get { return GetController<LoadingController>(); }
        }
        public AlertController AlertView
        {
            get { return GetController<AlertController>(); }
        }

        /// <summary>
        /// 初始化所有视图
        /// </summary>
        private void InitAllController()
        {
            m_viewList = new List<IUIController>();
            m_sceneList = new List<IUIController>();
        }

        /// <summary>
        /// Every listed view is hidden first, including the given control if it is already listed,
        /// and then the given control is shown. Only it ends up visible among the tracked views.
        /// </summary>
        internal void ShowView(IUIController control)
        {
            for (int i = 0; i < m_viewList.Count; i++)
            {
                m_viewList[i].Hide();
            }
            if (!m_viewList.Contains(control))
            {
                m_viewList.Add(control);
            }
            control.Show();
        }
        /// <summary>
        /// A control not in the list is neither hidden nor changed.
        /// </summary>
        internal void HideView(IUIController control)
        {
            for (int i = 0; i < m_viewList.Count; i++)
            {
                if (m_viewList[i] == control)
                {
                    control.Hide();
                    m_viewList.Remove(control);
                    break;
                }
            }
        }
        /// <summary>
        /// Release discards the controller's view, and RemoveController drops the cached instance,
        /// so the next property getter returns a new one.
        /// </summary>
        internal void RemoveView(IUIController control)
        {
            for (int i = 0; i < m_viewList.Count; i++)
            {
                if (m_viewList[i] == control)
                {
                    control.Release();
                    m_viewList.Remove(control);
                    RemoveController(control);
                    break;
                }
            }
        }

        internal void ShowScene(IUIController control)
        {
            for (int i = 0; i < m_sceneList.Count; i++)
            {
                m_sceneList[i].Hide();
            }
            if (!m_sceneList.Contains(control))
            {
                m_sceneList.Add(control);
            }
            control.Show();
        }
        /// <summary>
        /// Hiding a scene reveals the most recently added remaining one, so scenes behave like a
        /// stack. For example, show A then B; HideScene(B) shows A again.
        /// </summary>
        internal void HideScene(IUIController control)
        {
            for (int i = 0; i < m_sceneList.Count; i++)
            {
                if (m_sceneList[i] == control)
                {
                    control.Hide();
                    m_sceneList.Remove(control);
                    break;
                }
            }
            if (m_sceneList.Count > 0)
            {
                m_sceneList[m_sceneList.Count - 1].Show();
            }
        }
        internal void RemoveScene(IUIController control)
        {
            for (int i = 0; i < m_sceneList.Count; i++)
            {
                if (m_sceneList[i] == control)
                {
                    control.Release();
                    m_sceneList.Remove(control);
                    RemoveController(control);
                    break;
                }
            }
        }

        /// <summary>
        /// Looks the controller up by type and creates it with the parameterless constructor on a
        /// miss. The instance is created but not loaded or shown.
        /// </summary>
        private T GetController<T>() where T : IUIController , new()
        {
            Type type = typeof(T);
            IUIController controller=null;
            if (!_controllers.TryGetValue(type, out controller))
            {                
                controller = new T();

                _controllers.Add(type, controller);
            }
            return (T)controller;
        }

        /// <summary>
        /// The loop must stop right after Remove, because changing the dictionary while enumerating
        /// it makes the next step of the foreach throw.
        /// </summary>
        private void RemoveController(IUIController control)
        {
            foreach(KeyValuePair<Type,IUIController> pair in _controllers)
            {
                if(pair.Value==control)
                {
                    _controllers.Remove(pair.Key);
                    break;
                }
            }
        }
        internal void Init()
        {
            InitAllController();
        }

        /// <summary>
        /// Created on first access; Init is not called here.
        /// </summary>
        public static GUIManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GUIManager();
                }
                return GUIManager._instance;
            }
        }
    }
}

using System.Collections.Generic;

namespace LuaFramework
{
    /// <summary>
    /// 按名字取管理器，第一次取时创建
    /// </summary>
    public class AppFacade
    {
        private static AppFacade _instance;
        private Dictionary<string, object> m_managers = new Dictionary<string, object>();

        public static AppFacade Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AppFacade();
                }
                return _instance;
            }
        }

        public T GetManager<T>(string typeName) where T : class, new()
        {
            object manager;
            if (!m_managers.TryGetValue(typeName, out manager))
            {
                manager = new T();
                m_managers.Add(typeName, manager);
            }
            return manager as T;
        }
    }
}

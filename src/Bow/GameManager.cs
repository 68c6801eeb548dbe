using Bow.Data;

namespace Bow
{
    public class GameInfo
    {
        /// <summary>
        /// 当前（或将要进入的）场景，由LuaToCSFunction.LoadLevel设置
        /// </summary>
        public SceneType SceneType;
    }

    public class GameManager
    {
        private static GameManager _instance;
        private GameInfo m_gameInfo = new GameInfo();

        public GameInfo GameInfo
        {
            get { return m_gameInfo; }
        }

        public static GameManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameManager();
                }
                return _instance;
            }
        }
    }
}

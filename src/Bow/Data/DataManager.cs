using System.Collections.Generic;
using UnityEngine;

namespace Bow.Data
{
    /// <summary>
    /// 语言表：Resources/Language.txt，每行“键<TAB>文本”
    /// </summary>
    public class DataManager
    {
        private static DataManager _instance;
        private Dictionary<string, string> m_language;

        public static DataManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DataManager();
                }
                return _instance;
            }
        }

        public string GetLanguageByKey(string key)
        {
            if (m_language == null)
            {
                m_language = new Dictionary<string, string>();
                TextAsset asset = Resources.Load<TextAsset>("Language");
                foreach (string line in asset.text.Split('\n'))
                {
                    string[] pair = line.TrimEnd('\r').Split('\t');
                    if (pair.Length == 2)
                    {
                        m_language[pair[0]] = pair[1];
                    }
                }
            }
            string text;
            return m_language.TryGetValue(key, out text) ? text : key;
        }
    }
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// 预制的对象池：放回的实例按名字复用；不是Local且DataPath下有“名字.unity3d”时从AssetBundle加载
    /// </summary>
    public class ObjectPoolManager
    {
        private static ObjectPoolManager _instance;
        private Dictionary<string, List<GameObject>> m_pool = new Dictionary<string, List<GameObject>>();
        private Dictionary<GameObject, string> m_names = new Dictionary<GameObject, string>();
        private Dictionary<GameObject, string> m_bundleOf = new Dictionary<GameObject, string>();
        private Dictionary<string, AssetBundle> m_bundles = new Dictionary<string, AssetBundle>();
        private Dictionary<string, List<string>> m_dependencies = new Dictionary<string, List<string>>();

        public static ObjectPoolManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ObjectPoolManager();
                }
                return _instance;
            }
        }

        private static string LastSegment(string name)
        {
            return name.Split('/').Last();
        }

        private AssetBundle LoadBundle(string bundleName)
        {
            AssetBundle bundle;
            if (m_bundles.TryGetValue(bundleName, out bundle) && bundle)
            {
                return bundle;
            }
            List<string> dependencies;
            if (m_dependencies.TryGetValue(bundleName, out dependencies))
            {
                foreach (string dependency in dependencies)
                {
                    LoadBundle(dependency);
                }
            }
            bundle = AssetBundle.LoadFromFile(Util.DataPath + bundleName + ".unity3d");
            if (bundle != null)
            {
                m_bundles[bundleName] = bundle;
            }
            return bundle;
        }

        private GameObject LoadPrefab(string name, bool isLocal, out string bundleName)
        {
            bundleName = null;
            string last = LastSegment(name);
            if (!isLocal && File.Exists(Util.DataPath + last + ".unity3d"))
            {
                bundleName = last;
                return LoadBundle(last).LoadAsset<GameObject>(last);
            }
            return Resources.Load<GameObject>(name);
        }

        public void PreLoadObject(string name, bool isLocal)
        {
            string bundleName;
            LoadPrefab(name, isLocal, out bundleName);
        }

        public GameObject LoadObjectByName(string name, Transform parent, bool isLocal)
        {
            List<GameObject> free;
            if (m_pool.TryGetValue(name, out free))
            {
                free.RemoveAll(go => go == null);
                if (free.Count > 0)
                {
                    GameObject pooled = free[free.Count - 1];
                    free.RemoveAt(free.Count - 1);
                    pooled.transform.SetParent(parent, false);
                    pooled.SetActive(true);
                    return pooled;
                }
            }
            string bundleName;
            GameObject prefab = LoadPrefab(name, isLocal, out bundleName);
            if (prefab == null)
            {
                Debug.LogError("prefab not found: " + name);
                return null;
            }
            GameObject obj = Object.Instantiate(prefab) as GameObject;
            obj.transform.SetParent(parent, false);
            m_names[obj] = name;
            if (bundleName != null)
            {
                m_bundleOf[obj] = bundleName;
            }
            return obj;
        }

        /// <summary>
        /// 隐藏并放回池中等待复用
        /// </summary>
        public void PoolDestroy(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            go.SetActive(false);
            string name;
            if (!m_names.TryGetValue(go, out name))
            {
                name = go.name;
                m_names[go] = name;
            }
            List<GameObject> free;
            if (!m_pool.TryGetValue(name, out free))
            {
                free = new List<GameObject>();
                m_pool.Add(name, free);
            }
            if (!free.Contains(go))
            {
                free.Add(go);
            }
        }

        /// <summary>
        /// 任意深度下名为name的子对象
        /// </summary>
        public GameObject GetChildByName(GameObject root, string name)
        {
            foreach (Transform child in root.transform)
            {
                if (child.name == name)
                {
                    return child.gameObject;
                }
                GameObject found = GetChildByName(child.gameObject, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public AudioClip LoadAudioClipByName(string name)
        {
            return Resources.Load<AudioClip>(name);
        }

        /// <summary>
        /// 带SpriteRenderer的对象；打开的AssetBundle放进bundleDic
        /// </summary>
        public GameObject LoadUguiSprite(string name, Dictionary<string, AssetBundle> bundleDic)
        {
            string last = LastSegment(name);
            string path = Util.DataPath + last + ".unity3d";
            if (File.Exists(path))
            {
                AssetBundle bundle;
                if (!bundleDic.TryGetValue(last, out bundle))
                {
                    bundle = AssetBundle.LoadFromFile(path);
                    bundleDic.Add(last, bundle);
                }
                return bundle.LoadAsset<GameObject>(last);
            }
            return Resources.Load<GameObject>(name);
        }

        /// <summary>
        /// AssetBundle名 -> 它依赖的AssetBundle名，加载时先加载依赖
        /// </summary>
        public void SetAssetBundlesDependenciesTable(LuaTable luaTable)
        {
            foreach (KeyValuePair<object, object> pair in luaTable.ToDictTable())
            {
                List<string> names = new List<string>();
                LuaTable list = pair.Value as LuaTable;
                if (list != null)
                {
                    foreach (KeyValuePair<object, object> item in list.ToDictTable().OrderBy(p => p.Key is double ? (double)p.Key : 0))
                    {
                        names.Add(item.Value.ToString());
                    }
                }
                m_dependencies[pair.Key.ToString()] = names;
            }
        }

        /// <summary>
        /// 卸载没有实例留下、也没有被其他已加载AssetBundle依赖的AssetBundle
        /// </summary>
        public void CheckAssetReference()
        {
            foreach (GameObject go in m_bundleOf.Keys.ToList())
            {
                if (go == null)
                {
                    m_bundleOf.Remove(go);
                }
            }
            foreach (string bundleName in m_bundles.Keys.ToList())
            {
                bool used = m_bundleOf.ContainsValue(bundleName) || m_bundles.Keys.Any(other =>
                    other != bundleName && m_dependencies.ContainsKey(other) && m_dependencies[other].Contains(bundleName) && m_bundleOf.ContainsValue(other));
                if (!used)
                {
                    m_bundles[bundleName].Unload(false);
                    m_bundles.Remove(bundleName);
                }
            }
        }
    }
}

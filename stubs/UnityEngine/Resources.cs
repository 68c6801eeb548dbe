// Engine stand-in (UnityEngine): Resources and AssetBundle, read from plain files beside the
// binaries. A .prefab (and a bundle) is the plain text format: one object a line, two spaces of
// indent a level, the object's name, then the simple names of its component types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

        static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault();
            return file == null ? null : LoadFile(file, type);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).OrderBy(f => f).Select(f => LoadFile(f, typeof(T)) as T).Where(o => o != null).ToArray();
        }

        /// <summary>
        /// Does nothing in this stub; Unity frees assets that nothing references any more.
        /// </summary>
        public static void UnloadUnusedAssets() { }

        static Object LoadFile(string file, Type type)
        {
            string key = file + "|" + type.FullName;
            Object asset;
            if (s_cache.TryGetValue(key, out asset) && asset) return asset;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            string name = Path.GetFileNameWithoutExtension(file);
            if (ext == ".prefab")
            {
                GameObject go = Prefab.Parse(File.ReadAllLines(file)).FirstOrDefault();
                asset = typeof(Component).IsAssignableFrom(type) ? (Object)go.GetComponent(type) : go;
            }
            else if (ext == ".txt")
            {
                asset = new TextAsset { name = name, text = File.ReadAllText(file) };
            }
            else
            {
                asset = (Object)Activator.CreateInstance(type);
                asset.name = name;
            }
            if (asset != null && !type.IsInstanceOfType(asset)) return null;
            s_cache[key] = asset;
            return asset;
        }

        internal static void Clear() { s_cache.Clear(); }
    }

    public class AssetBundle : Object
    {
        readonly List<GameObject> m_roots = new List<GameObject>();

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) return null;
            AssetBundle bundle = new AssetBundle { name = Path.GetFileNameWithoutExtension(path) };
            bundle.m_roots.AddRange(Prefab.Parse(File.ReadAllLines(path)));
            return bundle;
        }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        Object LoadAsset(string name, Type type)
        {
            if (m_destroyed) return null;
            string last = name.Split('/').Last();
            GameObject go = m_roots.FirstOrDefault(r => string.Equals(r.name, last, StringComparison.OrdinalIgnoreCase));
            if (go == null) return null;
            return typeof(Component).IsAssignableFrom(type) ? (Object)go.GetComponent(type) : go;
        }

        /// <summary>
        /// Ignores the argument; in Unity, passing true also destroys every object already loaded
        /// from the bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { m_destroyed = true; }
    }

    internal static class Prefab
    {
        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        internal static Type FindType(string name)
        {
            Type t;
            if (s_types.TryGetValue(name, out t)) return t;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                t = types.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
                if (t != null) break;
            }
            if (t == null) throw new InvalidDataException("prefab: no component type named " + name);
            s_types[name] = t;
            return t;
        }

        internal static List<GameObject> Parse(string[] lines)
        {
            List<GameObject> roots = new List<GameObject>();
            List<GameObject> stack = new List<GameObject>();
            foreach (string line in lines)
            {
                if (line.Trim().Length == 0) continue;
                int level = (line.Length - line.TrimStart(' ').Length) / 2;
                string[] parts = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                GameObject go = new GameObject(parts[0], true);
                foreach (string typeName in parts.Skip(1))
                {
                    Component c = (Component)Activator.CreateInstance(FindType(typeName), true);
                    go.Attach(c);
                    if (c is SpriteRenderer) ((SpriteRenderer)c).sprite = new Sprite { name = parts[0] };
                }
                if (stack.Count > level) stack.RemoveRange(level, stack.Count - level);
                if (level == 0) roots.Add(go);
                else go.transform.SetParent(stack[level - 1].transform, false);
                stack.Add(go);
            }
            return roots;
        }
    }
}

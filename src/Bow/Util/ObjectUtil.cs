using UnityEngine;

namespace Bow.Util
{
    public static class ObjectUtil
    {
        public static void DestoryGameObjectChildren(GameObject go)
        {
            for (int i = go.transform.childCount - 1; i >= 0; i--)
            {
                Object.Destroy(go.transform.GetChild(i).gameObject);
            }
        }
    }
}

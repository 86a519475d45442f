/*
 * Pool of GameObjects per prefab: Spawn reuses a recycled copy or instantiates one; RecycleAll
 * deactivates every live copy of a prefab and keeps it for reuse.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    public static class UtilObjectPool
    {
        /// <summary>
        /// Prefab asset -&gt; copies handed out by Spawn and not yet recycled.
        /// </summary>
        private static Dictionary<GameObject, List<GameObject>> mSpawned = new Dictionary<GameObject, List<GameObject>>();
        /// <summary>
        /// Prefab asset -&gt; deactivated copies waiting for Spawn to reuse them.
        /// </summary>
        private static Dictionary<GameObject, List<GameObject>> mRecycled = new Dictionary<GameObject, List<GameObject>>();

        public static GameObject Spawn(GameObject prefab, Transform parent)
        {
            List<GameObject> recycled = GetList(mRecycled, prefab);
            // A copy destroyed elsewhere while parked compares equal to null in Unity, so it is
            // dropped here instead of being handed out.
            recycled.RemoveAll(o => o == null);
            GameObject obj;
            if (recycled.Count > 0)
            {
                // Taking the last copy avoids shifting the rest of the list on removal.
                obj = recycled[recycled.Count - 1];
                recycled.RemoveAt(recycled.Count - 1);
            }
            else
            {
                obj = Object.Instantiate(prefab);
            }
            obj.transform.parent = parent;
            obj.SetActive(true);
            GetList(mSpawned, prefab).Add(obj);
            return obj;
        }

        public static void RecycleAll(GameObject prefab)
        {
            List<GameObject> spawned = GetList(mSpawned, prefab);
            // Destroyed copies are skipped, and the Clear below drops them from the pool for good.
            foreach (GameObject obj in spawned)
            {
                if (obj != null)
                {
                    obj.SetActive(false);
                    GetList(mRecycled, prefab).Add(obj);
                }
            }
            // Cleared after the loop, since changing the list inside the foreach would throw.
            spawned.Clear();
        }

        internal static List<GameObject> GetList(Dictionary<GameObject, List<GameObject>> map, GameObject prefab)
        {
            List<GameObject> list;
            // Missing entries get an empty list, so callers never see null; a null prefab key
            // makes the dictionary throw.
            if (!map.TryGetValue(prefab, out list))
            {
                list = new List<GameObject>();
                map[prefab] = list;
            }
            return list;
        }

        internal static List<GameObject> GetSpawned(GameObject prefab)
        {
            // FindAll returns a new list, so callers can change it without touching the pool;
            // destroyed copies stay in mSpawned until RecycleAll.
            return GetList(mSpawned, prefab).FindAll(o => o != null);
        }
    }

    public static class ObjectPoolExtensions
    {
        /// <summary>
        /// prefab当前在用的全部拷贝
        /// </summary>
        public static List<GameObject> GetSpawned(this GameObject prefab)
        {
            return UtilObjectPool.GetSpawned(prefab);
        }
    }
}

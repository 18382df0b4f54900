/*
 * Recycles instances per source prefab: pools maps each prefab to its idle copies, and spawned
 * maps each live copy back to the prefab it came from. Spawn takes the most recently returned idle
 * copy or instantiates a new one. Unspawn hides a copy and returns it to its prefab's list, and
 * the delayed Unspawn runs through the battle's logic timer.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    // Pools copies of battle prefabs (effects, tips, projectiles) by their source object.
    public static class ObjectPoolManager
    {
        private static Dictionary<GameObject, List<GameObject>> pools;
        private static Dictionary<GameObject, GameObject> spawned;

        public static void Init()
        {
            pools = new Dictionary<GameObject, List<GameObject>>();
            spawned = new Dictionary<GameObject, GameObject>();
        }

        public static void New(GameObject prefab)
        {
            if (pools == null)
                Init();
            if (prefab != null && !pools.ContainsKey(prefab))
                pools[prefab] = new List<GameObject>();
        }

        /// <summary>
        /// The prefab must not be null. A reused copy comes back inactive, as Unspawn left it,
        /// because Spawn does not activate it.
        /// </summary>
        public static GameObject Spawn(GameObject prefab)
        {
            New(prefab);
            List<GameObject> free = pools[prefab];
            GameObject obj;
            if (free.Count > 0)
            {
                obj = free[free.Count - 1];
                free.RemoveAt(free.Count - 1);
            }
            else
            {
                obj = Object.Instantiate(prefab) as GameObject;
            }
            spawned[obj] = prefab;
            return obj;
        }

        /// <summary>
        /// A copy whose pool was dropped is destroyed instead of kept, and an object never spawned
        /// here is only hidden.
        /// </summary>
        public static void Unspawn(GameObject obj)
        {
            if (obj == null || spawned == null)
                return;
            GameObject prefab;
            if (spawned.TryGetValue(obj, out prefab))
            {
                spawned.Remove(obj);
                obj.SetActive(false);
                if (pools.ContainsKey(prefab))
                    pools[prefab].Add(obj);
                else
                    Object.Destroy(obj);
            }
            else
            {
                obj.SetActive(false);
            }
        }

        /// <summary>
        /// The return waits on logic ticks, so it never happens while the battle is not ticking,
        /// and it is lost if the events are cleared first.
        /// </summary>
        public static void Unspawn(GameObject obj, float delay)
        {
            EventDelayManger.GetInstance().CreateEvent(delegate { Unspawn(obj); }, delay);
        }

        // Drops the pool of a prefab and destroys the copies it holds.
        public static void DestoryObjOfPool(GameObject prefab)
        {
            if (prefab == null || pools == null)
                return;
            List<GameObject> free;
            if (pools.TryGetValue(prefab, out free))
            {
                foreach (GameObject obj in free)
                    Object.Destroy(obj);
                pools.Remove(prefab);
            }
        }

        /// <summary>
        /// Destroys idle and live copies alike, so no spawned object survives.
        /// </summary>
        public static void ClearAll()
        {
            if (pools == null)
                return;
            foreach (List<GameObject> free in pools.Values)
                foreach (GameObject obj in free)
                    Object.Destroy(obj);
            foreach (GameObject obj in spawned.Keys)
                Object.Destroy(obj);
            pools.Clear();
            spawned.Clear();
        }
    }
}

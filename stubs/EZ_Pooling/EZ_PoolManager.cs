// Stand-in for the EZ Pooling asset (namespace EZ_Pooling): Spawn reuses a despawned (inactive) copy of the
// prefab, else instantiates a new one, and places and activates it; Despawn deactivates the copy. The pool
// is per run: Engine.Reset empties it, and copies destroyed by a scene load are dropped.
using System.Collections.Generic;
using UnityEngine;

namespace EZ_Pooling
{
    public class EZ_PoolManager : MonoBehaviour
    {
        static readonly Dictionary<Transform, List<Transform>> s_Pools = new Dictionary<Transform, List<Transform>>(ReferenceEqualityComparer.Instance);

        static EZ_PoolManager()
        {
            Later.OnReset(() => s_Pools.Clear());
        }

        public static Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
        {
            List<Transform> pool;
            if (!s_Pools.TryGetValue(prefab, out pool))
            {
                pool = new List<Transform>();
                s_Pools[prefab] = pool;
            }
            pool.RemoveAll(copy => copy == null);

            Transform spawned = pool.Find(copy => !copy.gameObject.activeSelf);
            if (spawned == null)
            {
                spawned = (Transform)Object.Instantiate(prefab, position, rotation);
                pool.Add(spawned);
            }
            spawned.position = position;
            spawned.rotation = rotation;
            spawned.gameObject.SetActive(true);
            return spawned;
        }

        public static void Despawn(Transform instance)
        {
            if (instance != null) instance.gameObject.SetActive(false);
        }
    }
}

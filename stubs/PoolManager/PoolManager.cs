// Stands in for PathologicalGames' PoolManager: named SpawnPools that instantiate prefabs, keep despawned instances inactive and reuse them.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict : Dictionary<string, SpawnPool>
    {
        // Makes a GameObject "<poolName>Pool" holding a new SpawnPool, registered under poolName until it is destroyed.
        public SpawnPool Create(string poolName)
        {
            SpawnPool pool = new GameObject(poolName + "Pool").AddComponent<SpawnPool>();
            pool.poolName = poolName;
            this[poolName] = pool;
            return pool;
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();
        public readonly Dictionary<string, PrefabPool> prefabPools = new Dictionary<string, PrefabPool>();
        public readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            string key = prefabPool.prefab.name;
            if (prefabPools.ContainsKey(key)) return;
            prefabPool.spawnPool = this;
            prefabPools[key] = prefabPool;
            prefabs[key] = prefabPool.prefab;
            prefabPool.Preload();
        }

        public Transform Spawn(string prefabName)
        {
            PrefabPool pp = GetPrefabPool(prefabName);
            return pp == null ? null : pp.Spawn(pp.prefab.position, pp.prefab.rotation, transform);
        }

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot) { return Spawn(prefabName, pos, rot, transform); }

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot, Transform parent)
        {
            PrefabPool pp = GetPrefabPool(prefabName);
            return pp == null ? null : pp.Spawn(pos, rot, parent);
        }

        public void Despawn(Transform instance) { Despawn(instance, transform); }

        public void Despawn(Transform instance, Transform parent)
        {
            foreach (PrefabPool pp in prefabPools.Values)
                if (pp.Despawn(instance, parent)) return;
            Debug.LogError("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " was not spawned by this pool");
        }

        public void Despawn(Transform instance, float seconds, Transform parent) { StartCoroutine(DespawnLater(instance, seconds, parent)); }

        public bool IsSpawned(Transform instance)
        {
            foreach (PrefabPool pp in prefabPools.Values)
                if (pp.spawned.Contains(instance)) return true;
            return false;
        }

        IEnumerator DespawnLater(Transform instance, float seconds, Transform parent)
        {
            yield return new WaitForSeconds(seconds);
            if (IsSpawned(instance)) Despawn(instance, parent);
        }

        PrefabPool GetPrefabPool(string prefabName)
        {
            PrefabPool pp;
            if (prefabPools.TryGetValue(prefabName, out pp)) return pp;
            if (gameObject.m_Placeholder)
            {
                // A pool on a placeholder asset names prefabs the repository does not hold: each gets a blank placeholder prefab.
                CreatePrefabPool(new PrefabPool(((GameObject)Assets.Placeholder(prefabName, typeof(GameObject))).transform));
                return prefabPools[prefabName];
            }
            Debug.LogError("SpawnPool " + poolName + ": no prefab pool for " + prefabName);
            return null;
        }

        void OnDestroy()
        {
            SpawnPool registered;
            if (PoolManager.Pools.TryGetValue(poolName, out registered) && ReferenceEquals(registered, this)) PoolManager.Pools.Remove(poolName);
        }
    }

    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        public bool limitInstances;
        public int limitAmount = 100;
        public bool limitFIFO;
        internal SpawnPool spawnPool;
        internal readonly List<Transform> spawned = new List<Transform>();
        internal readonly List<Transform> despawned = new List<Transform>();

        public PrefabPool(Transform prefab) { this.prefab = prefab; }

        internal void Preload()
        {
            for (int i = spawned.Count + despawned.Count; i < preloadAmount; i++)
            {
                Transform inst = NewInstance();
                inst.gameObject.SetActive(false);
                inst.parent = spawnPool.transform;
                despawned.Add(inst);
            }
        }

        // Reuses a despawned instance, else makes a new one; with limitInstances at limitAmount it recycles the oldest (limitFIFO) or gives null.
        internal Transform Spawn(Vector3 pos, Quaternion rot, Transform parent)
        {
            despawned.RemoveAll(t => t == null);
            spawned.RemoveAll(t => t == null);
            Transform inst;
            if (despawned.Count > 0)
            {
                inst = despawned[0];
                despawned.RemoveAt(0);
            }
            else if (limitInstances && spawned.Count >= limitAmount)
            {
                if (!limitFIFO || spawned.Count == 0) return null;
                inst = spawned[0];
                spawned.RemoveAt(0);
                inst.gameObject.SetActive(false);
            }
            else
            {
                inst = NewInstance();
            }
            inst.parent = parent;
            inst.position = pos;
            inst.rotation = rot;
            // PoolManager sends OnSpawned to a spawned instance; this stub sends no message, so
            // scripts on the prefab get no spawn notice.
            spawned.Add(inst);
            inst.gameObject.SetActive(true);
            return inst;
        }

        internal bool Despawn(Transform instance, Transform parent)
        {
            if (!spawned.Remove(instance)) return false;
            // PoolManager sends OnDespawned here, but this stub sends none; the instance is only
            // deactivated and reparented.
            instance.gameObject.SetActive(false);
            instance.parent = parent;
            despawned.Add(instance);
            return true;
        }

        Transform NewInstance()
        {
            GameObject go = Object.Instantiate(prefab.gameObject);
            go.name = prefab.name + (spawned.Count + despawned.Count + 1).ToString("000");
            return go.transform;
        }
    }
}

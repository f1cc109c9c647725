// Stand-in for the PoolManager asset (PathologicalGames): named pools that reuse despawned instances of registered prefabs.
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
		// A new, empty pool under that name (replacing any older one).
		public SpawnPool Create(string poolName)
		{
			return this[poolName] = new SpawnPool();
		}
	}

	/// <summary>
	/// A plain object here, with no GameObject of its own, unlike PoolManager's SpawnPool, which is
	/// a component whose transform groups the pooled instances.
	/// </summary>
	public class SpawnPool
	{
		readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
		readonly List<Transform> spawned = new List<Transform>(), despawned = new List<Transform>();
		readonly Dictionary<Transform, string> prefabOf = new Dictionary<Transform, string>();

		public void Add(Transform prefab)
		{
			prefabs[prefab.name] = prefab;
		}

		public Transform Spawn(string prefabName)
		{
			Transform prefab = prefabs[prefabName];
			despawned.RemoveAll(i => i == null);
			Transform t = despawned.Find(i => prefabOf[i] == prefabName);
			if (t != null)
			{
				despawned.Remove(t);
				t.position = prefab.position;
				t.rotation = prefab.rotation;
				t.gameObject.SetActive(true);
			}
			else
			{
				t = Object.Instantiate(prefab.gameObject).transform;
				prefabOf[t] = prefabName;
			}
			spawned.Add(t);
			return t;
		}

		public void Despawn(Transform t)
		{
			if (t == null || !spawned.Remove(t)) return;
			t.parent = null;
			t.gameObject.SetActive(false);
			despawned.Add(t);
		}

		public void Despawn(Transform t, float delay)
		{
			LeanTween.delayedCall(delay, () => Despawn(t));
		}
	}
}

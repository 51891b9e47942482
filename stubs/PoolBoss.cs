// Stand-in for Core GameKit's PoolBoss (object pooling): spawning reuses a despawned item or makes one
// with the scene's builder; an item with no builder (missing art) is a blank object of that name.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PoolBoss : MonoBehaviour
{
    /// <summary>Stand-in only: the scene's builder for each item it pools.</summary>
    public Dictionary<string, Func<GameObject>> builders = new Dictionary<string, Func<GameObject>>();
    readonly List<GameObject> pool = new List<GameObject>();

    public static Transform SpawnInPool(string itemName, Vector3 position, Quaternion rotation)
    {
        var boss = GameObject.Find("PoolBoss").GetComponent<PoolBoss>();
        var item = boss.pool.FirstOrDefault(o => o.name == itemName && !o.activeSelf);
        if (item == null)
        {
            item = boss.builders.TryGetValue(itemName, out var build) ? build() : new GameObject(itemName);
            boss.pool.Add(item);
        }
        item.transform.position = position;
        item.transform.rotation = rotation;
        item.SetActive(true);
        Console.WriteLine("spawn " + itemName + " at " + position);
        return item.transform;
    }

    public static void Despawn(Transform item)
    {
        item.gameObject.SetActive(false);
    }
}

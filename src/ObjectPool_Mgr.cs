using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池：用完的物体按 key 收回
/// </summary>
public class ObjectPool_Mgr : UnitySingleton<ObjectPool_Mgr>
{
    private readonly Dictionary<string, Queue<GameObject>> pools = new Dictionary<string, Queue<GameObject>>();

    public void BackPool(string poolKey, GameObject obj)
    {
        obj.SetActive(false);
        if (!pools.ContainsKey(poolKey))
            pools[poolKey] = new Queue<GameObject>();
        pools[poolKey].Enqueue(obj);
    }
}

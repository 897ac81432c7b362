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

    /// <summary>
    /// 取出 key 池里收回的物体并显示；池里没有返回 null
    /// </summary>
    public GameObject GetPool(string poolKey)
    {
        if (!pools.ContainsKey(poolKey) || pools[poolKey].Count == 0)
            return null;
        GameObject obj = pools[poolKey].Dequeue();
        obj.SetActive(true);
        return obj;
    }
}

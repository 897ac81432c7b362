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
        // Deactivated before queuing, so pooled objects stay hidden until GetPool.
        obj.SetActive(false);
        if (!pools.ContainsKey(poolKey))
            pools[poolKey] = new Queue<GameObject>();
        pools[poolKey].Enqueue(obj);
    }

    /// <summary>
    /// 从池子取一个物体放到 parent 下；池子空了就用 Resources/UI/key 新建
    /// </summary>
    public GameObject GetPool(string poolKey, Transform parent)
    {
        GameObject obj;
        if (pools.ContainsKey(poolKey) && pools[poolKey].Count > 0)
        {
            obj = pools[poolKey].Dequeue();
            // false keeps the local layout rather than the world position under the new parent.
            obj.transform.SetParent(parent, false);
            obj.SetActive(true);
        }
        else
        {
            // A missing prefab makes Instantiate throw; the name is set to the key, dropping
            // "(Clone)".
            obj = Instantiate(Resources.Load<GameObject>("UI/" + poolKey), parent);
            obj.name = poolKey;
        }
        return obj;
    }

    /// <summary>
    /// 清理池子里闲置的物体
    /// </summary>
    public void ClearPool()
    {
        // Only idle objects are destroyed; objects handed out stay alive, and the emptied queues
        // remain.
        foreach (Queue<GameObject> pool in pools.Values)
            while (pool.Count > 0)
                Destroy(pool.Dequeue());
    }
}

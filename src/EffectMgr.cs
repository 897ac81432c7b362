/*
 * Pools effect objects by name: GetEffect reuses a queued object or loads a new one from
 * Resources/Effects, and IE_TimeActEff hides it after a delay and queues it again under its name.
 * All effects are parented to one EffectPool object made in Awake. ShowEffToUI places an effect
 * and starts that timed return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 动画 带池子
/// </summary>
public class EffectMgr : UnitySingleton<EffectMgr>
{
    private Dictionary<string, Queue<GameObject>> effDic;
    public Transform EffectPool;

    public IEnumerator IE_TimeActEff(GameObject obj,float backTime,string name = "" ,Action action = null)
    {
        GameObject tempObj = obj;
        // With no object given, one is taken from the pool by name.
        if(tempObj == null)
        {
            tempObj = GetEffect(name);
        }
        tempObj.transform.parent = EffectPool;
        yield return new WaitForSeconds(backTime);
        // If the object was destroyed while waiting, nothing is returned to the pool and action is
        // not invoked.
        if (tempObj == null)
        {
            yield break;
        }
        tempObj.transform.parent = EffectPool;
        tempObj.SetActiveEx(false);
        
        // An object with no pool name cannot be queued, so it is destroyed instead.
        if (string.IsNullOrEmpty(name))
        {
            Destroy(tempObj);
        }
        else
        {
            if (!effDic.ContainsKey(name))
                effDic[name] = new Queue<GameObject>();
            effDic[name].Enqueue(tempObj);
        }
        // The callback runs after the object is hidden and pooled or destroyed.
        action?.Invoke();
    }

    /// <summary>
    /// 建特效池
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        effDic = new Dictionary<string, Queue<GameObject>>();
        // The pool root is a new scene object, so Awake must run before any effect is requested.
        EffectPool = new GameObject("EffectPool").transform;
    }

    /// <summary>
    /// 在界面上播放特效，seconds 秒后收回池子
    /// </summary>
    public void ShowEffToUI(string effName, Vector3 pos, float seconds)
    {
        GameObject eff = GetEffect(effName);
        eff.transform.localPosition = pos;
        StartCoroutine(IE_TimeActEff(eff, seconds, effName));
    }

    /// <summary>
    /// 从池子取特效，没有就新建
    /// </summary>
    public GameObject GetEffect(string effName)
    {
        if (effDic.ContainsKey(effName) && effDic[effName].Count > 0)
        {
            GameObject obj = effDic[effName].Dequeue();
            obj.SetActiveEx(true);
            return obj;
        }
        // The object is named after its prefab key, and IE_TimeActEff queues it under the name it
        // was given.
        GameObject eff = Instantiate(Resources.Load<GameObject>("Effects/" + effName), EffectPool);
        eff.name = effName;
        return eff;
    }
}

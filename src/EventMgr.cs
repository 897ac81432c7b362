/*
 * Dispatches named events: each name maps to one multicast delegate, AddListener chains handlers
 * onto it and Emit calls them with the name and a payload. The dictionary is created on first use
 * if init has not run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class EventMgr : UnitySingleton<EventMgr>
{
    /// <summary>
    /// 事件处理器定义
    /// </summary>
    /// <param name="event_name"></param>
    /// <param name="udata"></param>
    public delegate void event_handler(string event_name, object udata);

    /// <summary>
    /// 事件字典
    /// </summary>
    private Dictionary<string, event_handler> dic;

    public void init()
    {
        dic = new Dictionary<string, event_handler>();
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    public void AddListener(string event_name, event_handler handler)
    {
        if (dic == null)
            init();
        // Handlers are chained with +=, so a handler added twice runs twice per Emit.
        if (dic.ContainsKey(event_name))
            dic[event_name] += handler;
        else
            dic[event_name] = handler;
    }

    /// <summary>
    /// 注册带参数的事件，udata 转成 T 交给 handler
    /// </summary>
    public void AddListener<T>(string event_name, Action<T> handler)
    {
        // The stored delegate is this lambda rather than handler, and a payload that is not a T
        // makes the cast throw when the event fires.
        AddListener(event_name, (name, udata) => handler((T)udata));
    }

    public void RemoveListener(string event_name, event_handler handler)
    {
        if (dic != null && dic.ContainsKey(event_name))
            dic[event_name] -= handler;
    }

    /// <summary>
    /// 派发事件
    /// </summary>
    public void Emit(string event_name, object udata)
    {
        event_handler handler;
        // Emitting a name with no handlers, or before any listener exists, does nothing.
        if (dic != null && dic.TryGetValue(event_name, out handler) && handler != null)
            handler(event_name, udata);
    }
}

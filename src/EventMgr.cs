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

    }
}

/*
 * A singleton whose Instance points at whichever component woke most recently. Until one has
 * woken, Instance is null.
 */
using UnityEngine;

/// <summary>
/// 单例组件：只取场景里已经醒来的那一个，不自动创建
/// </summary>
public class UnitySingletonWithoutAutoCreateInstance<T> : MonoBehaviour where T : Component
{
    public static T Instance { get; private set; }

    public virtual void Awake()
    {
        Instance = this as T;
    }
}

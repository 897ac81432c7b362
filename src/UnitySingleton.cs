using UnityEngine;

/// <summary>
/// 单例组件：Instance 第一次读取时没有就自动创建一个挂着 T 的物体
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : Component
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            // A destroyed instance compares equal to null, so it is found or created again.
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return _instance;
        }
    }

    public static T GetInstance()
    {
        return Instance;
    }

    public virtual void Awake()
    {
        if (_instance == null)
            _instance = this as T;
    }
}

/*
 * Base class for windows. On Awake it keeps UI_manager's instance and binds fields, by name, to
 * children of the window, so subclass fields such as Content get filled without manual lookups.
 * UI_manager calls OnInit after instantiating, once these bindings exist. OnDestroy removes the
 * window from the manager's list however it was destroyed.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 窗体基类：Awake 时把同名子物体上的组件绑到字段上
/// </summary>
public class UI_ctrl : MonoBehaviour
{
    /// <summary>
    /// 打开时是否显示横幅
    /// </summary>
    public bool isOpenBanner;

    protected UI_manager uiManager;

    public virtual void Awake()
    {
        uiManager = UI_manager.Instance;
        // Subclasses that override Awake must call base.Awake, or their fields stay unbound.
        InitComponent();
    }

    /// <summary>
    /// UI_manager 打开窗体之后调用
    /// </summary>
    public virtual void OnInit()
    {
    }

    public virtual void OnDestroy()
    {
        // A view destroyed by any path leaves the manager's list of open views.
        if (uiManager != null)
            uiManager.ForgetUIView(this);
    }

    /// <summary>
    /// 每个字段（含私有、含父类）按名字找子物体，取字段类型的组件
    /// </summary>
    protected void InitComponent()
    {
        // Walks from the concrete class up to UI_ctrl but not including it, so UI_ctrl's own
        // fields such as uiManager are never bound. DeclaredOnly keeps inherited fields from being
        // visited twice.
        for (Type t = GetType(); t != typeof(UI_ctrl); t = t.BaseType)
        {
            foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // The search is depth first in child order, so when names repeat the first match
                // wins. A Content inside an earlier child is picked over a direct child named
                // Content that comes later.
                Transform child = FindChild(transform, field.Name);
                if (child == null)
                    continue;
                // Fields of other types, and component fields whose child lacks that component,
                // keep their current value.
                if (field.FieldType == typeof(GameObject))
                    field.SetValue(this, child.gameObject);
                else if (typeof(Component).IsAssignableFrom(field.FieldType))
                {
                    Component component = child.GetComponent(field.FieldType);
                    if (component != null)
                        field.SetValue(this, component);
                }
            }
        }
    }

    private static Transform FindChild(Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
                return child;
            Transform found = FindChild(child, name);
            if (found != null)
                return found;
        }
        return null;
    }
}

/*
 * Opens windows by name from Resources/UI under one Canvas it creates on demand, and keeps a list
 * of open UI_ctrl windows. Reopening a listed name only reactivates that window. RemoveUIView
 * drops a window from the list and destroys it. UI_ctrl.OnDestroy also calls ForgetUIView, so
 * windows destroyed by other means leave the list too.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 窗体管理：按名字从 Resources/UI 打开窗体，关闭、全部关闭、显示隐藏
/// </summary>
public class UI_manager : UnitySingleton<UI_manager>
{
    private Transform canvas;
    private readonly List<UI_ctrl> views = new List<UI_ctrl>();

    /// <summary>
    /// 打开窗体；已经打开的直接显示并返回
    /// </summary>
    public GameObject ShowUIView(string name)
    {
        // Null entries are skipped, since a destroyed window compares equal to null.
        UI_ctrl view = views.Find(v => v != null && v.name == name);
        if (view != null)
        {
            view.gameObject.SetActive(true);
            return view.gameObject;
        }
        GameObject prefab = Resources.Load<GameObject>("UI/" + name);
        if (prefab == null)
        {
            Debug.LogError("UI view not found: " + name);
            return null;
        }
        if (canvas == null)
            canvas = new GameObject("Canvas", typeof(Canvas)).transform;
        GameObject obj = Instantiate(prefab, canvas);
        obj.name = name;
        view = obj.GetComponent<UI_ctrl>();
        // A prefab without a UI_ctrl is still shown but is neither listed nor initialised, so
        // asking for it again loads another copy.
        if (view != null)
        {
            views.Add(view);
            view.OnInit();
        }
        return obj;
    }

    public T ShowUIView<T>() where T : UI_ctrl
    {
        // The type name minus "_UICtrl" is the prefab name, so SignInUI_UICtrl opens SignInUI.
        GameObject obj = ShowUIView(typeof(T).Name.Replace("_UICtrl", ""));
        return obj == null ? null : obj.GetComponent<T>();
    }

    public void RemoveUIView(UI_ctrl view)
    {
        // The window is forgotten first; the later OnDestroy removal then finds nothing. Destroy
        // takes effect at the end of the frame.
        ForgetUIView(view);
        if (view != null)
            Destroy(view.gameObject);
    }

    public void ForgetUIView(UI_ctrl view)
    {
        views.Remove(view);
    }

    public void CloseAllPanel()
    {
        // Iterates over a copy, because RemoveUIView changes views.
        foreach (UI_ctrl view in views.ToArray())
            RemoveUIView(view);
    }

    /// <summary>
    /// 隐藏(isClose)或显示最上面的窗体(isTop)或全部窗体
    /// </summary>
    public void CloseOrOpen(bool isClose, bool isTop)
    {
        // Destroyed entries are purged first, so the last element is a live window.
        views.RemoveAll(v => v == null);
        if (views.Count == 0)
            return;
        // The top window is the one added last. Hidden windows stay in the list, and ShowUIView
        // reactivates them.
        foreach (UI_ctrl view in isTop ? new List<UI_ctrl> { views[views.Count - 1] } : views)
            view.gameObject.SetActive(!isClose);
    }

    /// <summary>
    /// 播放通用的界面特效
    /// </summary>
    public void ShowNorEff()
    {
        EffectMgr.Instance.ShowEffToUI("effects_3", Vector3.zero, 2.5f);
    }
}

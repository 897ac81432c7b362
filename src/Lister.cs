using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 指针监听：把按下/抬起转给对应的回调
/// </summary>
public class Lister : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Action<PointerEventData> onDown;
    public Action<PointerEventData> onUp;

    public void OnPointerDown(PointerEventData eventData)
    {
        // With no handler set, the event is simply ignored.
        if (onDown != null) onDown(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Unity sends pointer-up to the object that got the pointer-down.
        if (onUp != null) onUp(eventData);
    }
}
